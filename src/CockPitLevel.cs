/*
 * Runs the cockpit tutorial. On level 1 outside mode2 it locks flight and shows a start button.
 * Update then polls the throttle scrollbar and the brakesApplied flag that Brakes sets, and each
 * of the two steps fires once behind its own flag. The brake step turns controls back on and
 * reports one finished objective to the LevelManager. Panels are shown or hidden through
 * ToggleCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class CockPitLevel : MonoBehaviour
{
    public GameObject playerControls;
    public CanvasGroup mainCanvas;
    public CanvasGroup cockpitMain;
    public CanvasGroup miniMap;
    public CanvasGroup[] button;
    public CanvasGroup race;
    public CanvasGroup brake;
    public Rigidbody plane;
    public Scrollbar slider;
    public GameObject engineOnButton;
    public GameObject bg;
    public Image engineButtonOff;
    public Image minimapBtn;
    /// <summary>
    /// Set by FadeButton and OnThrottle and never cleared here, so Update keeps fading that image
    /// on every frame.
    /// </summary>
    private bool fade;
    private bool fadeMiniMap;

    public GameObject[] tut;

    public GameObject level1startbtn;
    public GameTutorial t;
    public GameObject sliderTick;
    public GameObject brakeTick;
    public GameObject brakeTut;
    public GameObject bgImage;
    public GameObject[] cam;
    public GameObject bg2;
    public GameObject list;
    public Transform posSliderr;

    /// <summary>
    /// Each tutorial step in Update runs on the first frame that qualifies and never again for this
    /// instance.
    /// </summary>
    private bool once = true;
    private bool onceBrake = true;
    public TiltInput[] tiltInput;
    public GameObject sliderTut;


    void Start ()
    {
        // Flight, on-screen controls and both tilt inputs are turned off here, but this class
        // later turns back on only playerControls.
        if(GameManager.Instance.CurrentLevel == 1 && !GameManager.Instance.mode2)
        {
            PlaneController.instance.allowFlying = false;
            playerControls.SetActive(false);
            tiltInput[0].enabled = false;
            tiltInput[1].enabled = false;
            ToggleCanvas(false, mainCanvas);
            level1startbtn.SetActive(true);
        }

        else if(GameManager.Instance.CurrentLevel == 2 && !GameManager.Instance.mode2)
        {
            tut[0].SetActive(true);
            tut[1].SetActive(false);
        }
    }

    public void StartLevel1()
    {
        ToggleCanvas(true, cockpitMain);
        ToggleCanvas(false, miniMap);
        ToggleCanvas(false, button[0]);
        ToggleCanvas(false, button[1]);
        engineOnButton.SetActive(true);
    }

    void Update ()
    {
        // Any positive scrollbar value completes the throttle step.
        if (slider.value > 0)
        {
            if (once)
            {
                sliderTut.SetActive(false);
                brakeTut.SetActive(true);
                once = false;
                ToggleCanvas(true, brake);
                sliderTick.SetActive(true);
                GameObject.Find("CoinSFX").GetComponent<AudioSource>().Play();
            }
        }

        // onceBrake keeps this step to one frame, so Objectives drops by exactly one.
        if(onceBrake && !brakesApplied)
        {
            brakeTut.SetActive(false);
            onceBrake = false;
            brakeTick.SetActive(true);

            LevelManager levelManager = FindObjectOfType<LevelManager>();

            if(GameManager.Instance.CurrentLevel == 1)
            {
                bg2.SetActive(false);
                list.SetActive(false);
                bgImage.SetActive(false);
                ToggleCanvas(false, brake);
            }

            playerControls.SetActive(true);
            // Decrements before OnLevelCheck so the check sees the finished objective.
            levelManager.Objectives--;
            levelManager.OnLevelCheck();

            GameObject.Find("CoinSFX").GetComponent<AudioSource>().Play();
        }

        //Fade Bttons
        if (fade)
        {
            // Alpha drops 0.05 per frame, so a fully opaque button vanishes after 20 frames, about
            // a third of a second at 60 fps.
            engineButtonOff.color = engineButtonOff.color - new Color (0,0,0,0.05f);
        }

        if (fadeMiniMap)
        {
            minimapBtn.color = minimapBtn.color - new Color(0, 0, 0, 0.05f);
        }
    }

    /// <summary>
    /// Starts true, so the brake step waits until Brakes(false) is called.
    /// </summary>
    bool brakesApplied = true;

    public void Brakes(bool b)
    {
        brakesApplied = b;
    }

    public void FadeButton()
    {
        fade = true;
    }

    public void OnThrottle()
    {
        fadeMiniMap = true;
        ToggleCanvas(true,slider.GetComponent<CanvasGroup>());
    }

    public void ActivateMiniMap()
    {
        ToggleCanvas(true,miniMap);
    }

    /// <summary>
    /// Changing alpha alone would leave hidden panels clickable, so raycast blocking and
    /// interactivity switch with it.
    /// </summary>
    void ToggleCanvas(bool on, CanvasGroup cg)
    {
        cg.blocksRaycasts = on;
        cg.interactable = on;
        cg.alpha = on ? 1 : 0;
    }
}
