/*
 * Sets its object's scale to 1.2 on every axis when on, and back to 1 when off.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    public void Enlarge(bool on)
    {
        float size = on ? 1.2f : 1f;
        transform.localScale = new Vector3(size, size, size);
    }
}
