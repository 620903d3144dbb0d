/*
 * Keeps the balloon rows of a text table in a static dictionary, parsed lazily from the text
 * ConfigManager hands to SetSerializeCsv. Every lookup calls Serialize first, which parses only
 * when the cache is stale. Rows are split on "%-%\n" and fields on "%^%", and each row gives a
 * key, an explosion effect and an explosion sound.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BalloonTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	public string ExplodeEffect;
	public string ExplodeSound;

	protected static Dictionary<string, BalloonTemplate> msData = new Dictionary<string, BalloonTemplate>();
	protected static string sCSV = "";
	protected static bool sInitialized = false;
	
	public static void SetSerializeCsv(string csv)
    {
		sCSV = csv;
		// Only marks the cache stale; the next lookup reparses this text.
		sInitialized = false;
    }

	protected static void Serialize()
	{
		if (sInitialized)
		{
			return;
		}

		// The flag is set before ConfigManager.Initialize runs. If that call has not run yet, it
		// calls SetSerializeCsv and clears this flag again, so the next lookup parses once more.
		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			BalloonTemplate item = new BalloonTemplate();
			item.key = ss2[0];
			item.ExplodeEffect = ss2[1].ToString();
			item.ExplodeSound = ss2[2].ToString();
			msData.Add(item.key, item);
		}
	}

	public static List<BalloonTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<BalloonTemplate> list = new List<BalloonTemplate>();
		foreach (KeyValuePair<string, BalloonTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, BalloonTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static BalloonTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		BalloonTemplate result;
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
