/*
 * Caches character rows from a text table and links each row to its bullet rows. Parsing is lazy:
 * the first lookup after SetSerializeCsv splits the text and converts the numeric fields. It
 * resolves field 13, a comma list of bullet keys, through BulletTemplate.Tem, which may itself
 * parse the bullet table first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class CharacterTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// 序号
	/// </summary>
	public int Index;
	/// <summary>
	/// 昵称
	/// </summary>
	public string Nickname;
	/// <summary>
	/// 简介
	/// </summary>
	public string Intros;
	/// <summary>
	/// Icon
	/// </summary>
	public string Icon;
	/// <summary>
	/// 类别
	/// </summary>
	public int Type;
	/// <summary>
	/// 稀有度
	/// </summary>
	public int Rare;
	/// <summary>
	/// 碎片
	/// </summary>
	public string Fragment;
	/// <summary>
	/// 解锁条件
	/// </summary>
	public string Ability;
	/// <summary>
	/// 几次抽卡
	/// </summary>
	public string RecoverCost;
	/// <summary>
	/// Prefabs名
	/// </summary>
	public string PrefabsName;
	/// <summary>
	/// 镖头名
	/// </summary>
	public string TrunkName;
	/// <summary>
	/// 打破物体
	/// </summary>
	public string Broken;
	/// <summary>
	/// Bullet
	/// </summary>
	public BulletTemplate Bullet;
	/// <summary>
	/// Filled during parsing in the order the row lists the bullets; Bullet points at its first
	/// entry.
	/// </summary>
	public List<BulletTemplate> BulletList = new List<BulletTemplate>();
	/// <summary>
	/// 跳跃特效
	/// </summary>
	public string JumpEffect;
	/// <summary>
	/// 获得物体效果
	/// </summary>
	public string GotItemEffect;

	protected static Dictionary<string, CharacterTemplate> msData = new Dictionary<string, CharacterTemplate>();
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
			CharacterTemplate item = new CharacterTemplate();
			item.key = ss2[0];
			// int.TryParse leaves Index, Type and Rare at 0 when the text is not a whole number.
			int.TryParse(ss2[1], out item.Index);
			item.Nickname = ss2[2].ToString();
			item.Intros = ss2[3].ToString();
			item.Icon = ss2[4].ToString();
			int.TryParse(ss2[5], out item.Type);
			int.TryParse(ss2[6], out item.Rare);
			item.Fragment = ss2[7].ToString();
			item.Ability = ss2[8].ToString();
			item.RecoverCost = ss2[9].ToString();
			item.PrefabsName = ss2[10].ToString();
			item.TrunkName = ss2[11].ToString();
			item.Broken = ss2[12].ToString();
			List<string> _bulletList = new List<string>();
			// Empty pieces are dropped, so "b1,,b2" gives two bullets and an empty field gives
			// none. An unknown key still adds the null that BulletTemplate.Tem returns.
			_bulletList.AddRange(ss2[13].Split(','));
			for (int j = 0; j < _bulletList.Count; j++)
			{
				if (_bulletList[j] != "")
					item.BulletList.Add(BulletTemplate.Tem(_bulletList[j]));
			}
			// With no bullets listed, Bullet stays null.
			if (item.BulletList.Count > 0)
				item.Bullet = item.BulletList[0];
			item.JumpEffect = ss2[14].ToString();
			item.GotItemEffect = ss2[15].ToString();
			// Each row needs at least sixteen fields, and a repeated key makes Add throw.
			msData.Add(item.key, item);
		}
	}

	public static List<CharacterTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<CharacterTemplate> list = new List<CharacterTemplate>();
		foreach (KeyValuePair<string, CharacterTemplate> pair in msData)
		{
			// The appended ":" makes matching stop at whole segments: the prefix "3:" matches "3"
			// and "3:1" but not "31".
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, CharacterTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static CharacterTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		CharacterTemplate result;
		// Throws when called without keys; a missing key gives null.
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
