/// <summary>
/// One leaderboard entry as the social implementations hand it to the game.
/// </summary>
public class ScoreData
{
    public enum TimeScope
    {
        allTime,
        daily,
        weekly
    }

    public string Alias;
    public int Rank;
    public long Value;
    public string FormattedValue;
}
