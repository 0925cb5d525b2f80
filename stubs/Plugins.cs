// Stand-ins for the plug-ins, the ad network (it only logs) and the in-app store (it never pays), with
// only the members that the scripts call.
using System;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class TiltInput : MonoBehaviour
    {
    }
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
    }
}

namespace DG.Tweening
{
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        Destroy(this);
    }
}

public class FracturedObject : MonoBehaviour
{
    // The pieces would replace the object, so the whole object goes out of sight.
    public void Explode(Vector3 position, float force)
    {
        gameObject.SetActive(false);
    }
}

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int place)
    {
        Debug.Log("Interstitial ad would show at place " + place);
    }
}

public class Purchaser
{
    public static Purchaser Instance = new Purchaser();
    public static Action onPurchasedComplete;

    public void BuyInapp(int id)
    {
        Debug.Log("Purchase of product " + id + " not paid");
    }
}
