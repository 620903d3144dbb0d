/*
 * A small tip that fades in at an anchored position, and whose text colour shows whether its
 * star-level entry is active. Create places the tip, sets the text and colour, then fades the
 * CanvasGroup from 0 to 1 over 0.2 s. DoHide fades it back out and destroys the object when the
 * fade ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class CharacterIntroTip : MonoBehaviour
{

    private GameObject mCharacterIntroTip;
    public GameObject ccCharacterIntroTip 
    {
        get
        {
            if(!(bool)mCharacterIntroTip)
            {
                // The tip's own root object serves as this element, so no child search is needed.
                mCharacterIntroTip = this.gameObject;
            }
            return mCharacterIntroTip;
        }
    }

    private RectTransform mCharacterIntroTip_RectTransform;
    public RectTransform ccCharacterIntroTip_RectTransform
    {
        get
        {
            if (mCharacterIntroTip_RectTransform == null)
            {
                mCharacterIntroTip_RectTransform = ccCharacterIntroTip.GetComponent<RectTransform>();
            }
            return mCharacterIntroTip_RectTransform;
        }
    }

    private CanvasGroup mCharacterIntroTip_CanvasGroup;
    public CanvasGroup ccCharacterIntroTip_CanvasGroup
    {
        get
        {
            if (mCharacterIntroTip_CanvasGroup == null)
            {
                mCharacterIntroTip_CanvasGroup = ccCharacterIntroTip.GetComponent<CanvasGroup>();
            }
            return mCharacterIntroTip_CanvasGroup;
        }
    }

    private GameObject mTextLabel;
    public GameObject ccTextLabel 
    {
        get
        {
            if(!(bool)mTextLabel)
            {
                mTextLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TextLabel");
            }
            return mTextLabel;
        }
    }

    private Text mTextLabel_Text;
    public Text ccTextLabel_Text
    {
        get
        {
            if (mTextLabel_Text == null)
            {
                mTextLabel_Text = ccTextLabel.GetComponent<Text>();
            }
            return mTextLabel_Text;
        }
    }
}

/// <summary>
/// 需要编写的代码 用partial的方式分离开来
/// </summary>
public partial class CharacterIntroTip
{
    // can: 该星级词条已激活
    public static CharacterIntroTip Create(Transform parent, Vector2 pos, string text, bool can)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/CharacterScene/CharacterIntroTip", parent);
        CharacterIntroTip tip = go.AddComponent<CharacterIntroTip>();
        tip.ccCharacterIntroTip_RectTransform.anchoredPosition = pos;
        tip.ccTextLabel_Text.text = text;
        // White marks an active entry and gray an inactive one.
        tip.ccTextLabel_Text.color = can ? Color.white : Color.gray;
        // Alpha is forced to 0 before the tween, so the fade always starts from invisible whatever
        // the prefab holds.
        tip.ccCharacterIntroTip_CanvasGroup.alpha = 0;
        tip.ccCharacterIntroTip_CanvasGroup.DOFade(1, 0.2f);
        return tip;
    }

    public void DoHide()
    {
        // Kills a fade-in that is still running; otherwise two tweens would drive alpha at once
        // and the fade-in could pull the tip back up.
        ccCharacterIntroTip_CanvasGroup.DOKill();
        // The object is destroyed only when the fade-out completes. Calling DoHide again kills
        // that fade and starts a new one, so the destroy is delayed.
        ccCharacterIntroTip_CanvasGroup.DOFade(0, 0.2f).OnComplete(() => Destroy(gameObject));
    }
}
