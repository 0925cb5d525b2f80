/*
 * Runs the mode-selection screen. Both mode buttons set GameManager.mode2 and load scene 3
 * asynchronously, and Update mirrors the load progress in FillBar; Back loads scene 1
 * synchronously. The second mode stays locked until Preferences.Mode2 is set, which happens when
 * Purchaser raises onPurchasedComplete, subscribed only while enabled. An interstitial ad shows on
 * start unless RemoveAds is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
    public Button Mode;
    public GameObject UnlockAllBtn;
    public GameObject Loading;
    public Image FillBar;

    AsyncOperation async;

    // Use this for initialization
    void Start()
    {
        FillBar.fillAmount = 0;
        if(Preferences.Instance.Mode2 == 1)
        {
            UnlockAllBtn.SetActive(false);
            Mode.interactable = true;
        }
        if (Preferences.Instance.RemoveAds == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (async != null)
        {
            FillBar.fillAmount = async.progress;

            // AsyncOperation.progress stops at 0.9 until the scene activates, so the bar is set to
            // 1 here instead of stalling at 90%.
            if (async.progress >= 0.9f)
            {
                FillBar.fillAmount = 1;
            }
        }
    }

    public void Mode1()
    {
        GameManager.Instance.mode2 = false;
        StartCoroutine(LevelStart(3));
    }

    public void Mode2()
    {
        GameManager.Instance.mode2 = true;
        StartCoroutine(LevelStart(3));
    }

    IEnumerator LevelStart(int sceneNo)
    {
        async = SceneManager.LoadSceneAsync(sceneNo);
        Loading.SetActive(true);
        yield return async;
    }

    public void Back()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(1);
    }

    void OnEnable()
    {
        if (Preferences.Instance.Mode2 >= 1)
        {
            UnlockAllBtn.SetActive(false);
        }
        Purchaser.onPurchasedComplete += BuyAllModeComplete;
    }
    void OnDisable()
    {
        Purchaser.onPurchasedComplete -= BuyAllModeComplete;
    }
    public void BuyAllMode()
    {
        Purchaser.Instance.BuyInapp(5);
        // A purchase result arrives later through BuyAllModeComplete; this check only covers a
        // flag that is already set.
        if (Preferences.Instance.Mode2 >= 1)
        {
            UnlockAllBtn.SetActive(false);
            Mode.interactable = true;
        }
    }

    void BuyAllModeComplete()
    {
        Preferences.Instance.Mode2 = 1;
        UnlockAllBtn.SetActive(false);
        Mode.interactable = true;
    }
}
