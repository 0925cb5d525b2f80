/*
 * Pops a balloon on touch: the player's first touch either activates nextObj or, when none is set,
 * zeroes the level objectives and runs the level check, then shatters the balloon; an enemy's
 * first touch sets a loss only when nextObj is unset.
 */
using UnityEngine;

public class ExplodeBalloon : MonoBehaviour
{
    [SerializeField] GameObject nextObj;
    /// <summary>
    /// Separate flags let the player and an enemy each trigger this at most once.
    /// </summary>
    bool once = true;
    bool onceEnemy = true;

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && once)
        {
            once = false;
            if (nextObj != null)
            {
                nextObj.SetActive(true);
            }
            else
            {
                LevelManager levelManager = FindObjectOfType<LevelManager>();
                levelManager.Objectives = 0;
                levelManager.OnLevelCheck();

            }
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            GetComponent<FracturedObject>().Explode(transform.position, 1000f);
        }
        else if (col.CompareTag("Enemy") && onceEnemy)
        {
            onceEnemy = false;
            // With nextObj set, an enemy touch only uses up its flag and does nothing else.
            if (nextObj == null)
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
                GetComponent<FracturedObject>().Explode(transform.position, 1000f);
            }
        }
    }



}
