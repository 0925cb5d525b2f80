/*
 * Tests the level-1 triggers and collisions by sending messages to the objects SceneTest builds.
 * The cases are the Flystart runway, traps whose tag decides a win or a loss, checkpoints and
 * balloons chained through nextObj, enemy contacts, the race flag, level-select scaling, the Off
 * hint and ground crashes. Outcomes are read from GameManager's status and from how many times the
 * failure line reached the console.
 */
using UnityEngine;
using Xunit;
using static Program;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Names and tags the object with the same string, so one call sets up what a trigger compares.
    /// </summary>
    T Tagged<T>(string tag) where T : Component, new()
    {
        T component = Make<T>(tag);
        component.gameObject.tag = tag;
        return component;
    }

    /// <summary>
    /// The test expects capture to remove this bl_MiniMapItem; the enemy test expects the balloon
    /// to end up inactive.
    /// </summary>
    ExplodeBalloon Balloon()
    {
        ExplodeBalloon balloon = Make<ExplodeBalloon>("Balloon");
        balloon.gameObject.AddComponent<bl_MiniMapItem>();
        balloon.gameObject.AddComponent<FracturedObject>();
        return balloon;
    }

    [Fact]
    public void FlystartTrapLetsThePlaneFly()
    {
        Send(scene.cockpit, "Start");
        Send(scene.runway, "OnTriggerEnter", scene.player);
        Assert.True(scene.runway.fly.activeSelf);
        // The test expects FlyHint to stay set active yet no longer be found by name.
        Assert.Null(GameObject.Find("FlyHint"));
        Assert.True(scene.runway.fly1.enabled && scene.runway.fly2.enabled);
        Assert.True(PlaneController.instance.allowFlying);
    }

    [Fact]
    public void TrapTagsDecideTheLevel()
    {
        Send(Tagged<GameOverTrap>("Complete"), "OnTriggerEnter", scene.player);
        Assert.Equal("Win", Status);

        GameOverTrap mountain = Tagged<GameOverTrap>("Mountain");
        Send(mountain, "OnTriggerEnter", scene.player);
        // The trap is sent twice but the failure is logged once, so a hit after the loss must not
        // report again.
        Send(mountain, "OnTriggerEnter", scene.player);
        Assert.Equal(1, Logged("Level 1 failed"));

        GameManager.Instance.GameStatus = "";
        // The status is cleared so this case stands alone; here the entering collider's
        // FailedPoint tag, not the trap's tag, gives "Loose".
        Send(mountain, "OnTriggerEnter", Tagged<Collider>("FailedPoint"));
        Assert.Equal("Loose", Status);
    }

    [Fact]
    public void CrashIntoATrapBlastsAndLoses()
    {
        GameOverTrap trap = Tagged<GameOverTrap>("Mountain");
        trap.blast = new GameObject("Blast");
        trap.fire = new GameObject("Fire");
        AudioSource blastSound = Make<AudioSource>("BlastSFX");
        // The contact point is (1,2,3); the Blast and Fire clones are expected there, checked
        // through y = 2 and z = 3 and found by the "(Clone)" suffix that Instantiate adds.
        ContactPoint[] contacts = { new ContactPoint { point = new Vector3(1, 2, 3) } };
        Send(trap, "OnCollisionEnter", new Collision { gameObject = scene.player.gameObject, contacts = contacts });
        Assert.Equal(2, GameObject.Find("Blast(Clone)").transform.position.y);
        Assert.Equal(3, GameObject.Find("Fire(Clone)").transform.position.z);
        Assert.True(blastSound.isPlaying);
        Assert.Equal("Loose", Status);
    }

    [Fact]
    public void CheckpointsLeadToTheLastOnce()
    {
        AudioSource sound = GameObject.Find("CheckPointSFX").GetComponent<AudioSource>();
        Send(scene.first, "OnTriggerEnter", scene.player);
        Assert.True(scene.last.gameObject.activeSelf);
        Assert.False(scene.first.gameObject.activeSelf);
        Assert.Null(scene.first.GetComponent<bl_MiniMapItem>());
        Assert.True(sound.isPlaying);
        // The status stays "" after the first checkpoint; only the last one gives "Win".
        Assert.Equal("", Status);

        sound.isPlaying = false;
        // SendMessage ignores activeSelf, so the now-hidden checkpoint still gets the message, and
        // it must not play the sound again.
        Send(scene.first, "OnTriggerEnter", scene.player);
        Assert.False(sound.isPlaying);

        Send(scene.last, "OnTriggerEnter", scene.player);
        Assert.Equal("Win", Status);
    }

    [Fact]
    public void BalloonsLeadToTheLastOne()
    {
        ExplodeBalloon first = Balloon();
        ExplodeBalloon last = Balloon();
        last.gameObject.SetActive(false);
        SetSerialized(first, "nextObj", last.gameObject);

        Send(first, "OnTriggerEnter", scene.player);
        Assert.True(last.gameObject.activeSelf);
        Assert.False(first.gameObject.activeSelf);
        Assert.Null(first.GetComponent<bl_MiniMapItem>());
        // There is no assertion here, so sending to a captured balloon again only has to not
        // throw.
        Send(first, "OnTriggerEnter", scene.player);

        Send(last, "OnTriggerEnter", scene.player);
        Assert.Equal("Win", Status);
    }

    [Fact]
    public void AnEnemyAtTheLastTargetLosesTheLevel()
    {
        Collider enemy = Tagged<Collider>("Enemy");
        // An enemy at the first checkpoint leaves the status alone; at the last one it fails the
        // level, logged once even though it is sent twice.
        Send(scene.first, "OnTriggerEnter", enemy);
        Assert.Equal("", Status);
        Send(scene.last, "OnTriggerEnter", enemy);
        Send(scene.last, "OnTriggerEnter", enemy);
        Assert.Equal(1, Logged("Level 1 failed"));

        GameManager.Instance.GameStatus = "";
        ExplodeBalloon balloon = Balloon();
        Send(balloon, "OnTriggerEnter", enemy);
        Assert.Equal("Loose", Status);
        Assert.False(balloon.gameObject.activeSelf);
    }

    [Fact]
    public void RaceFlagStartsTheEnemyForOneFrame()
    {
        LevelObjectsEnabler race = Make<LevelObjectsEnabler>("Race");
        race.EnemyPlane = new GameObject("EnemyPlane");
        SWS.splineMove path = race.EnemyPlane.AddComponent<SWS.splineMove>();
        path.enabled = false;

        GameManager.Instance.IsRace = true;
        Send(race, "OnEnable");
        Send(race, "Update");
        Assert.False(path.enabled);

        // The flag is set again before the second Update, which is expected to enable the enemy's
        // splineMove and clear IsRace.
        GameManager.Instance.IsRace = true;
        Send(race, "Update");
        Assert.True(path.enabled);
        Assert.False(GameManager.Instance.IsRace);
    }

    [Fact]
    public void LevelSelectEnlargesTheItemInside()
    {
        LevelSelectionMenu carousel = Make<LevelSelectionMenu>("Carousel");
        Collider item = Make<Collider>("Level2");
        item.gameObject.AddComponent<Scale>();
        // Entering the carousel trigger grows the item's Scale to 1.2, and leaving returns it to
        // 1.
        Send(carousel, "OnTriggerEnter", item);
        Assert.Equal(1.2f, item.transform.localScale.x);
        Send(carousel, "OnTriggerExit", item);
        Assert.Equal(1, item.transform.localScale.y);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void OffHidesPastLevelOne(int level, bool shown)
    {
        // Off reads the level in Start: it stays active on level 1 and deactivates itself on level
        // 2.
        GameManager.Instance.CurrentLevel = level;
        Off hint = Make<Off>("Hint");
        Send(hint, "Start");
        Assert.Equal(shown, hint.gameObject.activeSelf);
    }

    [Fact]
    public void GroundCrashLosesOnce()
    {
        // The Ground-tagged collision goes to the player object, which holds PlaneController and
        // PlaneHit; two crashes must log one failure.
        Collision ground = new Collision { gameObject = Tagged<Collider>("Ground").gameObject };
        Send(scene.player, "OnCollisionEnter", ground);
        Send(scene.player, "OnCollisionEnter", ground);
        Assert.Equal(1, Logged("Level 1 failed"));
    }

    [Fact]
    public void LevelOutcomeFollowsStatusThenObjectives()
    {
        // "Loose" outranks zero objectives, so OnLevelCheck only logs. After Start clears the
        // status, one remaining objective leaves it at "".
        GameManager.Instance.GameStatus = "Loose";
        scene.level.Objectives = 0;
        scene.level.OnLevelCheck();
        Assert.Equal("Loose", Status);

        Send(scene.level, "Start");
        Assert.Equal("", Status);
        scene.level.Objectives = 1;
        scene.level.OnLevelCheck();
        Assert.Equal("", Status);
    }
}
