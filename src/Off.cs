/*
 * Hides its object at start on every level after the first.
 */
using UnityEngine;

public class Off : MonoBehaviour
{
    void Start()
    {
        if(GameManager.Instance.CurrentLevel > 1)
        {
            gameObject.SetActive(false);
        }
    }
}
