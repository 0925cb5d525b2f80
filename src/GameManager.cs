// Outlives scene loads.
public class GameManager
{
    public static GameManager Instance = new GameManager();

    public int CurrentLevel = 1;
    public bool mode2;
    public bool IsRace;
    // "Loose" when the level is lost, "Win" when it is complete.
    public string GameStatus = "";
}
