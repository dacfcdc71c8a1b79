using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    string loaded;

    // Each test starts from an empty scene with the engine's defaults.
    public GameTests()
    {
        SceneManager.sceneLoaded = scene => loaded = scene;
        SceneManager.LoadScene("test");
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
    }

    public static T Add<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    [Fact]
    public void TitleMenusShowCreditsAndOptionsWhileTheMainMenuStopsTakingInput()
    {
        GameManager game = Add<GameManager>();
        game.mainMenu = Add<CanvasGroup>();
        game.creditsMenu = Add<CanvasGroup>();
        game.optionsMenu = Add<CanvasGroup>();

        game.OpenCredits();
        Assert.False(game.mainMenu.interactable || game.mainMenu.blocksRaycasts);
        Assert.True(game.mainMenu.gameObject.activeSelf && game.creditsMenu.gameObject.activeSelf);
        Assert.False(game.optionsMenu.gameObject.activeSelf);

        game.OpenOptions();
        Assert.False(game.creditsMenu.gameObject.activeSelf);
        Assert.True(game.optionsMenu.gameObject.activeSelf);

        game.GoBackToMainMenu();
        Assert.True(game.mainMenu.interactable && game.mainMenu.blocksRaycasts && game.mainMenu.gameObject.activeSelf);
        Assert.False(game.creditsMenu.gameObject.activeSelf || game.optionsMenu.gameObject.activeSelf);
    }

    [Fact]
    public void PauseMenuFreezesTimeAndOptionsMenuLeavesIt()
    {
        InputManager input = Add<InputManager>();
        input.pauseMenu = Add<CanvasGroup>();
        input.optionsMenu = Add<CanvasGroup>();

        input.OpenPauseMenu();
        Assert.True(input.pauseMenu.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        input.CloseOptionsMenu();
        Assert.False(input.optionsMenu.gameObject.activeSelf);
        input.OpenOptionsMenu();
        Assert.True(input.optionsMenu.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        input.ClosePauseMenu();
        Assert.False(input.pauseMenu.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        input.OpenOptionsMenu();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SliderOneSetsTheVolumeAndAnotherLeavesIt()
    {
        SoundController sound = Add<SoundController>();
        Slider slider = Add<Slider>();
        slider.transform.parent = sound.transform;
        slider.value = 0.4f;

        sound.SetVolumeFromSlider(2);
        Assert.Equal(1f, AudioListener.volume);

        sound.SetVolumeFromSlider(1);
        Assert.Equal(0.4f, AudioListener.volume);
    }

    [Fact]
    public void ExitGameQuitsTheApplication()
    {
        bool quit = false;
        Application.quitting = () => quit = true;

        Add<GameManager>().ExitGame();
        Assert.True(quit);
    }

    [Fact]
    public void StartGameFreezesTimePlaysTheMusicAndLoadsTheScene()
    {
        InputManager input = Add<InputManager>();
        input.mainMusic = Add<AudioSource>();
        input.laughter = Add<AudioSource>();
        Add<SceneController>();

        Add<GameManager>().StartGame("MINIGAME");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(input.mainMusic.isPlaying && input.laughter.isPlaying);
        Assert.Equal("MINIGAME", loaded);
    }

    [Fact]
    public void RestartAndChangeScenePauseAndLoadThroughTheSceneController()
    {
        Add<InputManager>();
        Add<SceneController>();
        GameManager game = Add<GameManager>();

        game.Restart();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("MINIGAME", loaded);

        Time.timeScale = 1f;
        Add<SceneController>();
        game.ChangeScene("MainMenu");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("MainMenu", loaded);
    }

    static PlayerController Player()
    {
        PlayerController player = Add<PlayerController>();
        player.floor = new GameObject().transform;
        player.velocidad = 5f;
        player.limitX = 1f;
        player.limitZfront = 1f;
        player.limitZback = -2f;
        return player;
    }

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
    public void AFrameMovesByTheSignOfEachAxisUnlessPaused()
    {
        PlayerController player = Player();
        float step = player.velocidad * Time.deltaTime;

        Frames(player, 1, 0.1f, -1f);
        Assert.Equal(new Vector3(step, 0f, -step), player.transform.localPosition);

        Time.timeScale = 0f;
        Frames(player, 10, 1f, 1f);
        Assert.Equal(new Vector3(step, 0f, -step), player.transform.localPosition);
    }

    [Fact]
    public void FramesStopAtEachLimitAndOnTheFloor()
    {
        PlayerController player = Player();
        player.floor.localPosition = new Vector3(0f, 0.5f, 0f);

        Frames(player, 100, -1f, -1f);
        Assert.Equal(new Vector3(-1f, 0.5f, -2f), player.transform.localPosition);

        Frames(player, 100, 1f, 1f);
        Assert.Equal(new Vector3(1f, 0.5f, 1f), player.transform.localPosition);
    }

    [Fact]
    public void StartShowsTheIntroOnceUntilItIsClosed()
    {
        InputManager input = Add<InputManager>();
        input.introMenu = Add<CanvasGroup>();
        input.laughter = Add<AudioSource>();
        input.introMenu.gameObject.SetActive(false);
        GameManager game = Add<GameManager>();

        game.gameObject.SendMessage("Start");
        Assert.True(input.introMenu.gameObject.activeSelf && input.laughter.isPlaying);
        Assert.Equal(0f, Time.timeScale);

        input.CloseIntroMenu();
        Assert.False(input.introMenu.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        game.gameObject.SendMessage("Start");
        Assert.False(input.introMenu.gameObject.activeSelf);
    }
}
