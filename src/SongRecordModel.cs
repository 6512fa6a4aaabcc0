/// <summary>
/// Per-song player record of stars, best score, and favorite and purchase flags, with a readable
/// string for logging.
/// </summary>
public class SongRecordModel
{
    public int stars;
    public int bestScore;
    public bool isFavorite;
    public bool isPurchased;

    public override string ToString()
    {
        return $"[stars:{stars}, bestScore:{bestScore}, isFavorite:{isFavorite}, isPurchased{isPurchased}]";
    }
}
