/*
 * Builds a level from its JSON: jump boards, then action boards, balloons and items. Each entity
 * comes from its prefab, and its fields are set by reflection from keys that match field names.
 * Read turns board references into objects through mJumpBoards and mActionBoards, so a list must
 * be filled before any entity that points into it. Jump boards are chained in file order. Knife
 * items register through AddKnifeItem, and ReplaceCharacter later reskins them all with the new
 * character's bullet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Builds a level from its file (Resources, LevelTemplate.JsonName) under LevelNode,
/// and keeps the knife items showing the current character's bullet.
/// </summary>
public class GameWorldMap : MonoBehaviour
{
	public GameObject LevelNode { get; private set; }

	private CharacterTemplate mCharacterTemplate;
	private List<JumpBoard> mJumpBoards;
	private List<ActionBoard> mActionBoards;
	private List<WorldItem> mKnifeItems = new List<WorldItem>();

	public void Serialize(LevelTemplate level, CharacterTemplate character)
	{
		mCharacterTemplate = character;
		// A new LevelNode is created on each call, and every spawned entity is parented under it.
		LevelNode = YHUtils.CreateGameObject("LevelNode", transform);

		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>(level.JsonName).text);
		mJumpBoards = SpawnAll<JumpBoard>(data["jumpBoards"]);
		// Links each board to the one after it, e.g. three boards give 0→1 and 1→2. The last
		// board's NextBoard is not set here.
		for (int i = 1; i < mJumpBoards.Count; i++)
		{
			mJumpBoards[i - 1].NextBoard = mJumpBoards[i];
		}
		mActionBoards = SpawnAll<ActionBoard>(data["actionBoards"]);
		SpawnAll<Balloon>(data["balloons"]);
		SpawnAll<WorldItem>(data["items"]);
	}

	public void AddKnifeItem(WorldItem item)
	{
		mKnifeItems.Add(item);
		// Reskins the item at once, so mCharacterTemplate must already be set by Serialize or
		// ReplaceCharacter.
		item.RefreshTrunk(mCharacterTemplate.Bullet.ItemTrunk);
	}

	public void ReplaceCharacter(CharacterTemplate character)
	{
		mCharacterTemplate = character;
		foreach (WorldItem item in mKnifeItems)
		{
			// Destroyed items stay in the list. Unity's bool conversion skips them here.
			if (item)
				item.RefreshTrunk(character.Bullet.ItemTrunk);
		}
	}

	private List<T> SpawnAll<T>(JsonData entities) where T : Component
	{
		List<T> list = new List<T>();
		for (int i = 0; i < entities.Count; i++)
		{
			list.Add(Spawn<T>(entities[i]));
		}
		return list;
	}

	// An entity: its prefab, its position under LevelNode, and the fields of its class by name
	// (an action board's object also holds its ActionData's fields).
	private T Spawn<T>(JsonData entity) where T : Component
	{
		string prefab = (string)entity["prefab"];
		GameObject go = YHUtils.Instantiate(prefab, LevelNode.transform);
		// The object is named after the part of the prefab path after the last '/', e.g.
		// "Levels/Board" gives "Board". With no slash, LastIndexOf gives -1 and the whole path is
		// kept.
		go.name = prefab.Substring(prefab.LastIndexOf('/') + 1);
		go.transform.localPosition = (Vector3)Read(typeof(Vector3), entity["position"]);

		T component = Need<T>(go);
		Fill(component, entity);
		// An action board's object gets a second pass that fills its ActionData component from the
		// same keys.
		if (component is ActionBoard)
			Fill(Need<ActionData>(go), entity);
		return component;
	}

	private static T Need<T>(GameObject go) where T : Component
	{
		T component = go.GetComponent<T>();
		// Uses the component already on the prefab, or adds one if it is missing.
		return component ? component : go.AddComponent<T>();
	}

	private void Fill(Component target, JsonData entity)
	{
		foreach (string key in entity.Keys)
		{
			// Only keys that match a public field are applied, and the rest, such as "prefab" when
			// no field has that name, are ignored.
			var field = target.GetType().GetField(key);
			if (field != null)
				field.SetValue(target, Read(field.FieldType, entity[key]));
		}
	}

	// Boards are referenced by their index in the file's lists.
	private object Read(Type type, JsonData value)
	{
		if (type == typeof(bool))
			return (bool)value;
		if (type == typeof(float))
			return float.Parse(value.ToString());
		// Enums are stored by member name, not by number.
		if (type.IsEnum)
			return Enum.Parse(type, (string)value);
		// A vector is a three-element array. Each element goes through ToString before parsing, so
		// both ints and decimals are read.
		if (type == typeof(Vector3))
			return new Vector3(float.Parse(value[0].ToString()), float.Parse(value[1].ToString()), float.Parse(value[2].ToString()));
		// Board fields hold an index into the matching list, e.g. 2 gives the third jump board.
		if (type == typeof(JumpBoard))
			return mJumpBoards[(int)value];
		if (type == typeof(ActionBoard))
			return mActionBoards[(int)value];

		// Any other type is treated as a generic list. Its single type argument drives a recursive
		// Read of each element, e.g. [0, 2] for List<JumpBoard> gives boards 0 and 2.
		IList list = (IList)Activator.CreateInstance(type);
		for (int i = 0; i < value.Count; i++)
		{
			list.Add(Read(type.GetGenericArguments()[0], value[i]));
		}
		return list;
	}
}
