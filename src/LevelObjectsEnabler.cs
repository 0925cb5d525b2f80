/*
 * Starts the enemy plane's spline movement when GameManager.IsRace is raised, clearing the flag
 * every frame so each request acts once.
 */
using UnityEngine;

public class LevelObjectsEnabler : MonoBehaviour
{
    public GameObject EnemyPlane;

    void OnEnable()
    {
        GameManager.Instance.IsRace = false;
    }

    void Update()
    {
        if(GameManager.Instance.IsRace)
        {
            EnemyPlane.GetComponent<SWS.splineMove>().enabled = true;
        }

        GameManager.Instance.IsRace = false;
    }
}
