/*
 * Caches the box rows of a text table. Each row holds a key plus three raw strings for drop types,
 * counts and chances, which stay unparsed here. Parsing is lazy and runs on the first lookup after
 * SetSerializeCsv.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BoxTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// 掉落种类
	/// </summary>
	public string Types;
	/// <summary>
	/// 掉落数量
	/// </summary>
	public string Counts;
	/// <summary>
	/// 掉落几率
	/// </summary>
	public string Importance;

	protected static Dictionary<string, BoxTemplate> msData = new Dictionary<string, BoxTemplate>();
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
		// Clearing keeps the same dictionary instance, so a dictionary returned earlier by Dic
		// shows the new rows after a reparse.
		msData.Clear();
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			BoxTemplate item = new BoxTemplate();
			item.key = ss2[0];
			item.Types = ss2[1].ToString();
			item.Counts = ss2[2].ToString();
			item.Importance = ss2[3].ToString();
			// Add throws on a repeated key, and a row with fewer than four fields throws when it
			// is indexed.
			msData.Add(item.key, item);
		}
	}

	public static List<BoxTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			// Builds "a:b:". A key matches when the key plus ":" starts with it, so Lis(1) returns
			// "1" and "1:2" but not "10", and Lis() returns every row.
			prefix += v.ToString() + ":";
		}
		List<BoxTemplate> list = new List<BoxTemplate>();
		foreach (KeyValuePair<string, BoxTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, BoxTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static BoxTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		BoxTemplate result;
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
