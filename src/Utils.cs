/*
 * Static helpers that show or hide a CanvasGroup's whole object, or only toggle its interactivity.
 */
using UnityEngine;

public class Utils
{
    public static void ActiveCanvasGroup(CanvasGroup group, bool enable)
    {
        group.gameObject.SetActive(enable);
    }

    public static void ActiveMainMenu(CanvasGroup group, bool enable)
    {
        // The group stays visible; only its input handling changes.
        group.interactable = enable;
        group.blocksRaycasts = enable;
    }
}
