/*
 * Keeps the most recently awakened plane in a static field; flying is allowed by default.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour
{
    public static PlaneController instance;
    public bool allowFlying = true;

    void Awake()
    {
        instance = this;
    }
}
