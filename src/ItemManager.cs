/*
 * A lazily created singleton that rebuilds a list with one CItem per character template and sorts
 * it by index. Initialize clears the list first, so calling it again replaces the entries instead
 * of adding to them.
 */
using System.Collections.Generic;

public class ItemManager
{
    static ItemManager sInstance;

    public static ItemManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ItemManager();
            }
            return sInstance;
        }
    }

    public List<CItem> cItems = new List<CItem>();

    public void Initialize()
    {
        cItems.Clear();
        foreach (CharacterTemplate t in CharacterTemplate.Dic().Values)
        {
            cItems.Add(new CItem { mTemplate = t, mIndex = t.Index });
        }
        cItems.Sort((a, b) => a.mIndex.CompareTo(b.mIndex));
    }
}
