/*
 * Turns hitting Ground-tagged objects into a loss.
 */
using UnityEngine;

public class PlaneHit : MonoBehaviour
{
    private void OnCollisionEnter(Collision col)
    {
        print("outside");

        if (col.gameObject.CompareTag("Ground"))
        {
            print("inside");

            // Skipping when the game is already lost keeps repeated ground hits from running the
            // level check again.
            if(GameManager.Instance.GameStatus != "Loose")
            {
                GameManager.Instance.GameStatus = "Loose";
                FindObjectOfType<LevelManager>().OnLevelCheck();
            }
        }
    }
}
