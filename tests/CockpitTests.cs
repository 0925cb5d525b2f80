/*
 * Tests the cockpit of level 1 by sending engine messages to the scene SceneTest builds. They
 * cover what Start shows for each level, the throttle-then-brakes tutorial counting an objective
 * down to a win, and the per-frame fades of buttons and panels.
 */
using UnityEngine;
using Xunit;
using static Program;

public class CockpitTests : SceneTest
{
    [Fact]
    public void LevelOneWaitsForTheStartButton()
    {
        CockPitLevel cockpit = scene.cockpit;
        Send(cockpit, "Start");
        Assert.False(PlaneController.instance.allowFlying);
        Assert.False(cockpit.playerControls.activeSelf);
        Assert.Equal(0, cockpit.mainCanvas.alpha);
        Assert.All(cockpit.tiltInput, tilt => Assert.False(tilt.enabled));
        Assert.True(cockpit.level1startbtn.activeSelf);

        // cockpitMain and the engine button are lowered first so the test can see StartLevel1
        // bring them back.
        cockpit.cockpitMain.alpha = 0;
        cockpit.engineOnButton.SetActive(false);
        cockpit.StartLevel1();
        Assert.Equal(1, cockpit.cockpitMain.alpha);
        Assert.True(cockpit.engineOnButton.activeSelf);
        Assert.Equal(0, cockpit.miniMap.alpha);
        Assert.All(cockpit.button, button => Assert.Equal(0, button.alpha));
    }

    [Fact]
    public void LevelTwoShowsTheFirstTutorialPage()
    {
        // Start reads CurrentLevel, so it is set beforehand; each test gets a new GameManager,
        // where the level is 1.
        GameManager.Instance.CurrentLevel = 2;
        Send(scene.cockpit, "Start");
        Assert.True(scene.cockpit.tut[0].activeSelf);
        Assert.False(scene.cockpit.tut[1].activeSelf);
    }

    [Fact]
    public void ThrottleThenBrakesRunTheTutorial()
    {
        CockPitLevel cockpit = scene.cockpit;
        AudioSource coin = GameObject.Find("CoinSFX").GetComponent<AudioSource>();
        // With a single objective, the brake step alone should bring Objectives to zero and the
        // status to "Win".
        scene.level.Objectives = 1;
        Send(cockpit, "Start");
        cockpit.brake.alpha = 0;
        cockpit.slider.value = 0.5f;
        Send(cockpit, "Update");
        Assert.False(cockpit.sliderTut.activeSelf);
        Assert.True(cockpit.brakeTut.activeSelf);
        Assert.True(cockpit.sliderTick.activeSelf);
        Assert.Equal(1, cockpit.brake.alpha);
        Assert.True(coin.isPlaying);

        // The sound flag is reset so the test can show that a second Update does not play the coin
        // sound again; the throttle step fires once.
        coin.isPlaying = false;
        Send(cockpit, "Update");
        Assert.False(coin.isPlaying);
        Assert.Equal(1, scene.level.Objectives);

        cockpit.Brakes(false);
        Send(cockpit, "Update");
        // Two Updates follow the release, and the win, the tick and the controls are checked only
        // after both.
        Send(cockpit, "Update");
        Assert.Equal(0, scene.level.Objectives);
        Assert.Equal("Win", Status);
        Assert.False(cockpit.brakeTut.activeSelf);
        Assert.True(cockpit.brakeTick.activeSelf);
        Assert.False(cockpit.bgImage.activeSelf || cockpit.bg2.activeSelf || cockpit.list.activeSelf);
        Assert.Equal(0, cockpit.brake.alpha);
        Assert.True(cockpit.playerControls.activeSelf);
        Assert.True(coin.isPlaying);
    }

    [Fact]
    public void FadesTakeAlphaEachFrameAndGroupsShow()
    {
        CockPitLevel cockpit = scene.cockpit;
        CanvasGroup sliderGroup = cockpit.slider.GetComponent<CanvasGroup>();
        sliderGroup.alpha = 0;
        cockpit.miniMap.alpha = 0;

        cockpit.FadeButton();
        Send(cockpit, "Update");
        Send(cockpit, "Update");
        // From alpha 1, two Updates leave 0.9, a loss of 0.05 per frame; the comparison uses 4
        // decimals because 1 - 0.05 - 0.05 is not exact in float.
        Assert.Equal(0.9f, cockpit.engineButtonOff.color.a, 4);
        Assert.Equal(1, cockpit.minimapBtn.color.a);

        cockpit.OnThrottle();
        Assert.Equal(1, sliderGroup.alpha);
        Send(cockpit, "Update");
        // After OnThrottle, one Update takes the minimap button from 1 to 0.95.
        Assert.Equal(0.95f, cockpit.minimapBtn.color.a, 4);

        cockpit.ActivateMiniMap();
        Assert.Equal(1, cockpit.miniMap.alpha);
    }
}
