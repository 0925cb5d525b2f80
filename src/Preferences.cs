/// <summary>
/// Holds the coin count and the Mode2 and RemoveAds flags (1 when set) in one shared static
/// instance.
/// </summary>
public class Preferences
{
    public static Preferences Instance = new Preferences();

    public int Coins;
    public int Mode2;
    public int RemoveAds;
}
