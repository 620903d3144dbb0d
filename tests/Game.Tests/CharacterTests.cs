/*
 * CharacterManager's rules for fragments, unlocking, ability, levels and the red dot are checked
 * straight through the Characters shortcut, with each character's index matching its template
 * number (C0003 is 3). The cell tests boot, build the cell prefab's nodes, let
 * ScrollRectSwapperGrid make one CharacterItem per CItem, and then call the cells or their
 * ScrollRectDrag directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The character screen's scene is not written here: these drive the rules it rests on through CharacterManager,
// and its cells (CharacterItem in the ScrollView's grid) with the nodes of the cell prefab built by the test.
public class CharacterTests : GameTest
{
    private static CharacterManager Characters => CharacterManager.Instance;

    // The ScrollView as CharacterScene.Awake fills it, one cell per CItem, cells made by CharacterItem.Create.
    private static CharacterItem[] Cells()
    {
        Boot();
        Run(0.1f); // the scenes that the boot loads come first
        var prefab = (GameObject)Resources.Load("UI/Prefabs/CharacterScene/CharacterItem");
        prefab.AddComponent<ScrollRectDrag>();
        // Every node gets both an Image and a Text, so a lookup of either kind under any of these
        // names finds a component.
        foreach (string name in ("BG Icon ULFragmentIcon ULFragmentIconTop ULFragmentLabel OLFragmentIcon OLFragmentIconTop OLFragmentIconBase " +
                                 "OLFragmentLabel OLAbilityPro UnlockLayer UnlockIcon LockIcon OwnLayer LevelLayer LevelLabel UseIcon TiredIcon " +
                                 "UpgradeIcon DefaultLabel SelectedCover").Split(' '))
        {
            var node = new GameObject(name);
            node.AddComponent<Image>();
            node.AddComponent<Text>();
            node.transform.SetParent(prefab.transform, false);
        }

        var view = new GameObject("ScrollView");
        var content = new GameObject("Content").AddComponent<RectTransform>();
        content.SetParent(view.transform, false);
        view.AddComponent<ScrollRect>().content = content;
        var grid = view.AddComponent<ScrollRectSwapperGrid>();
        foreach (CItem item in ItemManager.Instance.cItems)
        {
            grid.Add(item, true);
        }
        // The factory is set before ExcuteUpdate, which is when the grid makes cells for the items
        // added above.
        grid.onCreateCellItem += () => CharacterItem.Create().gameObject;
        grid.ExcuteUpdate();
        return content.GetComponentsInChildren<CharacterItem>();
    }

    [Fact]
    public void GridHandsEachCellItsCItem()
    {
        CharacterItem[] cells = Cells();

        // Six CItems give six cells in list order; the first is the default character and in use,
        // and the second is still locked.
        Assert.Equal(6, cells.Length);
        for (int i = 0; i < cells.Length; i++)
        {
            CItem item = ItemManager.Instance.cItems[i];
            Assert.Equal(item.mIndex, cells[i].GetCharacterIndex());
            Assert.Same(item.mTemplate, cells[i].mTemplate);
        }
        Assert.True(cells[0].mIsDefaultCharacter && cells[0].mIsUse);
        Assert.False(cells[1].mIsUnlock);
    }

    [Fact]
    public void ATapOnACellSelectsItButADragDoesNot()
    {
        CharacterItem cell = Cells()[2];
        CharacterItem tapped = null;
        cell.ClickItemCallback = item => tapped = item;
        var drag = cell.GetComponent<ScrollRectDrag>();
        var pointer = new PointerEventData(null);

        // A drag between down and up cancels the tap, while a plain down and up reports this cell
        // through ClickItemCallback.
        drag.OnPointerDown(pointer);
        drag.OnBeginDrag(pointer);
        drag.OnDrag(pointer);
        drag.OnEndDrag(pointer);
        drag.OnPointerUp(pointer);
        Assert.Null(tapped);

        drag.OnPointerDown(pointer);
        drag.OnPointerUp(pointer);
        Assert.Same(cell, tapped);
    }

    [Fact]
    public void UnlockingSpendsTheFragmentsAndFillsTheAbility()
    {
        // 25 fragments on character 2 are enough to unlock it: the unlock spends 20 and leaves 5,
        // fills the ability to 30, sets the next need to 40 and clears the red dot.
        Characters.AddFragment(2, 25);
        Assert.True(Characters.GetCanShowReddot());
        CharacterItem cell = Cells()[1];

        cell.Unlock();

        Assert.True(Characters.GetUnlocked(2));
        Assert.Equal(5, Characters.GetFragment(2));
        Assert.Equal(30, Characters.GetAbilityCurrent(2));
        Assert.Equal(40, cell.mNeedFragment);
        Assert.False(Characters.GetCanShowReddot());
    }

    [Fact]
    public void AnUpgradeIconJumpsInOneLoopHoweverOftenTheCellIsRefreshed()
    {
        // Enough fragments are added that UpgradeStar, 1 s after the unlock, can refresh the cell.
        Characters.AddFragment(2, 500);
        CharacterItem cell = Cells()[1];
        Transform icon = cell.transform.Find("UpgradeIcon");
        Vector3 rest = icon.localPosition;

        cell.Unlock();
        Run(1f);
        cell.UpgradeStar();
        // the loop started by the unlock jumps from 2 s to 2.5 s, then rests for 2 s
        Run(2.25f);
        // At 3.25 s the first loop's jump is over and its next one comes at 4.5 s, so the icon is
        // at rest; a second loop started at 1 s would be mid-jump between 3 and 3.5 s.
        Assert.True(Vector3.Distance(rest, icon.localPosition) < 1e-4f, icon.localPosition.ToString());
    }

    [Fact]
    public void FragmentsRaiseTheRedDotOnceWhenTheyReachTheNeed()
    {
        // Character 1 has no fragment count and reports -1; character 4 needs 30, so 29 fragments
        // raise nothing and the 30th does.
        Assert.Equal(-1, Characters.GetFragment(1));
        Characters.AddFragment(4, 29);
        Assert.False(Characters.GetCanShowReddot());

        Characters.AddFragment(4, 1);
        // Going past the need, to 40, keeps counting the fragments.
        Characters.AddFragment(4, 10);
        Assert.Equal(40, Characters.GetFragment(4));
        Assert.True(Characters.GetCanShowReddot());

        Characters.SubRedDotCount();
        // Two decrements clear the dot, and character 5 reaching 30 raises it again.
        Characters.SubRedDotCount();
        Assert.False(Characters.GetCanShowReddot());
        Characters.AddFragment(5, 30);
        Assert.True(Characters.GetCanShowReddot());
    }

    [Fact]
    public void EachAttackSpendsAbilityUntilItRunsOutAndRecoveringReportsFull()
    {
        Characters.SetUnlocked(CharacterTemplate.Tem("C0003"));
        // From a full 30, each SubAbility takes 1 and returns false until the 30th call empties it
        // and returns true.
        for (int i = 1; i < 30; i++)
        {
            Assert.False(Characters.SubAbility(3, 30));
        }
        Assert.True(Characters.SubAbility(3, 30));
        Assert.Equal(0, Characters.GetAbilityCurrent(3));

        // AddAbility returns true only when the sum reaches the given total: 0 + 29 falls short of
        // 30, and one more reaches it.
        Assert.False(Characters.AddAbility(3, 29, 30));
        Assert.True(Characters.AddAbility(3, 1, 30));
    }

    [Fact]
    public void LevelsStopAtFiveAndEachRefillsTheAbilityToItsTotal()
    {
        Characters.SetAbilityCurrent(6, 3);
        // Starting from 3, each AddLevel refills the ability to the new level's total, 5 more per
        // level from 30 (level 2 is 35, level 5 is 50); the fifth call stays at level 5 and 50.
        int[] totals = { 35, 40, 45, 50, 50 };
        foreach (int total in totals)
        {
            Characters.AddLevel(6);
            Assert.Equal(total, Characters.GetAbilityCurrent(6));
        }
        Assert.Equal(5, Characters.GetLevel(6));
    }

    [Fact]
    public void FragmentsNeededAndRecoverCostFollowTheLevel()
    {
        CharacterTemplate t = CharacterTemplate.Tem("C0006");
        // C0006 needs 40 with false and 80 with true at level 1, then 200 at level 4 and 1000 at
        // level 5; recovering costs 10 at level 1 and 18 at level 5. C0001, the default character,
        // gives -1 for both.
        Assert.Equal(40, Characters.GetNeedFragment(t, 1, false));
        Assert.Equal(80, Characters.GetNeedFragment(t, 1, true));
        Assert.Equal(200, Characters.GetNeedFragment(t, 4, true));
        Assert.Equal(1000, Characters.GetNeedFragment(t, 5, true));
        Assert.Equal(10, Characters.GetRecoverCost(t, 1));
        Assert.Equal(18, Characters.GetRecoverCost(t, 5));

        CharacterTemplate first = CharacterTemplate.Tem("C0001");
        Assert.Equal(-1, Characters.GetNeedFragment(first, 1, true));
        Assert.Equal(-1, Characters.GetRecoverCost(first, 1));
    }
}
