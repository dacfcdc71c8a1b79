/*
 * Controls global time and the intro, pause and options panels, exposing itself through a static
 * instance that other scripts call. Opening the intro or pause panel sets Time.timeScale to 0, and
 * closing either sets it back to 1.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public AudioSource mainMusic;
    public AudioSource laughter;

    [Header("IntroMenu")]
    public CanvasGroup introMenu;

    [Header("PauseMenu")]
    public CanvasGroup pauseMenu;

    [Header("OptionsMenu")]
    public CanvasGroup optionsMenu;

    public static InputManager instance;

    void Awake()
    {
        // Each Awake overwrites the reference, so the last InputManager to wake becomes the one
        // others reach.
        instance = this;
    }

    public void ShowIntro()
    {
        Pause(true);

        Utils.ActiveCanvasGroup(introMenu, true);

        laughter.Play();
    }

    public void Pause(bool paused)
    {
        if(paused)
        {
            // Freezing time makes Time.deltaTime 0, which stops PlayerController's movement.
            Time.timeScale = 0f;
        }
        
        else
            Time.timeScale = 1f;
    }

    public void OpenOptionsMenu()
    {
        // Opening or closing options leaves the time scale as it was.
        Utils.ActiveCanvasGroup(optionsMenu, true);
    }

    public void CloseOptionsMenu()
    {
        Utils.ActiveCanvasGroup(optionsMenu, false);
    }

    public void OpenPauseMenu()
    {
        Utils.ActiveCanvasGroup(pauseMenu, true);

        Pause(true);
    }

    public void ClosePauseMenu()
    {
        Utils.ActiveCanvasGroup(pauseMenu, false);

        Pause(false);
    }

    public void CloseIntroMenu()
    {
        Utils.ActiveCanvasGroup(introMenu, false);

        Pause(false);
    }
}
