/// <summary>
/// Pairs a character template with its index, which ItemManager sorts by.
/// </summary>
public class CItem
{
    public CharacterTemplate mTemplate;
    public int mIndex;
}
