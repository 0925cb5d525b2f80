// An example session: it does the engine's part for the mode menu and a short play of level 1,
// making the scenes' objects in code and sending them the engine's messages.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using static Program;

public static class Program
{
    /// <summary>
    /// Runs the mode menu first, then builds level 1 and plays it to the last checkpoint, logging
    /// what each step leaves on the objects. Messages go in the engine's order: OnEnable before
    /// Start, and Start before any Update.
    /// </summary>
    public static void Main()
    {
        ModeSelection menu = Menu();
        Send(menu, "OnEnable");
        Send(menu, "Start");
        menu.Mode1();
        Send(menu, "Update");
        Debug.Log("Loading bar: " + menu.FillBar.fillAmount);

        // The Level1 constructor has already sent Awake to the player, so PlaneController.instance
        // is set before any Start below reads it.
        Level1 scene = new Level1();
        CockPitLevel cockpit = scene.cockpit;
        // LevelManager's Start clears GameManager's status, so it has to come before anything that
        // can set "Win" or "Loose".
        Send(scene.level, "Start");
        // The cockpit tests expect this Start on level 1 to stop flying, hide the player controls,
        // disable both tilt inputs and show the level-1 start button.
        Send(cockpit, "Start");
        // Acts as the press of that start button; the tests expect it to bring back the cockpit
        // panel and the engine button.
        cockpit.StartLevel1();
        Debug.Log("Start pressed, engine button: " + cockpit.engineOnButton.activeSelf);
        // The throttle is set before the next Update reads it; in the tutorial test, 0.5 is
        // already enough to pass the throttle step and show the brake tutorial.
        cockpit.slider.value = 1;
        cockpit.OnThrottle();
        Send(cockpit, "Update");
        Debug.Log("Throttle up, brake tutorial: " + cockpit.brakeTut.activeSelf);
        // Releasing the brakes is the step that, in the tests, takes an objective off and ends the
        // brake tutorial.
        cockpit.Brakes(false);
        Send(cockpit, "Update");
        Debug.Log("Brakes off, objectives left: " + scene.level.Objectives);
        // The runway is tagged Flystart, and the player collider is passed as the thing that
        // entered it; this turns the tilt inputs on and allows flying.
        Send(scene.runway, "OnTriggerEnter", scene.player);
        Debug.Log("Take-off, flying: " + PlaneController.instance.allowFlying);
        // Capturing the first checkpoint shows the object held in its nextObj field, which Level1
        // set to the last checkpoint.
        Send(scene.first, "OnTriggerEnter", scene.player);
        Debug.Log("Checkpoint 1 passed, next one: " + scene.last.gameObject.activeSelf);
        Send(scene.last, "OnTriggerEnter", scene.player);
    }

    // The mode menu scene, with Mode 2 locked.
    public static ModeSelection Menu()
    {
        // Make adds the new GameObject to the scene list and returns its one added component.
        ModeSelection menu = Make<ModeSelection>("ModeMenu");
        menu.Mode = Make<Button>("Mode2");
        menu.UnlockAllBtn = new GameObject("UnlockAll");
        menu.Loading = new GameObject("Loading");
        // Loading starts hidden; the menu tests expect choosing a mode to show it.
        menu.Loading.SetActive(false);
        menu.FillBar = Make<Image>("FillBar");
        return menu;
    }

    /// <summary>
    /// The new() constraint is there because AddComponent constructs the component itself; callers
    /// reach the object through .gameObject.
    /// </summary>
    public static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// A null value means no argument, so the receiving method must take no parameters; any other
    /// value is passed as the single argument, and reflection throws if the method's parameters
    /// don't fit.
    /// </summary>
    public static void Send(Component target, string message, object value = null)
    {
        target.gameObject.SendMessage(message, value);
    }

    // The engine fills a [SerializeField] field from the scene, whether it is public or not.
    public static void SetSerialized(object target, string field, object value)
    {
        // Only non-public instance fields of the runtime type are searched. A public field, or a
        // private one declared on a base class, gives null from GetField, and SetValue then
        // throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/// <summary>
/// Level 1 as it loads: its objects are made and Awake is sent; Start is left to the caller.
/// </summary>
public class Level1
{
    /// <summary>
    /// Field initializers run before the constructor body, so every object below exists before the
    /// constructor wires them together.
    /// </summary>
    public LevelManager level = Make<LevelManager>("LevelManager");
    public Collider player = Make<Collider>("Player");
    public CockPitLevel cockpit = Make<CockPitLevel>("Cockpit");
    public GameOverTrap runway = Make<GameOverTrap>("Runway");
    public ObjectCaptured first = Make<ObjectCaptured>("Checkpoint1");
    public ObjectCaptured last = Make<ObjectCaptured>("Checkpoint2");

    public Level1()
    {
        // The brake tutorial and the checkpoints.
        level.Objectives = 2;
        // The triggers compare tags; the level tests pass colliders tagged Enemy, Ground or
        // FailedPoint to get the other outcomes.
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<PlaneController>();
        player.gameObject.AddComponent<PlaneHit>();
        // These sounds are made only so they can be found by name; the tests look them up with
        // GameObject.Find.
        Make<AudioSource>("CoinSFX");
        Make<AudioSource>("CheckPointSFX");

        cockpit.playerControls = new GameObject("PlayerControls");
        cockpit.mainCanvas = Make<CanvasGroup>("MainCanvas");
        cockpit.cockpitMain = Make<CanvasGroup>("CockpitMain");
        cockpit.miniMap = Make<CanvasGroup>("MiniMap");
        cockpit.button = new[] { Make<CanvasGroup>("Button1"), Make<CanvasGroup>("Button2") };
        cockpit.brake = Make<CanvasGroup>("Brake");
        cockpit.slider = Make<Scrollbar>("Throttle");
        // The throttle carries its own CanvasGroup, which the fade test expects OnThrottle to
        // raise to alpha 1.
        cockpit.slider.gameObject.AddComponent<CanvasGroup>();
        cockpit.engineOnButton = new GameObject("EngineOn");
        cockpit.engineButtonOff = Make<Image>("EngineOff");
        cockpit.minimapBtn = Make<Image>("MiniMapButton");
        cockpit.tut = new[] { new GameObject("Tutorial1"), new GameObject("Tutorial2") };
        cockpit.level1startbtn = new GameObject("Level1Start");
        cockpit.sliderTick = new GameObject("SliderTick");
        cockpit.brakeTick = new GameObject("BrakeTick");
        cockpit.brakeTut = new GameObject("BrakeTutorial");
        cockpit.bgImage = new GameObject("Background");
        cockpit.bg2 = new GameObject("Background2");
        cockpit.list = new GameObject("List");
        cockpit.sliderTut = new GameObject("SliderTutorial");
        // The runway gets these same two components, so the ones Start disables are the ones
        // take-off enables.
        cockpit.tiltInput = new[] { Make<TiltInput>("TiltLeft"), Make<TiltInput>("TiltRight") };

        runway.gameObject.tag = "Flystart";
        runway.fly = new GameObject("FlyHint");
        runway.fly.SetActive(false);
        runway.fly1 = cockpit.tiltInput[0];
        runway.fly2 = cockpit.tiltInput[1];

        first.gameObject.AddComponent<bl_MiniMapItem>();
        last.gameObject.AddComponent<bl_MiniMapItem>();
        // The last checkpoint stays hidden until the first one is captured.
        last.gameObject.SetActive(false);
        // nextObj is a non-public serialized field, so it is set through reflection, as the engine
        // would fill it.
        SetSerialized(first, "nextObj", last.gameObject);

        // Only the player gets Awake, which sets PlaneController.instance.
        Send(player, "Awake");
    }
}
