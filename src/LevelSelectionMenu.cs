/*
 * Enlarges a collider's Scale component while it is inside this trigger and shrinks it on exit.
 */
using UnityEngine;

public class LevelSelectionMenu : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        col.GetComponent<Scale>().Enlarge(true);
        print("in");
    }

    void OnTriggerExit(Collider col)
    {
        col.GetComponent<Scale>().Enlarge(false);
        print("out" + col.name);
    }
}
