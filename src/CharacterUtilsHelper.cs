/*
 * Maps the template's Type 1 to 6 to the matching Character subclass and builds it under parent
 * through Character.Create.
 */
using System;
using UnityEngine;

public class CharacterUtilsHelper
{
    public static Character Create(CharacterTemplate t, Transform parent, FollowCamera fc, bool isShowScene)
    {
        Character character = null;
        if(t.Type == 1)
        {
            character = Character.Create<Character01>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 2)
        {
            character = Character.Create<Character02>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 3)
        {
            character = Character.Create<Character03>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 4)
        {
            character = Character.Create<Character04>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 5)
        {
            character = Character.Create<Character05>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 6)
        {
            character = Character.Create<Character06>(t, parent, fc, isShowScene);
        }
        // Any other Type leaves character null, so callers receive null instead of a character.
        return character;
    }
}
