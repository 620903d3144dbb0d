/*
 * Keeps per-character progress in PlayerPrefs, keyed by character index: selection, unlock flag,
 * fragment count, level and current ability, plus one shared red-dot counter. Per-level costs and
 * caps come from comma lists in a CharacterTemplate row, found by C plus the index padded to four
 * digits. Index 1 counts as unlocked from the start, and it gets -1 from the fragment,
 * ability-total and recover-cost getters. Unlocking and levelling reset current ability to that
 * level's total.
 */
using UnityEngine;

public class CharacterManager
{
    private Color32[] RareColor = {
        new Color32(54, 217, 54, 255),    // N
        new Color32(76, 136, 255, 255),   // R
        new Color32(204, 102, 255, 255),  // SR
        new Color32(255, 143, 64, 255),   // SSR
    };
    // Make an singleton instance
    static CharacterManager sInstance;

    public static CharacterManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new CharacterManager();
                sInstance.Init();
            }
            return sInstance;
        }
    }

    private void Init()
    {

    }

    /// <summary>
    /// Rarity must be 0 to 3, and any other value throws from the array index.
    /// </summary>
    public Color32 GetRareColor(int rare)
    {
        return RareColor[rare];
    }

    ////////////////////////////////////////////
    // Character Select
    public bool GetUsed(int idx)
    {
        return idx == GetUsed();
    }

    public int GetUsed()
    {
        return PlayerPrefs.GetInt("CharacterUseIndex", 1);
    }

    public void SetUsed(int idx)
    {
        PlayerPrefs.SetInt("CharacterUseIndex", idx);
        PlayerPrefs.Save();
    }

    ////////////////////////////////////////////
    // Character Unlock
    public bool GetUnlocked(int idx)
    {
        if (idx == 1) { return true; }
        return PlayerPrefs.GetInt(string.Format("CharacterUnlockState_{0}", idx), 0) == 1;
    }

    public void SetUnlocked(CharacterTemplate t)
    {
        PlayerPrefs.SetInt(string.Format("CharacterUnlockState_{0}", t.Index), 1);
        SetAbilityCurrent(t.Index, GetAbilityTotal(t, 1));
        PlayerPrefs.Save();
    }

    ////////////////////////////////////////////
    // Character Fragment
    public int GetNeedFragment(CharacterTemplate t, int level, bool isUnlock)
    {
        if (t.Index == 1) { return -1; }
        string[] Frags = t.Fragment.Split(',');
        // A locked character reads the entry before its level, so at level 1 it uses the first
        // entry. An unlocked character reads the entry at its level, so at level 1 it uses the
        // second.
        int lv = isUnlock ? level : level - 1;
        // Level 5 or higher returns 1000 without reading the list, so the list needs at most five
        // entries.
        if(level >= 5) {
            return 1000;
        }
        return int.Parse(Frags[lv]);
    }

    public int GetFragment(int idx)
    {
        if (idx == 1) { return -1; }
        return PlayerPrefs.GetInt(string.Format("CharacterFragment_{0}", idx), 0);
    }

    public void AddFragment(int idx, int addtion)
    {
        string key = string.Format("CharacterFragment_{0}", idx);
        int current = GetFragment(idx);

        CharacterTemplate t = CharacterTemplate.Tem(string.Format("C{0:D4}", idx));
        int level = GetLevel(idx);
        bool isUnlock = GetUnlocked(idx);
        int needFrag = GetNeedFragment(t, level, isUnlock);
        // The red-dot counter rises only when this addition crosses the need from below. With
        // current 8 and need 10, adding 3 counts once, and a later addition starting from 11 does
        // not count. For index 1 both current and need are -1, so it never counts.
        if(current < needFrag && current + addtion >= needFrag) {
            AddRedDotCount();
        }

        current += addtion;

        PlayerPrefs.SetInt(key, current);
        PlayerPrefs.Save();
    }

    public void SetFragment(int idx, int count)
    {
        PlayerPrefs.SetInt(string.Format("CharacterFragment_{0}", idx), count);
        PlayerPrefs.Save();
    }

    public void AddRedDotCount()
    {
        int count = PlayerPrefs.GetInt("CharacterFragmentReddotCount", 0);
        count++;
        PlayerPrefs.SetInt("CharacterFragmentReddotCount", count);
        PlayerPrefs.Save();
    }

    public void SubRedDotCount()
    {
        int count = PlayerPrefs.GetInt("CharacterFragmentReddotCount", 0);
        count--;
        // Clamped so the counter is never stored below zero.
        PlayerPrefs.SetInt("CharacterFragmentReddotCount", count > 0 ? count : 0);
        PlayerPrefs.Save();
    }

    public bool GetCanShowReddot()
    {
        int count = PlayerPrefs.GetInt("CharacterFragmentReddotCount", 0);
        return count > 0;
    }

    ////////////////////////////////////////////
    // Character Ability
    public int GetAbilityTotal(CharacterTemplate t, int level)
    {
        if (t.Index == 1) { return -1; }
        string[] Abils = t.Ability.Split(',');
        // Level 1 reads the first entry, so level must be at least 1.
        return int.Parse(Abils[level - 1]);
    }

    public int GetAbilityCurrent(int idx)
    {
        // A character with no stored value reads 30.
        return PlayerPrefs.GetInt(string.Format("CharacterAbility_{0}", idx), 30);
    }

    public void SetAbilityCurrent(int idx, int ability)
    {
        PlayerPrefs.SetInt(string.Format("CharacterAbility_{0}", idx), ability);
        PlayerPrefs.Save();
    }

    // 扣体力(减一个体力)，体力不足返回true
    public bool SubAbility(int idx, int total)
    {
        bool isLack = false;
        int current = GetAbilityCurrent(idx);

        current--;
        // The decremented value is stored even at zero or below. Current 1 becomes 0 and reports
        // true.
        if (current <= 0)
        {
            isLack = true;
        }

        SetAbilityCurrent(idx, current);
        return isLack;
    }

    // 加体力, 体力满了返回true
    public bool AddAbility(int idx, int addtion, int total)
    {
        bool isFull = false;
        int current = GetAbilityCurrent(idx);

        current += addtion;
        // Reports full once the sum reaches total, and the stored value is capped at total.
        // Current 28 plus 5 with total 30 stores 30 and returns true.
        if (current >= total)
        {
            isFull = true;
        }

        SetAbilityCurrent(idx, Mathf.Min(current, total));
        return isFull;
    }

    ////////////////////////////////////////////
    // Character Recover
    public int GetRecoverCost(CharacterTemplate t, int level)
    {
        if (t.Index == 1) { return -1; }
        string[] RecoverCost = t.RecoverCost.Split(',');
        return int.Parse(RecoverCost[level - 1]);
    }

    ////////////////////////////////////////////
    // Character Level
    public int GetLevel(int characterIdx)
    {
        int level = PlayerPrefs.GetInt(string.Format("CharacterLevel_{0}", characterIdx), 1);
        // Stored levels above 5 read as 5.
        if (level > 5) return 5;
        return level;
    }

    public void AddLevel(int characterIdx)
    {
        int level = GetLevel(characterIdx);

        // At level 5 this gives 6, which SetLevel stores as 5, and the level 5 ability total is
        // used. Levelling a maxed character therefore only refills ability.
        level++;
        SetLevel(characterIdx, level);

        CharacterTemplate t = CharacterTemplate.Tem(string.Format("C{0:D4}", characterIdx));
        int ability = GetAbilityTotal(t, level >= 5 ? 5 : level);
        SetAbilityCurrent(t.Index, ability);
    }

    public void SetLevel(int characterIdx, int levelIdx)
    {
        PlayerPrefs.SetInt(string.Format("CharacterLevel_{0}", characterIdx), levelIdx <= 5 ? levelIdx : 5);
        PlayerPrefs.Save();
    }
}
