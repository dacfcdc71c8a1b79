// Does the engine's and the scene files' part: builds the scene that is loaded, wiring its fields
// as the inspector would, sends Awake, Start and Update, and each typed command as a button would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Last built scene, first in each status line.
    /// </summary>
    static string scene;
    /// <summary>
    /// Replaced on each load; the slider command writes its value.
    /// </summary>
    static Slider slider;

    /// <summary>
    /// AddComponent sends Awake before SetActive runs, so hidden objects are woken too; Send
    /// ignores activeSelf, so they also get Start and Update.
    /// </summary>
    static T Add<T>(string name, bool shown = true) where T : Component, new()
    {
        T component = new GameObject(name).AddComponent<T>();
        component.gameObject.SetActive(shown);
        return component;
    }

    /// <summary>
    /// Runs as the sceneLoaded hook, after the live list is emptied: fields are set between each
    /// Awake and the single Start sent at the end. Only MainMenu shows the main menu and counts the
    /// intro as seen; only MINIGAME gets a player.
    /// </summary>
    static void Build(string name)
    {
        scene = name;
        InputManager input = Add<InputManager>("InputManager");
        input.mainMusic = Add<AudioSource>("mainMusic");
        input.laughter = Add<AudioSource>("laughter");
        input.introMenu = Add<CanvasGroup>("intro", false);
        input.pauseMenu = Add<CanvasGroup>("pause", false);
        input.optionsMenu = Add<CanvasGroup>("options", false);
        GameManager game = Add<GameManager>("GameManager");
        game.mainMenu = Add<CanvasGroup>("main", name == "MainMenu");
        game.creditsMenu = Add<CanvasGroup>("credits", false);
        game.optionsMenu = input.optionsMenu;
        game.hasDisplayedIntro = name == "MainMenu";
        Add<SceneController>("SceneController");
        slider = Add<Slider>("volumeSlider");
        // The slider becomes a child of the SoundController's object, so GetComponentInChildren
        // there finds it through the parent link.
        slider.transform.parent = Add<SoundController>("SoundController").transform;
        if (name == "MINIGAME")
        {
            PlayerController player = Add<PlayerController>("player");
            player.floor = new GameObject("floor").transform;
            player.velocidad = 5f;
            player.limitX = 4f;
            player.limitZfront = 2f;
            player.limitZback = -2f;
        }
        Send("Start");
    }

    static void Send(string message)
    {
        // Iterates a snapshot, since a handler may load a scene and clear and refill the live list
        // mid-loop.
        foreach (GameObject o in GameObject.live.ToArray())
        {
            o.SendMessage(message);
        }
    }

    /// <summary>
    /// One line of state: active CanvasGroups, marked (no input) when not interactable, playing
    /// AudioSources, and the player's position if a player exists.
    /// </summary>
    static string Status()
    {
        string shown = "", playing = "", player = "";
        foreach (Component c in GameObject.live.SelectMany(o => o.components))
        {
            if (c is CanvasGroup menu && c.gameObject.activeSelf)
                shown += " " + c.gameObject.name + (menu.interactable ? "" : "(no input)");
            if (c is AudioSource source && source.isPlaying)
                playing += " " + c.gameObject.name;
            if (c is PlayerController)
                player = " player " + c.transform.localPosition;
        }
        return $"{scene} timeScale {Time.timeScale} volume {AudioListener.volume} shown:{shown} playing:{playing}{player}";
    }

    public static void Main()
    {
        SceneManager.sceneLoaded = Build;
        Application.quitting = () => Environment.Exit(0);
        SceneManager.LoadScene("MainMenu");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // The appended null gives one-word commands a words[1] and makes a blank line's
            // words[0] null, so that line only prints the status; e.g. "OpenCredits" becomes
            // [OpenCredits, null].
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append(null).ToArray();
            if (words[0] == "axis")
                Input.axes[words[1]] = float.Parse(words[2]);
            else if (words[0] == "slider")
                slider.value = float.Parse(words[1]);
            else if (words[0] == "frames")
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    // Each Update is one frame of Time.deltaTime, 0.02 s times timeScale.
                    Send("Update");
                }
            else if (words[0] != null)
                // The first object that has the method takes it, as the one a button points at.
                GameObject.live.ToArray().Any(o => o.SendMessage(words[0], words[1]));
            Console.WriteLine(Status());
        }
        // End of input quits, which exits through the quitting hook.
        Application.Quit();
    }
}
