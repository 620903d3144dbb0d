/*
 * Caches bullet rows from a text table: an int type plus names of a prefab, icon and trail, and
 * the sounds and effects for firing, hitting and reflecting. Rows are parsed lazily on the first
 * lookup after SetSerializeCsv. CharacterTemplate reads this cache while it parses its own rows.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BulletTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// type
	/// </summary>
	public int Type;
	/// <summary>
	/// Prefabs名
	/// </summary>
	public string PrefabsName;
	/// <summary>
	/// Item 镖头
	/// </summary>
	public string ItemTrunk;
	/// <summary>
	/// Icon
	/// </summary>
	public string Icon;
	/// <summary>
	/// 飞行特效
	/// </summary>
	public string Trail;
	/// <summary>
	/// 发射音效
	/// </summary>
	public string fireSound;
	/// <summary>
	/// 命中音效
	/// </summary>
	public string hitSound;
	/// <summary>
	/// 命中效果
	/// </summary>
	public string hitEffect;
	/// <summary>
	/// 弹反音效
	/// </summary>
	public string reflectSound;
	/// <summary>
	/// 弹反效果
	/// </summary>
	public string reflectEffect;

	protected static Dictionary<string, BulletTemplate> msData = new Dictionary<string, BulletTemplate>();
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
		// An empty table string still gives one record. Any record with fewer than eleven fields
		// throws IndexOutOfRangeException on the indexing below, and because the flag is already
		// set, later lookups then skip parsing.
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			BulletTemplate item = new BulletTemplate();
			item.key = ss2[0];
			// A non-numeric type leaves Type at 0 rather than failing the row.
			int.TryParse(ss2[1], out item.Type);
			item.PrefabsName = ss2[2].ToString();
			item.ItemTrunk = ss2[3].ToString();
			item.Icon = ss2[4].ToString();
			item.Trail = ss2[5].ToString();
			item.fireSound = ss2[6].ToString();
			item.hitSound = ss2[7].ToString();
			item.hitEffect = ss2[8].ToString();
			item.reflectSound = ss2[9].ToString();
			item.reflectEffect = ss2[10].ToString();
			msData.Add(item.key, item);
		}
	}

	public static List<BulletTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<BulletTemplate> list = new List<BulletTemplate>();
		foreach (KeyValuePair<string, BulletTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, BulletTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static BulletTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		BulletTemplate result;
		// Keys are joined with ":", so Tem(2, "a") looks up "2:a". At least one key is needed, and
		// the call returns null when nothing matches.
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
