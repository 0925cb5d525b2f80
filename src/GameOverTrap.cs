/*
 * Reacts when the player reaches this object. A trigger tagged Flystart turns on flight, one
 * tagged Complete finishes the level, and any other trigger or a solid collision marks the game
 * lost. Loss sets GameStatus to "Loose" and calls LevelManager.OnLevelCheck; the status guard
 * keeps repeated contacts from calling it again.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using DG.Tweening;

public class GameOverTrap : MonoBehaviour
{
    public GameObject fly;
    public TiltInput fly1;
    public TiltInput fly2;
    public GameObject blast;
    public GameObject fire;
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            if(gameObject.CompareTag("Flystart"))
            {
                fly.SetActive(true);
                fly1.enabled = true;
                fly2.enabled = true;
                // The fly object is removed two seconds after being activated.
                Destroy(fly, 2f);
                PlaneController.instance.allowFlying = true;
            }

            else if (gameObject.CompareTag("Complete"))
            {
                // Objectives is zeroed before OnLevelCheck runs, so the check sees no objectives
                // remaining.
                FindObjectOfType<LevelManager>().Objectives = 0;
                FindObjectOfType<LevelManager>().OnLevelCheck();
                Debug.Log("Conis in collider---------------->>>>>>>>>>>>>>>>>>> " + Preferences.Instance.Coins);
            }
            else if (GameManager.Instance.GameStatus != "Loose")
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
            }
        }

        // This test is independent of this object's tag and of the Player branch above.
        if (col.CompareTag("FailedPoint"))
        {
            if (GameManager.Instance.GameStatus != "Loose")
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
            }
            Debug.Log("Level Failed---------->>>>>>>>>>>>>");
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            if (blast != null && fire != null)
            {
                Instantiate(blast, col.contacts[0].point, Quaternion.identity);
                Instantiate(fire, col.contacts[0].point, Quaternion.identity);
            }

            // The sound plays on every player collision, even after the game is already lost.
            GameObject.Find("BlastSFX").GetComponent<AudioSource>().Play();

            if (GameManager.Instance.GameStatus != "Loose")
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
            }
        }
    }
}
