/*
 * Tracks how many reward boxes have been opened, stored in PlayerPrefs, and maps that count onto
 * rows of the BoxTemplate table. The count cycles with a length taken from the BoxTimes global
 * setting. The resulting value picks the row key, so the three reward getters read the same row
 * and each fill a caller-supplied list with nine slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxManager
{
    // Make an singleton instance
    static BoxManager sInstance;

    public static BoxManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new BoxManager();
                sInstance.Init();
            }
            return sInstance;
        }
    }

    private void Init()
    {

    }

    /// <summary>
    /// Folds the stored count into the range 1 to phase. With phase 5, count 7 gives 2, count 10
    /// gives 0 and becomes 5, and counts up to 5 pass through unchanged.
    /// </summary>
    private int GetFakeBoxTimes()
    {
        int trueTimes = GetBoxTimes();
        int phase = (int)(GlobalTemplate.Tem("BoxTimes").value);
        if (trueTimes > phase)
        {
            trueTimes = trueTimes % phase;
            if (trueTimes == 0)
            {
                trueTimes = phase;
            }
        }
        return trueTimes;
    }

    public int GetBoxTimes()
    {
        return PlayerPrefs.GetInt("BoxTimes", 1);
    }

    public void AddBoxTimes()
    {
        int times = GetBoxTimes();
        times++;
        PlayerPrefs.SetInt("BoxTimes", times);
        PlayerPrefs.Save();
    }

    public void GetRewardTypes(List<int> types)
    {
        int times = GetFakeBoxTimes();
        // Count 3 selects row key B003, and the row's comma list must hold at least nine integers.
        string[] _types = BoxTemplate.Tem(string.Format("B{0:D3}", times)).Types.Split(',');
        for (int i = 0; i < 9; i++)
        {
            types.Add(int.Parse(_types[i]));
        }
    }

    public void GetRewardCounts(List<int> counts)
    {
        int times = GetFakeBoxTimes();
        string[] _counts = BoxTemplate.Tem(string.Format("B{0:D3}", times)).Counts.Split(',');
        for (int i = 0; i < 9; i++)
        {
            counts.Add(int.Parse(_counts[i]));
        }
    }

    /// <summary>
    /// Returns the slot of the last entry equal to 1, or 0 when no entry is 1.
    /// </summary>
    public int GetRewardImportances(List<int> importances)
    {
        int times = GetFakeBoxTimes();
        string[] _importances = BoxTemplate.Tem(string.Format("B{0:D3}", times)).Importance.Split(',');
        int index = 0;
		int _importance = 0;
        for (int i = 0; i < 9; i++)
        {
            _importance = int.Parse(_importances[i]);
            if (_importance == 1)
            {
                index = i;
            }
            importances.Add(_importance);
        }
		return index;
    }

    public void CheckFragmentIsFull(List<int> types)
    {

    }
}
