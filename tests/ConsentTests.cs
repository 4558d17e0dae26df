using UnityEngine;
using Xunit;

public class ConsentTests : GameTest
{
    [Fact]
    public void FirstStartShowsPanel_AcceptLoadsSplash_NextStartSkipsToSplash()
    {
        ConsentScene scene = ConsentScene.Build();
        Frames();
        Assert.True(scene.Panel.activeSelf);
        Assert.False(scene.AcceptButton.interactable);
        // The consent scene starts in portrait, so the camera is 9 wide by 16 high.
        Assert.Equal(9f / 16f, MainCamera.aspect, 4);

        scene.ToggleSwitch.ToggleClicked();
        Assert.True(scene.AcceptButton.interactable);
        scene.Accept.ClickMeBtnEvent();
        Frames();
        Assert.Equal("P-Splash", ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Accepted"));

        NewStart("consent");
        scene = ConsentScene.Build();
        // The skip to the splash comes between 0.9 and 1.1 seconds after a start that has already
        // been accepted.
        EngineHost.Run(0.9f);
        Assert.False(scene.Panel.activeSelf);
        Assert.True(scene.Next.activeSelf);
        Assert.Equal("consent", ActiveScene);
        EngineHost.Run(0.2f);
        Assert.Equal("P-Splash", ActiveScene);
    }

    [Fact]
    public void DeclineStoresZeroAndQuits_LinkOpensPrivacyPage()
    {
        ConsentScene scene = ConsentScene.Build();
        scene.Link.ClickMeBtnEvent();
        Assert.Equal("https://privacy.example/policy/home", Application.OpenedURL);
        Assert.False(Application.QuitRequested);
        scene.Decline.ClickMeBtnEvent();
        Assert.True(Application.QuitRequested);
        // A default of -1 tells a stored 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("Accepted", -1));
    }
}
