/*
 * Caches message rows, each a key plus a comma list of string-table keys that StringTemplate.Tem
 * resolves during parsing. Parsing is lazy, so the resolved texts come from whichever string table
 * ConfigManager loaded for the current language.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MessageTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// 文本
	/// </summary>
	public StringTemplate text;
	/// <summary>
	/// Holds the resolved entries in listed order; text is the first of them, or null when the list
	/// is empty.
	/// </summary>
	public List<StringTemplate> textList = new List<StringTemplate>();

	protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string, MessageTemplate>();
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
			MessageTemplate item = new MessageTemplate();
			item.key = ss2[0];
			List<string> _textList = new List<string>();
			// Empty pieces are skipped, so "m1,,m2" yields two entries and an empty field yields
			// none.
			_textList.AddRange(ss2[1].Split(','));
			for (int j = 0; j < _textList.Count; j++)
			{
				if (_textList[j] != "")
					item.textList.Add(StringTemplate.Tem(_textList[j]));
			}
			if (item.textList.Count > 0)
				item.text = item.textList[0];
			// A row without a second field throws before this Add, and a repeated key throws here.
			msData.Add(item.key, item);
		}
	}

	public static List<MessageTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		// Each key gets a trailing ":", so Lis("intro") returns "intro" and "intro:2" but not
		// "intro2".
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<MessageTemplate> list = new List<MessageTemplate>();
		foreach (KeyValuePair<string, MessageTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, MessageTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static MessageTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		MessageTemplate result;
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
