/*
 * Clears the shared game status on Start. OnLevelCheck then reports a loss when the status is
 * "Loose", or otherwise marks a win once no objectives are left.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public int Objectives;

    void Start()
    {
        GameManager.Instance.GameStatus = "";
    }

    public void OnLevelCheck()
    {
        if (GameManager.Instance.GameStatus == "Loose")
        {
            Debug.Log("Level " + GameManager.Instance.CurrentLevel + " failed");
        }
        else if (Objectives <= 0)
        {
            GameManager.Instance.GameStatus = "Win";
            Debug.Log("Level " + GameManager.Instance.CurrentLevel + " complete");
        }
    }
}
