/*
 * Builds levels with GameWorldMap.Serialize from a level template and a character template, and
 * checks the result against the level JSON files found under Resources/Levels next to the test
 * binaries. Boards and balloons are matched to the file's arrays by the order in which
 * GetComponentsInChildren returns them. One test walks the jump-board chain of every level up to
 * MaxLevel, checking that a final board is reached and that each board on the way has a balloon.
 * The knife tests check that knife items show only the bullet child of the character in use, and
 * that switching the character updates items added earlier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class WorldMapTests : GameTest
{
    /// <summary>
    /// A new root object for each map, so that nothing from an earlier build is found.
    /// </summary>
    static GameWorldMap NewMap()
    {
        return new GameObject("MapRoot").AddComponent<GameWorldMap>();
    }

    /// <summary>
    /// In the file, a position is an array of three numbers.
    /// </summary>
    static Vector3 Position(JsonElement entity)
    {
        JsonElement p = entity.GetProperty("position");
        return new Vector3(p[0].GetSingle(), p[1].GetSingle(), p[2].GetSingle());
    }

    [Fact]
    public void Lv001BuildsWhatItsFileDescribes()
    {
        GameWorldMap map = NewMap();
        map.Serialize(LevelTemplate.Tem("Lv001"), CharacterTemplate.Tem("C0001"));
        // Loads the raw level file the map was built from, to compare against.
        JsonElement file = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Levels", "Lv001.json"))).RootElement;

        JumpBoard[] jumpBoards = map.LevelNode.GetComponentsInChildren<JumpBoard>();
        JsonElement fileJumpBoards = file.GetProperty("jumpBoards");
        Assert.Equal(fileJumpBoards.GetArrayLength(), jumpBoards.Length);
        for (int i = 0; i < jumpBoards.Length; i++)
        {
            JsonElement e = fileJumpBoards[i];
            Assert.Equal(e.GetProperty("mType").GetString(), jumpBoards[i].mType.ToString());
            Assert.Equal(Position(e), jumpBoards[i].transform.localPosition);
            if (e.TryGetProperty("JumpTime", out JsonElement jumpTime))
                Assert.Equal(jumpTime.GetSingle(), jumpBoards[i].JumpTime);
            // Each board's NextBoard is the board after it; the last board has none.
            Assert.Same(i + 1 < jumpBoards.Length ? jumpBoards[i + 1] : null, jumpBoards[i].NextBoard);
        }
        // The final board is the second to last, so exactly one board follows it.
        Assert.Equal(JumpBoard.JType.final, jumpBoards[jumpBoards.Length - 2].mType);

        ActionBoard[] actionBoards = map.LevelNode.GetComponentsInChildren<ActionBoard>();
        JsonElement fileActionBoards = file.GetProperty("actionBoards");
        Assert.Equal(fileActionBoards.GetArrayLength(), actionBoards.Length);
        for (int i = 0; i < actionBoards.Length; i++)
        {
            JsonElement e = fileActionBoards[i];
            // The object name is the last segment of the prefab path in the file.
            Assert.EndsWith("/" + actionBoards[i].name, e.GetProperty("prefab").GetString());
            Assert.Equal(e.GetProperty("mType").GetString(), actionBoards[i].mType.ToString());
            Assert.NotNull(actionBoards[i].GetComponent<ActionData>());
        }

        Balloon[] balloons = map.LevelNode.GetComponentsInChildren<Balloon>();
        JsonElement fileBalloons = file.GetProperty("balloons");
        Assert.Equal(fileBalloons.GetArrayLength(), balloons.Length);
        for (int i = 0; i < balloons.Length; i++)
        {
            JsonElement e = fileBalloons[i];
            Assert.Equal(e.GetProperty("mTag").GetString(), balloons[i].mTag.ToString());
            // In the file, a balloon refers to its boards by index into the actionBoards and
            // jumpBoards arrays.
            Assert.Same(actionBoards[e.GetProperty("mActionBoard").GetInt32()], balloons[i].mActionBoard);
            Assert.Same(jumpBoards[e.GetProperty("mJumpBoard").GetInt32()], balloons[i].mJumpBoard);
        }
    }

    [Fact]
    public void ActionDataTakesTheMotionOfTheFile()
    {
        GameWorldMap map = NewMap();
        map.Serialize(LevelTemplate.Tem("Lv004"), CharacterTemplate.Tem("C0001"));

        // Index 1 is the second ActionData in hierarchy order; in Lv004 it carries the multi-move
        // data.
        ActionData multiMove = map.LevelNode.GetComponentsInChildren<ActionData>()[1];
        Assert.True(multiMove.mMultiMove);
        Assert.Equal(ActionData.ActionType.Yoyo, multiMove.mMultiMoveLoopType);
        Assert.Equal(new Vector3(40, 9, 0), multiMove.mMultiMoveEndPositions[2]);
        Assert.Equal(new[] { 0.3f, 0.3f, 0.3f }, multiMove.mMultiMoveDelays);
        Assert.Equal(DG.Tweening.Ease.OutSine, multiMove.mMultiMoveEases[2]);
    }

    [Fact]
    public void EveryLevelCanBeWon()
    {
        // The level count comes from the MaxLevel global template.
        for (int n = 1; n <= (int)GlobalTemplate.Tem("MaxLevel").value; n++)
        {
            // Setting CurrentLevel makes GetCurrentLevelTemplate return level n.
            GameManager.getInstance().CurrentLevel = n;
            GameWorldMap map = NewMap();
            map.Serialize(GameManager.getInstance().GetCurrentLevelTemplate(), CharacterTemplate.Tem("C0001"));
            Balloon[] balloons = map.LevelNode.GetComponentsInChildren<Balloon>();
            // Each balloon needs an action board; the Unity object converts to false when it is
            // missing or destroyed.
            Assert.All(balloons, b => Assert.True(b.mActionBoard));

            bool reachesFinal = false;
            // The loop follows NextBoard from the first board and stops at the board with no
            // successor, so that last board is not checked for a balloon.
            for (JumpBoard board = map.LevelNode.GetComponentsInChildren<JumpBoard>()[0]; board.NextBoard; board = board.NextBoard)
            {
                // Each board on the way must be the jump board of some balloon with the balloon
                // tag.
                Assert.Contains(balloons, b => b.mJumpBoard == board && b.mTag == Balloon.bTag.balloon);
                reachesFinal |= board.mType == JumpBoard.JType.final;
            }
            // The message names the level that failed.
            Assert.True(reachesFinal, "level " + n);
        }
    }

    // A knife item as its prefab holds it: one child per bullet's item trunk.
    static WorldItem KnifeItem()
    {
        // One child per bullet: Knife01 and Knife02.
        GameObject go = new GameObject("KnifeItem");
        new GameObject("Knife01").transform.parent = go.transform;
        new GameObject("Knife02").transform.parent = go.transform;
        return go.AddComponent<WorldItem>();
    }

    /// <summary>
    /// Lists the names of the active children, in hierarchy order.
    /// </summary>
    static List<string> Shown(WorldItem item)
    {
        List<string> names = new List<string>();
        foreach (Transform child in item.transform)
        {
            if (child.gameObject.activeSelf)
                names.Add(child.name);
        }
        return names;
    }

    [Fact]
    public void KnifeItemsShowTheCurrentCharactersBullet()
    {
        // The map is placed under the EditorScene object, and the character is set to 3 before the
        // EditorScene component is added.
        GameObject scene = new GameObject("EditorScene");
        GameWorldMap map = NewMap();
        map.transform.parent = scene.transform;
        // With character 3 in use, the item shows only Knife02.
        CharacterManager.Instance.SetUsed(3);
        scene.AddComponent<EditorScene>();

        WorldItem before = KnifeItem();
        GameManager.getInstance().AddKnifeItem2WorldMap(before);
        Assert.Equal(new[] { "Knife02" }, Shown(before));

        // Replacing the character with C0001 switches the item added earlier as well as new items
        // to Knife01.
        map.ReplaceCharacter(CharacterTemplate.Tem("C0001"));
        WorldItem after = KnifeItem();
        GameManager.getInstance().AddKnifeItem2WorldMap(after);
        Assert.Equal(new[] { "Knife01" }, Shown(before));
        Assert.Equal(new[] { "Knife01" }, Shown(after));
    }
}
