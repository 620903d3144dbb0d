/// <summary>
/// Holds one fetched ad's id, texts, link and local video path.
/// </summary>
public class MoreGameMaterial {
    public string adId = "";
    public string title = "";
    public string description = "";
    public string url = "";
    public string videoFilePath = "";
}
