using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    MainMenuClicksHandler Menu => Find<MainMenuClicksHandler>("MainMenuClicksHandler");

    [Fact]
    public void OpeningTheMenuLogsTheScreenAndPreloadsAnAd()
    {
        Load(0);
        Assert.Contains("GoogleAnalytics: screen MainMenu", Output);
        Assert.Contains("AdmobAd: interstitial loaded", Output);
        Assert.Contains("Platform not supported", Output);
    }

    [Fact]
    public void PlayClicksAndGoesToTheStory()
    {
        Load(0);
        Menu.Play();
        Host.Frame();
        Assert.Contains("Sound: ButtonClick", Output);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EscapeOpensTheQuitWindowAndItsButtonsAnswer()
    {
        Load(0);
        MainMenuClicksHandler menu = Menu;
        // Escape is held for the frame that follows, and the menu answers by swapping its main
        // screen for the quit window.
        Input.heldKey = KeyCode.Escape;
        Host.Frame();
        Assert.True(menu.QuitWindowScreen.activeSelf);
        Assert.False(menu.MainMenuScreen.activeSelf);
        // Declining shows the interstitial ad and brings back the main screen; accepting only sets
        // Host.quitting, which the base class clears for each test.
        menu.QuitNo();
        Assert.Contains("AdmobAd: interstitial shown", Output);
        Assert.False(menu.QuitWindowScreen.activeSelf);
        Assert.True(menu.MainMenuScreen.activeSelf);
        menu.QuitYes();
        Assert.True(Host.quitting);
    }

    [Fact]
    public void LinkButtonsOpenTheirLinks()
    {
        Load(0);
        Menu.RateUs();
        Menu.PromoButton();
        Menu.MoreGames();
        Assert.Contains("open https://example.com/rate-us", Output);
        Assert.Contains("open https://example.com/promo", Output);
        Assert.Contains("open https://example.com/more-games", Output);
    }

    [Fact]
    public void StoryShowsOkAndOkOrSkipGoToTheGarage()
    {
        Load(1);
        StoryClicksHandler story = Find<StoryClicksHandler>("StoryClicksHandler");
        // The test shows the Ok button itself; Ok and Skip each lead to level 2 after a frame.
        story.EnableOkButton();
        Assert.True(story.OkButton.activeSelf);
        story.Ok();
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Load(1);
        Find<StoryClicksHandler>("StoryClicksHandler").Skip();
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TheMenuCameraKeepsBesideItsTarget()
    {
        Load(0);
        Transform camera = Camera.main.transform, target = GameObject.Find("MenuCar").transform;
        // The camera sits 10 units toward negative x of the car and level with it on z, to three
        // decimals.
        Assert.Equal(target.position.x - 10, camera.position.x, 3);
        Assert.Equal(target.position.z, camera.position.z, 3);
    }
}
