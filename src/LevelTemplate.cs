/*
 * Caches level rows from a text table: a key, a JSON file name, the KnifeCount value and a sky box
 * name. Rows are parsed lazily on the first lookup after SetSerializeCsv and kept until the text
 * is set again.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LevelTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// json文件名
	/// </summary>
	public string JsonName;
	/// <summary>
	/// 关卡需要的镖数量
	/// </summary>
	public int KnifeCount;
	/// <summary>
	/// 天空盒
	/// </summary>
	public string SkyBox;

	protected static Dictionary<string, LevelTemplate> msData = new Dictionary<string, LevelTemplate>();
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
		// Called inside parsing so that a lookup made before ConfigManager has run still has text
		// to parse. Its SetSerializeCsv call clears the flag set above, so that first parse is
		// repeated on the next lookup.
		ConfigManager.Initialize();
		msData.Clear();
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			LevelTemplate item = new LevelTemplate();
			item.key = ss2[0];
			item.JsonName = ss2[1].ToString();
			// A non-numeric count leaves KnifeCount at 0.
			int.TryParse(ss2[2], out item.KnifeCount);
			item.SkyBox = ss2[3].ToString();
			// Each row needs four fields, and a repeated key throws.
			msData.Add(item.key, item);
		}
	}

	public static List<LevelTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<LevelTemplate> list = new List<LevelTemplate>();
		foreach (KeyValuePair<string, LevelTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, LevelTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static LevelTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		LevelTemplate result;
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
