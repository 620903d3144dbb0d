/*
 * Drives the detail panel for the selected character (mSelectItem): name and rarity, the
 * star-upgrade fragment bar, the ability bar with its recover button, the equip button, five intro
 * slots and a camera preview toggle. UpdateInfos is the central refresh and fans out to the
 * Refresh* methods; it runs again after every unlock or star upgrade. Recovering ability shares
 * mTotalCash, mRecoverCost, mRecoverBtnState and the touch flags: touch-begin takes a snapshot of
 * cash and cost, AddAbility lowers only the local mTotalCash, and touch-end charges GameManager
 * the whole difference in one call. Both equip-button animations use the DOTween id
 * "EquipBtnAction", so StopEquipBtnAction can kill whichever one is running before another starts.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterScene : SceneBase
{
    /// <summary>
    /// The three looks of the recover button, chosen by RefreshRecoverBtn; OnRecoverBtnClicked
    /// branches on it, and touch-begin starts a hold only in normal.
    /// </summary>
    private enum RecoverBtnState
    {
        normal,
        full,
        noCash
    }

    private List<CharacterItem> mItems = new List<CharacterItem>();

    /// <summary>
    /// Slides the intro layer left and the ability and fragment nodes up, and tweens the scroll
    /// layer's offsetMax to zero over 0.3 s. mIsStrengthLayerAction stays true until OnComplete,
    /// and turning off raycastTarget stops the recover and up-star buttons from taking touches
    /// while they move away.
    /// </summary>
    private void HideStrengthenLayer()
    {
        mIsStrengthLayerAction = true;
        ccRecoverBtn_Image.raycastTarget = false;
        ccUPStarBtn_Image.raycastTarget = false;
        ccIntrosLayer_RectTransform.DOAnchorPosX(-150.0f, 0.3f).SetEase(Ease.InOutBack);
        ccAbilityNodeTransform.DOLocalMoveY(120.0f, 0.3f).SetEase(Ease.InOutBack);
        ccFragmentNodeTransform.DOLocalMoveY(120.0f, 0.3f).SetEase(Ease.InOutBack);
        // RectTransform.offsetMax has no DO shortcut, so a generic getter/setter tween is used;
        // its id is the RectTransform itself, so it can be killed by that object.
        DOTween.To(() => { return ccScrollLayer_RectTransform.offsetMax; },
                (Vector2 a) => { ccScrollLayer_RectTransform.offsetMax = a; },
                Vector2.zero, 0.3f)
            .SetEase(Ease.InOutBack)
            .SetId(ccScrollLayer_RectTransform)
            .OnComplete(() => { mIsStrengthLayerAction = false; });
    }

    private void UpdateInfos()
    {
        ccCharacterName_Text.text = StringTemplate.Tem(mCharacterTemplate.Nickname).text;
        // Rarity text key is built from the rare value, e.g. Rare 3 gives "@5103".
        ccRareLabel_Text.text = StringTemplate.Tem("@" + (5100 + mCharacterTemplate.Rare)).text;
        ccCharacterInroLabel_Text.text = StringTemplate.Tem(mIntros[0]).text;
        // GetRareColor takes a zero-based index, so Rare 1 maps to index 0.
        ccRareBg_Image.color = CharacterManager.Instance.GetRareColor(mCharacterTemplate.Rare - 1);


        // For the default character the ability and fragment nodes are neither activated nor
        // refreshed here; only the equip button is updated.
        if (!mSelectItem.mIsDefaultCharacter)
        {
            ccAbilityNode.SetActive(true);
            ccFragmentNode.SetActive(true);
            mSelectItem.RefreshSceneIcon(ccFragmentIconTop_Image, ccFragmentIcon_Image);
            mSelectItem.RefreshAbilityIcon(ccAbilityIcon_Image);

            RefreshIntrosLayer();
            RefreshAbility();
            RefreshFragment();
        }
        RefreshEquipBtn();
    }

    private void RefreshFragment()
    {
        var current = mSelectItem.mCurrentFragment;
        var required = mSelectItem.mNeedFragment;
        var isFullStar = mSelectItem.IsMaxLevel();

        // An unlocked character hides the fragment node when it is at max star or short of
        // fragments. A locked character always keeps the bar, because fragments are what unlock
        // it.
        if (isFullStar || current < required)
        {
            if (mSelectItem.mIsUnlock)
            {
                ccFragmentNode.SetActive(false);
                return;
            }
        }

        // The 1.0f forces float division, e.g. 3 of 10 fragments fills 0.3 of the bar.
        ccFragmentPro_Image.fillAmount = 1.0f * current / required;
        var isFull = current >= required;

        // This branch runs only below max star, because of the early return. It shows the next
        // level's intro text, e.g. level 2 shows mIntros[3]; otherwise the label reads as the
        // "@5114" text followed by a count such as "[3/10]".
        if (isFull && mSelectItem.mIsUnlock)
        {
            ccFragmentCountLabel_Text.text = StringTemplate.Tem(mIntros[mSelectItem.mLevel + 1]).text;
        }
        else
        {
            ccFragmentCountLabel_Text.text =
                $"{StringTemplate.Tem("@5114").text}[{current}/{required}]";
        }

        // The red dot and the button's enabled state follow isFull, and the button is drawn black
        // when it cannot be pressed.
        ccReddot.SetActive(isFull);
        ccUPStarBtn_CustomButton.setEnable(isFull);
        ccUPStarBtn_Image.color = isFull && !isFullStar ? Color.white : Color.black;
        ccUPStarBtnLabel_Text.color = isFull && !isFullStar ? Color.white : new Color(0.9f, 0.9f, 0.9f);
        var key = mSelectItem.mIsUnlock ? "@5107" : "@5108";
        ccUPStarBtnLabel_Text.text = StringTemplate.Tem(key).text;
    }

    private void OnUpStarBtnClicked()
    {
        // The first press on a locked character unlocks it; later presses add a star until max
        // level. UpdateInfos then redraws everything, because unlocking changes the ability, intro
        // and equip displays too.
        if (!mSelectItem.mIsUnlock)
        {
            mSelectItem.Unlock();
        }
        else if (!mSelectItem.IsMaxLevel())
        {
            mSelectItem.UpgradeStar();
        }

        UpdateInfos();
    }

    private void RefreshAbility()
    {
        // Locked characters hide the ability node. Otherwise cash is read again first, because
        // RefreshRecoverBtn compares mTotalCash with the cost.
        if (!mSelectItem.mIsUnlock)
        {
            ccAbilityNode.SetActive(false);
            return;
        }

        mTotalCash = GameManager.getInstance().GetCashCount();
        RefreshRecoverBtn();
        RefreshAbilityBar();
    }

    private void RefreshAbilityBar()
    {
        // For example 20 of 100 gives 0.2, which is below 0.3 and turns the icon and the numbers
        // red through rich-text color tags; 30 of 100 stays white.
        var abilityRatio = 1.0f * mSelectItem.mCurrentAbility / mSelectItem.mTotalAbility;
        ccAbilityPro_Image.fillAmount = abilityRatio;

        var isLower = abilityRatio < 0.3f;
        ccAbilityIcon_Image.color = isLower ? Color.red : Color.white;
        var colorHead = isLower ? "<color=#ff0000>" : "<color=#ffffff>";
        ccAbilityName_Text.text =
            $"{StringTemplate.Tem("@5105").text}{colorHead}[{mSelectItem.mCurrentAbility}/{mSelectItem.mTotalAbility}]</color>";
    }

    private void RefreshRecoverBtn()
    {
        // A locked character or full ability shows the "full" group and disables the button.
        if (!mSelectItem.mIsUnlock || mSelectItem.mIsAbilityFull)
        {
            mRecoverBtnState = RecoverBtnState.full;
            ccRBNormal.SetActive(false);
            ccRBCash.SetActive(false);
            ccRBFull.SetActive(true);
            ccRBFName_Text.text = StringTemplate.Tem("@5112").text;
            ccRecoverBtn_CustomButton.setEnable(false);
            ccRecoverBtn_Image.color = Color.black;

            return;
        }

        // Without enough cash the button stays enabled but shows the ad reward amount from the
        // global "AdsCash" setting, so a click opens the cash ad popup.
        if (mTotalCash < mSelectItem.mRecoverCost)
        {
            var BonusCash = (int)GlobalTemplate.Tem("AdsCash").value;

            mRecoverBtnState = RecoverBtnState.noCash;
            ccRBNormal.SetActive(false);
            ccRBCash.SetActive(true);
            ccRBFull.SetActive(false);

            ccRBCLabel_Text.text = BonusCash.ToString();
            ccRecoverBtn_CustomButton.setEnable(true);
            ccRecoverBtn_Image.color = Color.white;
        }
        else
        {
            mRecoverBtnState = RecoverBtnState.normal;
            ccRBNormal.SetActive(true);
            ccRBCash.SetActive(false);
            ccRBFull.SetActive(false);

            ccRBNName_Text.text = StringTemplate.Tem("@5106").text;
            ccRBNLabel_Text.text = mSelectItem.mRecoverCost.ToString();
            ccRecoverBtn_CustomButton.setEnable(true);
            ccRecoverBtn_Image.color = Color.white;
        }
    }

    /// <summary>
    /// One recovery step at the cost recorded at touch-begin. It only lowers the local mTotalCash
    /// and shows that value; GameManager is charged by the caller or at touch-end.
    /// </summary>
    private void AddAbility()
    {
        mTotalCash -= mRecoverCost;
        RefreshCashLabel(mTotalCash);
        mSelectItem.AddAbility();
        RefreshAbilityBar();
        // Ends the hold when the next step cannot be paid for or ability is full;
        // RecoverBtnDisrupt releases the button and redraws its state.
        if (mTotalCash < mRecoverCost)
        {
            RecoverBtnDisrupt();
        }
        else if (mSelectItem.mIsAbilityFull)
        {
            RecoverBtnDisrupt();
        }
    }

    private void OnRecoverBtnClicked()
    {
        if (mRecoverBtnState == RecoverBtnState.noCash)
        {
            // The popup callback reads cash again and redraws the label and button, so a reward
            // can move the button to normal.
            CashAdsLayer.Create(ccPopLayerTransform, "character", mSelectItem.mCIndex, mSelectItem.mLevel, () =>
            {
                mTotalCash = GameManager.getInstance().GetCashCount();
                RefreshCashLabel();
                RefreshRecoverBtn();
            }).doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale, true);
        }
        else if (mRecoverBtnState == RecoverBtnState.normal)
        {
            // When mRecoverByTouch is set, the hold has already handled this press, so the click
            // does nothing.
            if (mRecoverByTouch) return;
            AbilityProColorOn(true);
            // mRecoverCost is set in this class only by OnRecoverBtnTouchBegin, so this path
            // expects touch-begin to have run first. GameManager is charged directly, then
            // AddAbility brings the local count down to match.
            mTotalCash = GameManager.getInstance().GetCashCount();
            if (mTotalCash >= mRecoverCost)
            {
                GameManager.getInstance().AddCashCount(-mRecoverCost, "abilityOnce");
                AddAbility();
                mSelectItem.SetAbility(mRecoverCost);
                RefreshEquipBtn();
            }
        }
    }

    /// <summary>
    /// Only the normal state starts a hold, but cash and cost are recorded every time, and the bar
    /// fades to white while the button is pressed.
    /// </summary>
    private void OnRecoverBtnTouchBegin()
    {
        if (mRecoverBtnState == RecoverBtnState.normal)
        {
            mIsTouchRecover = true;
        }

        mTotalCash = GameManager.getInstance().GetCashCount();
        mRecoverCost = mSelectItem.mRecoverCost;
        AbilityProColorOn(false);
    }

    private void OnRecoverBtnTouchEnd()
    {
        mIsTouchRecover = false;
        mRecoverHoldTime = 0.0f;
        mRecoverPeroid = 0.0f;
        mRecoverByTouch = false;
        // The hold's total spend is the drop in local cash. For example, starting at 500 with
        // three steps of 50 leaves 350, so GameManager is charged -150 and SetAbility gets 150; if
        // nothing was spent, nothing is charged.
        var currentCash = GameManager.getInstance().GetCashCount();
        if (mTotalCash < currentCash)
        {
            // cost
            GameManager.getInstance().AddCashCount(mTotalCash - currentCash, "abilityTouch");
            mSelectItem.SetAbility(currentCash - mTotalCash);
            RefreshEquipBtn();
        }

        AbilityProColorOff();
    }

    private void RecoverBtnDisrupt()
    {
        // Forces the button out of its pressed state before redrawing it.
        ccRecoverBtn_CustomButton.DoUnTouch();
        RefreshRecoverBtn();
    }

    /// <summary>
    /// The resting bar color that AbilityProColorOff fades back to.
    /// </summary>
    private Color mAbilityProColor = Color.white;

    private void AbilityProColorOn(bool immediateChange)
    {
        // Killing first keeps an earlier color tween from overwriting this one. The immediate mode
        // flashes: it snaps to white, then fades back; otherwise the bar fades to white and stays
        // there while pressed.
        ccAbilityPro_Image.DOKill();
        if (immediateChange)
        {
            ccAbilityPro_Image.color = Color.white;
            AbilityProColorOff();
        }
        else
        {
            ccAbilityPro_Image.DOColor(Color.white, 0.3f);
        }
    }

    private void AbilityProColorOff()
    {
        ccAbilityPro_Image.DOKill();
        ccAbilityPro_Image.DOColor(mAbilityProColor, 0.3f);
    }

    private void RefreshEquipBtn()
    {
        // Equipping needs an unlocked character that is not tired.
        var enable = mSelectItem.mIsUnlock;
        
        // check my state now
        if (mSelectItem.mIsTired) enable = false;
        
        ccEquipBtn_Image.color = enable ? Color.white : Color.black;
        ccEquipBtnLabel_Text.color = enable ? Color.white : new Color(0.9f, 0.9f, 0.9f);

        // Label key: locked gives "@5111", unlocked and tired gives "@5113", and unlocked and
        // rested gives "@5110".
        var key = mSelectItem.mIsUnlock
            ? mSelectItem.mIsTired ? "@5113" : "@5110" : "@5111";
        ccEquipBtnLabel_Text.text = StringTemplate.Tem(key).text;

        if (enable)
        {
            DoEquipBtnScaleAction();
        }
        else
        {
            StopEquipBtnAction();
        }
    }

    private void OnEquipBtnClicked()
    {
        // A locked or tired character gets a shake and a tip instead of being equipped.
        if (!mSelectItem.mIsUnlock)
        {
            DoEquipBtnShakeAction();
            Tips.Show(StringTemplate.Tem("@10006").text);
            return;
        }
        if (mSelectItem.mIsTired)
        {
            DoEquipBtnShakeAction();
            Tips.Show(StringTemplate.Tem("@10005").text);
            return;
        }
        // The old character is unequipped before the new one is equipped, and then the game scene
        // loads through the loading scene.
        mUsedItem.UnEquip();
        mUsedItem = mSelectItem;
        mUsedItem.Equip();

        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    private void DoEquipBtnScaleAction()
    {
        StopEquipBtnAction();
        // Five 0.075 s scale steps (1.1, 0.9, 1.05, 0.95, 1.0), then a 2 s pause, repeating
        // without end.
        DOTween.Sequence().SetId("EquipBtnAction")
            .Append(ccEquipBtnTransform.DOScale(Vector3.one * 1.1f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOScale(Vector3.one * 0.9f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOScale(Vector3.one * 1.05f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOScale(Vector3.one * 0.95f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOScale(Vector3.one * 1.0f, 0.075f).SetEase(Ease.Linear))
            .SetLoops(-1, LoopType.Restart)
            .AppendInterval(2.0f);
    }

    private void DoEquipBtnShakeAction()
    {
        StopEquipBtnAction();
        // Runs once, with the x offset shrinking each step: -8, 6, -4, 2, then 0.
        DOTween.Sequence().SetId("EquipBtnAction")
            .Append(ccEquipBtnTransform.DOLocalMoveX(-8f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOLocalMoveX(6f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOLocalMoveX(-4f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOLocalMoveX(2f, 0.075f).SetEase(Ease.Linear))
            .Append(ccEquipBtnTransform.DOLocalMoveX(0.0f, 0.075f).SetEase(Ease.Linear));
    }

    private void StopEquipBtnAction()
    {
        // After the kill, scale and x are reset, so an interrupted tween cannot leave the button
        // enlarged or off-center.
        DOTween.Kill("EquipBtnAction");
        ccEquipBtnTransform.localScale = Vector3.one;
        var p = ccEquipBtnTransform.localPosition;
        p.x = 0.0f;
        ccEquipBtnTransform.localPosition = p;
    }


    private void RefreshIntrosLayer()
    {
        var level = mSelectItem.mLevel;
        var isUnlocked = mSelectItem.mIsUnlock;
        var isActive = false;

        GameObject introNode;
        GameObject lineNode;
        var iconName = mSelectItem.mTemplate.Bullet.Icon;
        // Slots are found by name, e.g. i = 2 gives "Intros03" and "Line03". Slot i counts as
        // active only when the character is unlocked and i < level, so level 2 lights the first
        // two.
        for (var i = 0; i < 5; i++)
        {
            isActive = isUnlocked ? i < level : false;
            introNode = YHUtils.FindGameObjectByName(ccIntrosLayer, string.Format("Intros{0:D2}", (i + 1)));
            lineNode = YHUtils.FindGameObjectByName(ccIntrosLayer, string.Format("Line{0:D2}", (i + 1)));
            lineNode.GetComponent<Image>().color = isActive ? Color.white : Color.gray;
            YHUtils.FindGameObjectByName(introNode, "Cover").SetActive(!isActive);
            YHUtils.FindGameObjectByName(introNode, "Lock").SetActive(!isActive);
            var icon = YHUtils.FindGameObjectByName(introNode, "Icon");
            if (isActive)
            {
                icon.SetActive(true);
                icon.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, iconName);
            }
            else
            {
                icon.SetActive(false);
            }
        }
    }

    private void ShowCharacterIntroTip(int idx, Vector3 pos, string str)
    {
        var level = mSelectItem.mLevel;
        // idx is 1-based; the tip counts the slot as reached when the character is unlocked and
        // level >= idx.
        var can = mSelectItem.mIsUnlock && !(level < idx);

        if (!can)
        {
            // An unreached slot gets the "@5000" format filled with an empty string and idx; a
            // reached one gets "@5000_1".
            str += string.Format(StringTemplate.Tem("@5000").text, "", idx);
        }
        else
        {
            str += StringTemplate.Tem("@5000_1").text;
        }

        // The tip is stored so that the matching touch-end handler can hide it.
        mCharacterIntroTip = CharacterIntroTip.Create(ccIntrosLayerTransform, pos, str, can);
    }

    private void OnIntros01TouchBegin()
    {
        // Slot n reads mIntros[n] and uses its own position; mIntros[0] is the main intro shown by
        // UpdateInfos.
        ShowCharacterIntroTip(1, ccIntros01_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[1]).text);
    }

    private void OnIntros01TouchEnd()
    {
        // Hides the tip created by the matching touch-begin.
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros02TouchBegin()
    {
        ShowCharacterIntroTip(2, ccIntros02_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[2]).text);
    }

    private void OnIntros02TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros03TouchBegin()
    {
        ShowCharacterIntroTip(3, ccIntros03_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[3]).text);
    }

    private void OnIntros03TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros04TouchBegin()
    {
        ShowCharacterIntroTip(4, ccIntros04_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[4]).text);
    }

    private void OnIntros04TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros05TouchBegin()
    {
        ShowCharacterIntroTip(5, ccIntros05_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[5]).text);
    }

    private void OnIntros05TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void AddBoard()
    {
        // Instantiates the action board prefab under the board node.
        YHUtils.Instantiate("Entities/ActionBoards/ActionBoard01/Fragments_02", ccBoardNodeTransform);
    }

    private void OnPreviewBtnClicked()
    {
        // Both tweens are killed first, so a quick second press reverses from the current pose.
        // Preview moves the camera to x = 2 with a 75° yaw and faces the character forward;
        // leaving preview returns the camera to the origin and turns the character back to 60°.
        mIsPreviewMode = !mIsPreviewMode;
        if (mIsPreviewMode)
        {
            ccRoundCameraTransform.DOKill();
            mCharacter.transform.DOKill();

            ccRoundCameraTransform.DOLocalMove(new Vector3(2.0f, 0, 0), 0.5f).SetEase(Ease.OutSine);
            ccRoundCameraTransform.DOLocalRotate(new Vector3(0.0f, 75.0f, 0.0f), 0.5f).SetEase(Ease.OutSine);

            mCharacter.transform.DOLocalRotate(Vector3.zero, 0.5f).SetEase(Ease.OutSine);
        }
        else
        {
            ccRoundCameraTransform.DOKill();
            mCharacter.transform.DOKill();

            ccRoundCameraTransform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InSine);
            ccRoundCameraTransform.DOLocalRotate(Vector3.zero, 0.5f).SetEase(Ease.InSine);

            mCharacter.transform.DOLocalRotate(new Vector3(0.0f, 60.0f, 0.0f), 0.5f).SetEase(Ease.InSine);
        }
    }

    /// <summary>
    /// Shows GameManager's stored cash; the overload below shows a given count, which AddAbility
    /// uses during a hold while local cash is ahead of GameManager.
    /// </summary>
    private void RefreshCashLabel()
    {
        ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
    }

    private void RefreshCashLabel(int count)
    {
        ccCashLabel_Text.text = KMHelper.KM(count);
    }
    
    private void OnBackBtnClicked()
    {
        // Returns to the game scene the same way as equipping, but leaves the equipped character
        // unchanged.
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }
}
