/*
 * A lazily built singleton that fixes the theme index at 2 in Init and derives asset names from
 * it. The balloon prefix and count come from the template keyed "T2", and the fragments name is
 * "Fragments_02".
 */
using UnityEngine;

public class ThemeManager
{
	string mBalloonPrefix = "";
	string mABFragmentsName = "";

	private static ThemeManager sInstance;
	public static ThemeManager Instance { 
		get {
			if (sInstance == null) {
				sInstance = new ThemeManager ();
				sInstance.Init ();
			}
			return sInstance;
		}
	}
		
	//Init
	private int mThemeIndex;
	private ThemeTemplate mThemeTemplate;
	private int mBalloonCount;
	private void Init()
	{
		//GameIndex 从1开始
		mThemeIndex = 2;
		mThemeTemplate = ThemeTemplate.Tem (string.Format("T{0}", mThemeIndex));
		mBalloonPrefix = mThemeTemplate.BalloonPrefix;
		mBalloonCount = mThemeTemplate.BalloonCount;
		
		mABFragmentsName = string.Format("Fragments_{0:D2}", mThemeIndex);
	}

	public bool IsThemeDefault()
	{
		return (mThemeIndex == 1) || (mThemeIndex == 5);
	}


	//功能
	public string GetBalloonTrunk()
	{
		// The integer Random.Range excludes its max, so the index runs from 1 to mBalloonCount. It
		// prints as two digits, for example the prefix followed by "03".
		int balloonIndex = Random.Range (0, mBalloonCount) + 1;
		return string.Format ("{0}{1:D2}", mBalloonPrefix, balloonIndex);
	}
	public string GetActionBoardFraments()
	{
		return mABFragmentsName;
	}

}
