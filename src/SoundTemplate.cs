/*
 * Caches sound rows from a text table: a clip path, a delay, a volume and a loop flag per key,
 * parsed lazily on the first lookup after SetSerializeCsv.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SoundTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// 音乐路径
	/// </summary>
	public string ClipPath;
	/// <summary>
	/// 延迟事件
	/// </summary>
	public float Delay;
	/// <summary>
	/// 音乐音量
	/// </summary>
	public float volume;
	/// <summary>
	/// 是否循环播放
	/// </summary>
	public bool IsLoop;

	protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();
	protected static string sCSV = "";
	protected static bool sInitialized = false;
	
	public static void SetSerializeCsv(string csv)
    {
		sCSV = csv;
		sInitialized = false;
    }

	protected static void Serialize()
	{
		if (sInitialized)
		{
			return;
		}

		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			SoundTemplate item = new SoundTemplate();
			item.key = ss2[0];
			item.ClipPath = ss2[1].ToString();
			// Both floats use current-culture parsing and fall back to 0 on failure, so an
			// unparsable volume reads as 0.
			float.TryParse(ss2[2], out item.Delay);
			float.TryParse(ss2[3], out item.volume);
			// bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace.
			// "1", "yes" or an empty field leave IsLoop false.
			bool.TryParse(ss2[4], out item.IsLoop);
			// Each row needs five fields, and a duplicate key throws.
			msData.Add(item.key, item);
		}
	}

	public static List<SoundTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		// With no keys the prefix is empty and every row matches.
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<SoundTemplate> list = new List<SoundTemplate>();
		foreach (KeyValuePair<string, SoundTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, SoundTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static SoundTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		SoundTemplate result;
		// Only the first key is required; any extra keys are appended after ":" before the exact
		// lookup.
		string key = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				key = key + ":" + keys[i].ToString();
			}
		}
		return msData.TryGetValue(key.ToString(), out result) ? result : null;
	}

}
