/*
 * Marks one capture point in a chain. The first player touch activates the next point, or, on the
 * last point, clears the level's objectives and runs the level check. The point then hides itself.
 */
using UnityEngine;

public class ObjectCaptured : MonoBehaviour
{
    [SerializeField]
    private GameObject nextObj;
    /// <summary>
    /// These flags let each branch run at most once while the object stays active.
    /// </summary>
    private bool once = true, onceEnemy = true;

    private void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Player") && once)
        {
            once = false;

            if (nextObj != null)
            {
                nextObj.SetActive(true);
            }
            else
            {
                LevelManager lvl = FindObjectOfType<LevelManager>();

                lvl.Objectives = 0;
                lvl.OnLevelCheck();
            }

            GameObject.Find("CheckPointSFX").GetComponent<AudioSource>().Play();
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            gameObject.SetActive(false);
        }

        if(col.CompareTag("Enemy") && onceEnemy)
        {
            onceEnemy = false;

            // An enemy arriving counts as a loss only at the last point, which has no next object.
            if (nextObj == null)
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
            }
        }
    }
}
