/*
 * Drives the main menu and scene changes, delegating time-freezing and music to the InputManager
 * singleton and scene loading to whichever SceneController is found in the scene. Every scene
 * change first freezes time, and Time.timeScale stays global across scene loads, so the next scene
 * starts paused until something unpauses it. The three menu methods switch between the main,
 * credits and options panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [Header("Main Menu")]
    public CanvasGroup mainMenu;

    [Header("Start")]
    public bool hasDisplayedIntro = false;

    [Header("CreditsMenu")]
    public CanvasGroup creditsMenu;

    [Header("Options")]
    public CanvasGroup optionsMenu;

    public static GameManager instance;

    /// <summary>
    /// Start runs after every Awake, so InputManager.instance is already assigned when the intro is
    /// shown.
    /// </summary>
    void Start()
    {
        if (!hasDisplayedIntro)
        {
            InputManager.instance.ShowIntro();
            hasDisplayedIntro = true;
        }
    }

    public void Restart()
    {
        InputManager.instance.Pause(true);

        ChangeScene("MINIGAME");
    }

    public void ChangeScene(string nextScene)
    {
        InputManager.instance.Pause(true);

        // FindObjectOfType returns the first active SceneController; with none in the scene this
        // line throws.
        FindObjectOfType<SceneController>().ChangeScene(nextScene);
    }

    public void StartGame(string scene)
    {
        InputManager.instance.Pause(true);
        InputManager.instance.mainMusic.Play();
        InputManager.instance.laughter.Play();
        FindObjectOfType<SceneController>().ChangeScene(scene);
    }

    public void GoBackToMainMenu()
    {
        // The main menu only loses interactivity and raycast blocking and stays visible, while the
        // other two panels are deactivated outright.
        Utils.ActiveMainMenu(mainMenu, true);

        Utils.ActiveCanvasGroup(creditsMenu, false);

        Utils.ActiveCanvasGroup(optionsMenu, false);
    }

    public void OpenCredits()
    {
        Utils.ActiveMainMenu(mainMenu, false);

        Utils.ActiveCanvasGroup(creditsMenu, true);

        Utils.ActiveCanvasGroup(optionsMenu, false);
    }

    public void OpenOptions()
    {
        Utils.ActiveMainMenu(mainMenu, false);

        Utils.ActiveCanvasGroup(creditsMenu, false);

        Utils.ActiveCanvasGroup(optionsMenu, true);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
