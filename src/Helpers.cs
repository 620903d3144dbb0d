/*
 * Static helpers for number abbreviation, list shuffling, parsing vectors and colors from strings,
 * screen-ratio-based camera and UI values, and color saturation shifts. Timestamps are kept in
 * PlayerPrefs as local-time DateTime ticks. The time helpers work in pairs that share a key: one
 * writes now or a future deadline, the other reads it back as remaining or elapsed time. KeyHelper
 * keeps a count capped at 3.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class Helpers
{
	public Helpers(){
	
	}
}

public static class KMHelper
{
     
    /// <summary>
    /// 1234567 becomes "1.23m", 1500 becomes "1.5k" and 999 stays "999". The "0.##" format drops
    /// trailing zeros, and negative values are never abbreviated.
    /// </summary>
    public  static  string KM(this   int   target)
    {
		if (target > 999999) {
			return string.Format ("{0}m", ((float)target / (float)1000000).ToString ("0.##"));
		}
		if (target > 999) {
			return string.Format ("{0}k", ((float)target / (float)1000).ToString ("0.##"));
		}
		return target.ToString ();
    }
}


public class ZJHelper : Helpers
{
    //随机排序
    public static List<T> RandomSort <T>(List<T> list)
    {
        // Each item is inserted at a random index from 0 to the current count, which yields a
        // shuffled new list. The input list is left unchanged.
        System.Random random = new System.Random();
        List<T> newList = new List<T>();
        foreach (T item in list)
            newList.Insert(random.Next(newList.Count + 1), item);
        return newList;
    }

	public static Vector3 GetVector3(string s)
	{
		// Accepts text in the form "(1.0, 2.0, 3.0)"; float.Parse tolerates the space after each
		// comma.
		s=s.Replace ("(", "");
		s=s.Replace (")", "");
		string[] pos = s.Split (',');
		return new Vector3 (float.Parse (pos [0]), float.Parse (pos [1]), float.Parse (pos [2]));
	}

	public static Color ConvertColor( string colorString )
	{
		Color new_color;
		ColorUtility.TryParseHtmlString(colorString, out new_color);
		return new_color;
	}

	/// <summary>
	/// Shrinks uniformly by the larger growth ratio when that ratio exceeds 1, and otherwise
	/// returns one. For example, old (100,100) to new (200,150) gives 0.5. oldSize components must
	/// be nonzero.
	/// </summary>
	public static Vector3 RefreshScale( Vector2 oldSize, Vector2 newSize )
	{
		Vector3 scale = Vector3.one;
		float x = newSize.x / oldSize.x;
		float y = newSize.y / oldSize.y;
		if (x > 1 && x >= y) {
			scale = new Vector3(1/x, 1/x, 1/x);
		}else if (y > 1 && y >= x) {
			scale = new Vector3(1/y, 1/y, 1/y);
		}
		return scale;
	}

    public static string GetTimeStr(int seconds)
    {
        // 3725 splits into 1, 2 and 5, giving "01:02:05". Hours above 99 print with more than two
        // digits.
        int hour = seconds / 3600;
        seconds -= hour * 3600;
        int minnute = seconds / 60;
        seconds -= minnute * 60;
        int second = (seconds % 60);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minnute, second);
    }

	public static float GetCameraFieldOfView(){
		float ScreenRatio = (float)Screen.width / (float)Screen.height;
		// The width/height ratio is clamped to [0.4618, 0.75]. The field of view rises linearly
		// from 50 at 0.75 to 60 at 0.4618, so 9:16 (0.5625) gives about 56.5.
		if (ScreenRatio > MaxScreenRatio) {
			ScreenRatio = MaxScreenRatio;
		} else if (ScreenRatio < MinScreenRatio) {
			ScreenRatio = MinScreenRatio;
		}
		return 50f + ((MaxScreenRatio - ScreenRatio) * 10.0f / (MaxScreenRatio - MinScreenRatio));
	}

	public static float GetUGUITopOffsetY(){
		float ScreenRatio = (float)Screen.width / (float)Screen.height;
		if (ScreenRatio > MaxScreenRatio) {
			ScreenRatio = MaxScreenRatio;
		} else if (ScreenRatio < MinScreenRatio) {
			ScreenRatio = MinScreenRatio;
		}
		// Uses the same clamp; the offset runs from 0 at 0.75 to -50 at 0.4618, about -32.5 for
		// 9:16.
		return ((MaxScreenRatio - ScreenRatio) * -50f / (MaxScreenRatio - MinScreenRatio));
	}


	/*
	 * 获取颜色增量过的颜色值
	 * 注：此方法采用HSL颜色表实现
	 * @param color 待增量的颜色值
	 * @param increments 增量值[-1,1]之间的浮点数，负的表示减色，正的表示加色
	 * @return 增量后的新颜色值
	*/
	public static Color GetIncrementColor(float increment, Color color)
	{
		// Works on 0–255 channels. l is max minus min, v/2 is HSL lightness and s is HSL
		// saturation. A gray color, where max equals min, is returned unchanged.
		float r = color.r * 255;
		float g = color.g * 255;
		float b = color.b * 255;
		float cmax = System.Math.Max(r, System.Math.Max(g, b));
		float cmin = System.Math.Min(r, System.Math.Min(g, b));
		float l = (cmax - cmin) / 255;
		if (l == 0.0f) {
			return color;
		}
		float v = (cmax + cmin) / 255;
		float vul2 = v / 2;
		float s = (vul2 < 0.5f) ? (l / v) : (l / (2 - v));

		float increStep = 0.0f;
		float newR = 0.0f;
		float newG = 0.0f;
		float newB = 0.0f;

		float beishu = 0.0f;
		// Each channel is pushed away from the lightness level by a factor of 1/increStep−1, where
		// increStep becomes s once increment plus s reaches 1. The results are not clamped.
		if( increment >= 0 ){
			if (increment + s >= 1) {
				increStep = s;
			} else {
				increStep = 1.0f - increment;
			}
			
			beishu = 1.0f/increStep - 1.0f;
			newR = r + (r - (vul2 * 255)) * beishu;
			newG = g + (g - (vul2 * 255)) * beishu;
			newB = b + (b - (vul2 * 255)) * beishu;

		} else { //传的参数小于0
			// Channels are pulled toward the lightness level. Red (255,0,0) with −0.5 gives about
			// (191, 64, 64), and −1 gives gray.
			increStep = increment;
			newR = ((vul2 * 255) + ((r - (vul2 * 255)) * (1+increStep)));
			newG = ((vul2 * 255) + ((g - (vul2 * 255)) * (1+increStep)));
			newB = ((vul2 * 255) + ((b - (vul2 * 255)) * (1+increStep)));
		}
		return new Color (newR / 255, newG / 255, newB / 255);
	}

	public static Color GetColorByString(string str)
	{
		string[] rgb = str.Split ('_');
		float newR = float.Parse (rgb [0]);
		float newG = float.Parse (rgb [1]);
		float newB = float.Parse (rgb [2]);
		return new Color (newR / 255, newG / 255, newB / 255);
	}
	public static Vector3 GetVector3ByString(string str)
	{
		string[] xyz = str.Split ('_');
		float newX = float.Parse (xyz [0]);
		float newY = float.Parse (xyz [1]);
		float newZ = float.Parse (xyz [2]);
		return new Vector3 (newX , newY , newZ);
	}

	private static string spinKey = "NextSpinTime";
	private static float MaxScreenRatio = 0.75f;
	private static float MinScreenRatio = 0.4618f;

	public static void SetNextSpinTime()
	{
		// Stores a deadline 18 hours ahead. GetSpinTime returns the time remaining, or zero when
		// the key is unset or the deadline has passed.
		DateTime now = DateTime.Now;
		DateTime next = now.AddSeconds(18 * 3600);
		PlayerPrefs.SetString(spinKey, next.Ticks.ToString());
	}

	public static TimeSpan GetSpinTime()
	{
		TimeSpan ts = TimeSpan.Zero;
		string str =PlayerPrefs.GetString(spinKey, "");
		if (str.Equals (""))
			return ts;
		DateTime now = DateTime.Now;
		DateTime predate = new DateTime (long.Parse (str));
		ts = predate - now;
		if (ts <= TimeSpan.Zero) {
			ts = TimeSpan.Zero;
		}
		return ts;
	}

	public static void SetNowTime(string str)
	{
		DateTime now = DateTime.Now;
		PlayerPrefs.SetString(str, now.Ticks.ToString());
	}

	/// <summary>
	/// Returns true when the key is unset or at least timeOffset seconds have passed since
	/// SetNowTime wrote it.
	/// </summary>
	public static bool GetTimeIsOut(string str,float timeOffset)
	{
		string timeStr =PlayerPrefs.GetString(str, "");
		if (timeStr == "")
			return true;
		
		DateTime predate = new DateTime (long.Parse (timeStr));
		TimeSpan ts;
		DateTime now = DateTime.Now;
		ts = now - predate;
		if (ts.TotalSeconds >= timeOffset) {
			return true;
		}
		return false;
	}

	public static void SetOneTime(string str,float timeOffset)
	{
		DateTime now = DateTime.Now;
		DateTime next = now.AddSeconds(timeOffset);
		PlayerPrefs.SetString(str, next.Ticks.ToString());
	}

	/// <summary>
	/// Returns now minus the stored time in whole seconds. This is negative while a deadline
	/// written by SetOneTime is still ahead.
	/// </summary>
	public static int GetOneTimeInt(string str)
	{
		TimeSpan ts = TimeSpan.Zero;
		string timeStr =PlayerPrefs.GetString(str, "");
		if (timeStr.Equals(""))
			return 0;
		
		DateTime predate = new DateTime (long.Parse (timeStr));

		DateTime now = DateTime.Now;
		ts = now - predate;
		return (int)ts.TotalSeconds;
	}

	public static bool GetOneTime(string str)
	{
		TimeSpan ts = TimeSpan.Zero;
		string timeStr =PlayerPrefs.GetString(str, "");
		if (timeStr.Equals(""))
			return true;
		
		DateTime predate = new DateTime (long.Parse (timeStr));

		DateTime now = DateTime.Now;
		ts = predate - now;
		if (ts <= TimeSpan.Zero) {
			return true;
		}
		return false;
	}

	public static void SetWatchAdsBeginTime()
	{
		DateTime now = DateTime.Now;
		PlayerPrefs.SetString("WatchAdsTimeBegin", now.Ticks.ToString());
	}
	/// <summary>
	/// Returns seconds since SetWatchAdsBeginTime, or 0 when the key is unset or the stored time is
	/// not in the past.
	/// </summary>
	public static int GetWatchAdsEndTime()
	{
		TimeSpan ts = TimeSpan.Zero;
		string timeStr =PlayerPrefs.GetString("WatchAdsTimeBegin", "");
		if (timeStr.Equals(""))
			return 0;

		DateTime predate = new DateTime (long.Parse (timeStr));
		DateTime now = DateTime.Now;
		ts = now - predate;
		if (ts <= TimeSpan.Zero) {
			return 0;
		}
		return (int)ts.TotalSeconds;
	}
}



static public class KeyHelper
{

	static public int GetCount()
	{
		return PlayerPrefs.GetInt ("BoxKeyCount", 0);
	}

	static public void SetCount( int count )
	{
		// Caps the stored count at 3 and saves immediately, so AddCount at 3 leaves it at 3.
		// Negative counts are stored as given.
		PlayerPrefs.SetInt ("BoxKeyCount", count>3 ? 3 : count);
		PlayerPrefs.Save ();
	}

	static public void AddCount()
	{
		SetCount (GetCount () + 1);
	}
}
