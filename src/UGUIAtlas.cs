/*
 * Loads a sprite by Resources path; Icon with "coin" loads UI/Atlas/Icon/coin.
 */
using UnityEngine;

public static class UGUIAtlas
{
    public enum AtlasType
    {
        Game,
        Icon,
    }

    public static Sprite GetSprite(AtlasType type, string name)
    {
        return Resources.Load<Sprite>(string.Format("UI/Atlas/{0}/{1}", type, name));
    }
}
