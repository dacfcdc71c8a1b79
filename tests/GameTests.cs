using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The scene name last passed to LoadScene; the hook records it instead of building a scene.
    /// </summary>
    string loaded;

    // Each test starts from an empty scene with the engine's defaults.
    public GameTests()
    {
        SceneManager.sceneLoaded = scene => loaded = scene;
        // Empties the live list left by the previous test.
        SceneManager.LoadScene("test");
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Each component gets its own object, so SendMessage on that object reaches no other script.
    /// </summary>
    static T Add<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    static bool Shown(CanvasGroup menu)
    {
        return menu.gameObject.activeSelf;
    }

    [Fact]
    public void TitleMenusShowCreditsAndOptionsWhileTheMainMenuStopsTakingInput()
    {
        GameManager game = Add<GameManager>();
        game.mainMenu = Add<CanvasGroup>();
        game.creditsMenu = Add<CanvasGroup>();
        game.optionsMenu = Add<CanvasGroup>();
        // Called first so the menus start in the state that the final assertions show.
        game.GoBackToMainMenu();

        game.OpenOptions();
        Assert.False(game.mainMenu.interactable || game.mainMenu.blocksRaycasts || Shown(game.creditsMenu));
        Assert.True(Shown(game.mainMenu) && Shown(game.optionsMenu));

        game.OpenCredits();
        Assert.False(Shown(game.optionsMenu));
        Assert.True(Shown(game.creditsMenu));

        game.GoBackToMainMenu();
        Assert.True(game.mainMenu.interactable && game.mainMenu.blocksRaycasts && Shown(game.mainMenu));
        Assert.False(Shown(game.creditsMenu) || Shown(game.optionsMenu));
    }

    [Fact]
    public void PauseMenuFreezesTimeAndOptionsMenuLeavesIt()
    {
        InputManager input = Add<InputManager>();
        input.pauseMenu = Add<CanvasGroup>();
        input.optionsMenu = Add<CanvasGroup>();
        input.ClosePauseMenu();

        // Opening the pause menu freezes time, and closing options keeps that pause.
        input.OpenPauseMenu();
        input.CloseOptionsMenu();
        Assert.Equal((true, false, 0f), (Shown(input.pauseMenu), Shown(input.optionsMenu), Time.timeScale));

        input.OpenOptionsMenu();
        Assert.Equal((true, 0f), (Shown(input.optionsMenu), Time.timeScale));

        // With the pause menu closed, options open without showing it or freezing time.
        input.ClosePauseMenu();
        input.OpenOptionsMenu();
        Assert.Equal((false, 1f), (Shown(input.pauseMenu), Time.timeScale));
    }

    [Fact]
    public void SliderOneSetsTheVolumeAndAnotherLeavesIt()
    {
        SoundController sound = Add<SoundController>();
        Slider slider = Add<Slider>();
        slider.transform.parent = sound.transform;
        slider.value = 0.4f;
        AudioListener.volume = 1f;

        // Index 2 leaves the volume; index 1 copies the slider's 0.4 into it.
        sound.SetVolumeFromSlider(2);
        Assert.Equal(1f, AudioListener.volume);

        sound.SetVolumeFromSlider(1);
        Assert.Equal(0.4f, AudioListener.volume);
    }

    [Fact]
    public void ExitGameQuitsTheApplication()
    {
        bool quit = false;
        // Replaced so quitting does not end the test process.
        Application.quitting = () => quit = true;

        Add<GameManager>().ExitGame();
        Assert.True(quit);
    }

    [Fact]
    public void StartGameRestartAndChangeScenePauseAndLoadThroughTheSceneController()
    {
        InputManager input = Add<InputManager>();
        input.mainMusic = Add<AudioSource>();
        input.laughter = Add<AudioSource>();
        GameManager game = Add<GameManager>();
        Add<SceneController>();

        game.StartGame("MINIGAME");
        Assert.True(input.mainMusic.isPlaying && input.laughter.isPlaying);
        Assert.Equal(("MINIGAME", 0f), (loaded, Time.timeScale));

        // Each load empties the live list, so a fresh SceneController goes in before each call.
        loaded = null;
        Add<SceneController>();
        game.Restart();
        Assert.Equal(("MINIGAME", 0f), (loaded, Time.timeScale));

        // Reset so the assertion shows ChangeScene itself freezes time.
        Time.timeScale = 1f;
        Add<SceneController>();
        game.ChangeScene("MainMenu");
        Assert.Equal(("MainMenu", 0f), (loaded, Time.timeScale));
    }

    [Fact]
    public void StartShowsTheIntroOnceUntilItIsClosed()
    {
        InputManager input = Add<InputManager>();
        input.introMenu = Add<CanvasGroup>();
        input.laughter = Add<AudioSource>();
        input.introMenu.gameObject.SetActive(false);
        GameManager game = Add<GameManager>();

        // The first Start shows the intro, plays laughter and freezes time; after CloseIntroMenu a
        // second Start leaves it hidden and time running.
        game.gameObject.SendMessage("Start");
        Assert.Equal((true, true, 0f), (Shown(input.introMenu), input.laughter.isPlaying, Time.timeScale));

        input.CloseIntroMenu();
        game.gameObject.SendMessage("Start");
        Assert.Equal((false, 1f), (Shown(input.introMenu), Time.timeScale));
    }

    /// <summary>
    /// Sets both axes, which stay set afterwards, then runs count frames on the player's object.
    /// </summary>
    static void Frames(PlayerController player, int count, float horizontal, float vertical)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        for (int i = 0; i < count; i++)
        {
            player.gameObject.SendMessage("Update");
        }
    }

    [Fact]
    public void EachFrameMovesThePlayerByTheAxesSignsWithinItsLimitsUnlessPaused()
    {
        PlayerController player = Add<PlayerController>();
        player.floor = new GameObject().transform;
        player.floor.localPosition = new Vector3(0f, 0.5f, 0f);
        player.velocidad = 5f;
        player.limitX = 1f;
        player.limitZfront = 1f;
        player.limitZback = -2f;
        // 5 × 0.02 s = 0.1 per frame at timeScale 1.
        float step = player.velocidad * Time.deltaTime;

        // Only the axes' signs count, so 0.1 moves a full step like -1; y comes from the floor's
        // 0.5.
        Frames(player, 1, 0.1f, -1f);
        Assert.Equal(new Vector3(step, 0.5f, -step), player.transform.localPosition);

        // 100 steps of 0.1 would reach -10, but x stops at -limitX and z at limitZback.
        Frames(player, 100, -1f, -1f);
        Assert.Equal(new Vector3(-1f, 0.5f, -2f), player.transform.localPosition);

        Frames(player, 100, 1f, 1f);
        Assert.Equal(new Vector3(1f, 0.5f, 1f), player.transform.localPosition);

        // Zero timeScale makes deltaTime 0, so frames leave the player in place.
        Time.timeScale = 0f;
        Frames(player, 10, -1f, -1f);
        Assert.Equal(new Vector3(1f, 0.5f, 1f), player.transform.localPosition);
    }
}
