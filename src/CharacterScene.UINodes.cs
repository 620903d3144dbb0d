/*
 * Gives the rest of CharacterScene named, lazily cached access to the UI nodes in its hierarchy
 * and to components attached to them. Each GameObject property finds its node once by passing a
 * fixed name and this component's gameObject to YHUtils.FindGameObjectByNameInAllChildren, then
 * keeps the result in a backing field. The Transform and component properties are built on those
 * GameObject properties, so the first read of any component also resolves its node if needed, and
 * later reads return the stored reference without another search. No call order is required
 * between the getters. They only fill their backing fields and do not reset them, so the fields
 * act as shared state for every caller in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class CharacterScene : SceneBase
{
    /// <summary>
    /// Node found under the name "RBNIcon". The RBNIcon Transform, RectTransform, CanvasRenderer
    /// and Image properties below all read through this getter, so this is the single place that
    /// decides which object they work on.
    /// </summary>
    public GameObject ccRBNIcon
    {
        get
        {
            // A UnityEngine.Object converts to false both when it is null and when Unity has
            // destroyed it. A cached node that was destroyed is therefore searched for again on
            // the next read instead of being returned stale.
            if (!mRBNIcon)
            {
                // The literal must match the node's name in the hierarchy exactly, so renaming the
                // node without changing this string breaks every RBNIcon property. If several
                // descendants share the name, YHUtils.FindGameObjectByNameInAllChildren decides
                // which one is returned.
                mRBNIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNIcon");
            }

            // Returns whatever the lookup produced, null included. There is no fallback or error
            // here, so a failed search only shows up where the caller uses the result.
            return mRBNIcon;
        }
    }

    /// <summary>
    /// Transform of the RBNIcon node, stored in its own field, separate from the GameObject field.
    /// </summary>
    public Transform ccRBNIconTransform
    {
        get
        {
            // Uses the same destroyed-or-null test as the GameObject getter, so a destroyed
            // Transform is fetched again from the current node.
            if (!mRBNIconTransform)
            {
                // Reading ccRBNIcon here may run the name search first. If that search yields
                // null, dereferencing .transform throws, so this property depends on the node
                // existing.
                mRBNIconTransform = ccRBNIcon.transform;
            }

            return mRBNIconTransform;
        }
    }

    /// <summary>
    /// On a UI object the RectTransform takes the place of the plain Transform. When RBNIcon
    /// carries one, this returns the same component as ccRBNIconTransform, typed for anchors, pivot
    /// and sizeDelta.
    /// </summary>
    public RectTransform ccRBNIcon_RectTransform
    {
        get
        {
            // Unity overloads == for UnityEngine.Object, so this test is true for a destroyed
            // component as well as for a real null, and the lookup reruns in both cases.
            if (mRBNIcon_RectTransform == null)
            {
                // GetComponent returns null when the node has no component of that type. The field
                // then stays null, and every later read calls GetComponent again instead of
                // remembering the miss.
                mRBNIcon_RectTransform = ccRBNIcon.GetComponent<RectTransform>();
            }

            return mRBNIcon_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of RBNIcon. It is fetched through ccRBNIcon on the first read, so it also
    /// triggers the node search if that has not run yet.
    /// </summary>
    public CanvasRenderer ccRBNIcon_CanvasRenderer
    {
        get
        {
            if (mRBNIcon_CanvasRenderer == null)
            {
                mRBNIcon_CanvasRenderer = ccRBNIcon.GetComponent<CanvasRenderer>();
            }

            return mRBNIcon_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image on the RBNIcon node. Setting sprite or color through this reference changes what that
    /// node draws.
    /// </summary>
    public Image ccRBNIcon_Image
    {
        get
        {
            // Because the stored value is only replaced when it tests as null, adding a second
            // Image later has no effect on the reference already held.
            if (mRBNIcon_Image == null)
            {
                mRBNIcon_Image = ccRBNIcon.GetComponent<Image>();
            }

            return mRBNIcon_Image;
        }
    }

    /// <summary>
    /// Node found under the name "RBNName". The Transform, RectTransform, CanvasRenderer, Text and
    /// Shadow properties for RBNName all depend on this getter.
    /// </summary>
    public GameObject ccRBNName
    {
        get
        {
            // A node that was never found and a node that was destroyed both fail this test, so
            // the search runs again. A successful result is kept until Unity destroys that object.
            if (!mRBNName)
            {
                // The search always starts at this scene component's own gameObject, not at a
                // sibling or parent node, so only nodes under the scene root can be returned.
                mRBNName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNName");
            }

            return mRBNName;
        }
    }

    /// <summary>
    /// Transform of RBNName. It is filled only by its own first read, even if other RBNName
    /// properties were read earlier.
    /// </summary>
    public Transform ccRBNNameTransform
    {
        get
        {
            if (!mRBNNameTransform)
            {
                mRBNNameTransform = ccRBNName.transform;
            }

            return mRBNNameTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBNName. For a UI text node this is the same object as ccRBNNameTransform,
    /// but the two are held in separate fields.
    /// </summary>
    public RectTransform ccRBNName_RectTransform
    {
        get
        {
            if (mRBNName_RectTransform == null)
            {
                mRBNName_RectTransform = ccRBNName.GetComponent<RectTransform>();
            }

            return mRBNName_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of RBNName, fetched lazily through ccRBNName.
    /// </summary>
    public CanvasRenderer ccRBNName_CanvasRenderer
    {
        get
        {
            if (mRBNName_CanvasRenderer == null)
            {
                mRBNName_CanvasRenderer = ccRBNName.GetComponent<CanvasRenderer>();
            }

            return mRBNName_CanvasRenderer;
        }
    }

    /// <summary>
    /// Text component of RBNName. Writing its text, color or fontSize through this reference
    /// updates the label drawn by that node.
    /// </summary>
    public Text ccRBNName_Text
    {
        get
        {
            if (mRBNName_Text == null)
            {
                mRBNName_Text = ccRBNName.GetComponent<Text>();
            }

            return mRBNName_Text;
        }
    }

    /// <summary>
    /// GetComponent&lt;Shadow&gt; also matches subclasses of Shadow, such as Outline. If an Outline
    /// comes first on the node, this property returns it.
    /// </summary>
    public Shadow ccRBNName_Shadow
    {
        get
        {
            if (mRBNName_Shadow == null)
            {
                // If RBNName has no Shadow-derived effect, the result is null and the lookup
                // repeats on each read.
                mRBNName_Shadow = ccRBNName.GetComponent<Shadow>();
            }

            return mRBNName_Shadow;
        }
    }

    /// <summary>
    /// Node found under the name "RBFull". Only its GameObject, Transform and RectTransform are
    /// exposed here; no graphic component of it is cached.
    /// </summary>
    public GameObject ccRBFull
    {
        get
        {
            // Same destroyed-or-null test as the other node getters, so a destroyed RBFull is
            // looked up again by name.
            if (!mRBFull)
            {
                mRBFull = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBFull");
            }

            return mRBFull;
        }
    }

    /// <summary>
    /// Transform of RBFull.
    /// </summary>
    public Transform ccRBFullTransform
    {
        get
        {
            if (!mRBFullTransform)
            {
                // Each access path is cached on its own. For example, reading
                // ccRBFull_RectTransform first fills mRBFull and mRBFull_RectTransform, but
                // mRBFullTransform stays empty until this line runs.
                mRBFullTransform = ccRBFull.transform;
            }

            return mRBFullTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBFull, which is usable for layout changes such as anchoredPosition or
    /// sizeDelta.
    /// </summary>
    public RectTransform ccRBFull_RectTransform
    {
        get
        {
            if (mRBFull_RectTransform == null)
            {
                mRBFull_RectTransform = ccRBFull.GetComponent<RectTransform>();
            }

            return mRBFull_RectTransform;
        }
    }

    /// <summary>
    /// Node found under the name "RBFName", with Transform, RectTransform, CanvasRenderer, Text and
    /// Shadow accessors built on it.
    /// </summary>
    public GameObject ccRBFName
    {
        get
        {
            if (!mRBFName)
            {
                // The name string "RBFName" differs from "RBNName" by one letter, so the two
                // properties resolve different nodes only as long as both names exist in the
                // hierarchy as written.
                mRBFName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBFName");
            }

            return mRBFName;
        }
    }

    /// <summary>
    /// Transform of RBFName, resolved through ccRBFName on the first read.
    /// </summary>
    public Transform ccRBFNameTransform
    {
        get
        {
            if (!mRBFNameTransform)
            {
                mRBFNameTransform = ccRBFName.transform;
            }

            return mRBFNameTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBFName.
    /// </summary>
    public RectTransform ccRBFName_RectTransform
    {
        get
        {
            if (mRBFName_RectTransform == null)
            {
                mRBFName_RectTransform = ccRBFName.GetComponent<RectTransform>();
            }

            return mRBFName_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of RBFName.
    /// </summary>
    public CanvasRenderer ccRBFName_CanvasRenderer
    {
        get
        {
            if (mRBFName_CanvasRenderer == null)
            {
                mRBFName_CanvasRenderer = ccRBFName.GetComponent<CanvasRenderer>();
            }

            return mRBFName_CanvasRenderer;
        }
    }

    /// <summary>
    /// Text of RBFName. Changes made through it apply to that node's label immediately.
    /// </summary>
    public Text ccRBFName_Text
    {
        get
        {
            if (mRBFName_Text == null)
            {
                mRBFName_Text = ccRBFName.GetComponent<Text>();
            }

            return mRBFName_Text;
        }
    }

    /// <summary>
    /// Shadow of RBFName. As with the other Shadow getters, an Outline on the node also satisfies
    /// GetComponent&lt;Shadow&gt;.
    /// </summary>
    public Shadow ccRBFName_Shadow
    {
        get
        {
            if (mRBFName_Shadow == null)
            {
                mRBFName_Shadow = ccRBFName.GetComponent<Shadow>();
            }

            return mRBFName_Shadow;
        }
    }

    /// <summary>
    /// Node found under the name "RBCash". Like RBFull, only its GameObject, Transform and
    /// RectTransform are exposed.
    /// </summary>
    public GameObject ccRBCash
    {
        get
        {
            if (!mRBCash)
            {
                mRBCash = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCash");
            }

            return mRBCash;
        }
    }

    /// <summary>
    /// Transform of RBCash.
    /// </summary>
    public Transform ccRBCashTransform
    {
        get
        {
            if (!mRBCashTransform)
            {
                // Throws if ccRBCash resolved to null, because .transform is read from that
                // result.
                mRBCashTransform = ccRBCash.transform;
            }

            return mRBCashTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBCash.
    /// </summary>
    public RectTransform ccRBCash_RectTransform
    {
        get
        {
            if (mRBCash_RectTransform == null)
            {
                mRBCash_RectTransform = ccRBCash.GetComponent<RectTransform>();
            }

            return mRBCash_RectTransform;
        }
    }

    /// <summary>
    /// Node found under the name "RBCIcon". It exposes an Image and a Shadow in addition to the
    /// layout and renderer components.
    /// </summary>
    public GameObject ccRBCIcon
    {
        get
        {
            if (!mRBCIcon)
            {
                // Found by an independent name search, so RBCIcon is resolved even when RBCash has
                // not been read yet.
                mRBCIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCIcon");
            }

            return mRBCIcon;
        }
    }

    /// <summary>
    /// Transform of RBCIcon.
    /// </summary>
    public Transform ccRBCIconTransform
    {
        get
        {
            if (!mRBCIconTransform)
            {
                mRBCIconTransform = ccRBCIcon.transform;
            }

            return mRBCIconTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBCIcon.
    /// </summary>
    public RectTransform ccRBCIcon_RectTransform
    {
        get
        {
            if (mRBCIcon_RectTransform == null)
            {
                mRBCIcon_RectTransform = ccRBCIcon.GetComponent<RectTransform>();
            }

            return mRBCIcon_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of RBCIcon.
    /// </summary>
    public CanvasRenderer ccRBCIcon_CanvasRenderer
    {
        get
        {
            if (mRBCIcon_CanvasRenderer == null)
            {
                mRBCIcon_CanvasRenderer = ccRBCIcon.GetComponent<CanvasRenderer>();
            }

            return mRBCIcon_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of RBCIcon.
    /// </summary>
    public Image ccRBCIcon_Image
    {
        get
        {
            if (mRBCIcon_Image == null)
            {
                mRBCIcon_Image = ccRBCIcon.GetComponent<Image>();
            }

            return mRBCIcon_Image;
        }
    }

    /// <summary>
    /// Shadow on an Image node. The same subclass rule applies, so an Outline there is returned as
    /// well.
    /// </summary>
    public Shadow ccRBCIcon_Shadow
    {
        get
        {
            if (mRBCIcon_Shadow == null)
            {
                mRBCIcon_Shadow = ccRBCIcon.GetComponent<Shadow>();
            }

            return mRBCIcon_Shadow;
        }
    }

    /// <summary>
    /// Node found under the name "RBCLabel", with Text and Shadow accessors alongside the layout
    /// ones.
    /// </summary>
    public GameObject ccRBCLabel
    {
        get
        {
            if (!mRBCLabel)
            {
                mRBCLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBCLabel");
            }

            return mRBCLabel;
        }
    }

    /// <summary>
    /// Transform of RBCLabel.
    /// </summary>
    public Transform ccRBCLabelTransform
    {
        get
        {
            if (!mRBCLabelTransform)
            {
                mRBCLabelTransform = ccRBCLabel.transform;
            }

            return mRBCLabelTransform;
        }
    }

    /// <summary>
    /// RectTransform of RBCLabel.
    /// </summary>
    public RectTransform ccRBCLabel_RectTransform
    {
        get
        {
            if (mRBCLabel_RectTransform == null)
            {
                mRBCLabel_RectTransform = ccRBCLabel.GetComponent<RectTransform>();
            }

            return mRBCLabel_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of RBCLabel.
    /// </summary>
    public CanvasRenderer ccRBCLabel_CanvasRenderer
    {
        get
        {
            if (mRBCLabel_CanvasRenderer == null)
            {
                mRBCLabel_CanvasRenderer = ccRBCLabel.GetComponent<CanvasRenderer>();
            }

            return mRBCLabel_CanvasRenderer;
        }
    }

    /// <summary>
    /// Text of RBCLabel.
    /// </summary>
    public Text ccRBCLabel_Text
    {
        get
        {
            if (mRBCLabel_Text == null)
            {
                // A node without a Text component leaves this field null, and every read repeats
                // GetComponent.
                mRBCLabel_Text = ccRBCLabel.GetComponent<Text>();
            }

            return mRBCLabel_Text;
        }
    }

    /// <summary>
    /// Shadow of RBCLabel.
    /// </summary>
    public Shadow ccRBCLabel_Shadow
    {
        get
        {
            if (mRBCLabel_Shadow == null)
            {
                mRBCLabel_Shadow = ccRBCLabel.GetComponent<Shadow>();
            }

            return mRBCLabel_Shadow;
        }
    }

    /// <summary>
    /// Node found under the literal name "GameObject". That is also Unity's default name for newly
    /// created objects, so any descendant left with that name is a candidate for the search.
    /// </summary>
    public GameObject ccGameObject
    {
        get
        {
            if (!mGameObject)
            {
                // If several descendants are named "GameObject", the lookup helper decides which
                // one wins, and the first result is kept for all later reads.
                mGameObject = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameObject");
            }

            return mGameObject;
        }
    }

    /// <summary>
    /// Transform of the node named "GameObject". It is unrelated to the inherited gameObject
    /// property of this component.
    /// </summary>
    public Transform ccGameObjectTransform
    {
        get
        {
            if (!mGameObjectTransform)
            {
                mGameObjectTransform = ccGameObject.transform;
            }

            return mGameObjectTransform;
        }
    }

    /// <summary>
    /// RectTransform of the node named "GameObject".
    /// </summary>
    public RectTransform ccGameObject_RectTransform
    {
        get
        {
            if (mGameObject_RectTransform == null)
            {
                mGameObject_RectTransform = ccGameObject.GetComponent<RectTransform>();
            }

            return mGameObject_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of the node named "GameObject".
    /// </summary>
    public CanvasRenderer ccGameObject_CanvasRenderer
    {
        get
        {
            if (mGameObject_CanvasRenderer == null)
            {
                mGameObject_CanvasRenderer = ccGameObject.GetComponent<CanvasRenderer>();
            }

            return mGameObject_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of the node named "GameObject".
    /// </summary>
    public Image ccGameObject_Image
    {
        get
        {
            if (mGameObject_Image == null)
            {
                mGameObject_Image = ccGameObject.GetComponent<Image>();
            }

            return mGameObject_Image;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentNode", exposing layout, CanvasRenderer and Image
    /// accessors.
    /// </summary>
    public GameObject ccFragmentNode
    {
        get
        {
            if (!mFragmentNode)
            {
                mFragmentNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentNode");
            }

            return mFragmentNode;
        }
    }

    /// <summary>
    /// Transform of FragmentNode.
    /// </summary>
    public Transform ccFragmentNodeTransform
    {
        get
        {
            if (!mFragmentNodeTransform)
            {
                mFragmentNodeTransform = ccFragmentNode.transform;
            }

            return mFragmentNodeTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentNode.
    /// </summary>
    public RectTransform ccFragmentNode_RectTransform
    {
        get
        {
            if (mFragmentNode_RectTransform == null)
            {
                mFragmentNode_RectTransform = ccFragmentNode.GetComponent<RectTransform>();
            }

            return mFragmentNode_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentNode.
    /// </summary>
    public CanvasRenderer ccFragmentNode_CanvasRenderer
    {
        get
        {
            if (mFragmentNode_CanvasRenderer == null)
            {
                mFragmentNode_CanvasRenderer = ccFragmentNode.GetComponent<CanvasRenderer>();
            }

            return mFragmentNode_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentNode.
    /// </summary>
    public Image ccFragmentNode_Image
    {
        get
        {
            if (mFragmentNode_Image == null)
            {
                mFragmentNode_Image = ccFragmentNode.GetComponent<Image>();
            }

            return mFragmentNode_Image;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentIconBase".
    /// </summary>
    public GameObject ccFragmentIconBase
    {
        get
        {
            if (!mFragmentIconBase)
            {
                // Resolved by its own name search, independent of the FragmentIconTop and
                // FragmentIcon lookups that follow.
                mFragmentIconBase = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIconBase");
            }

            return mFragmentIconBase;
        }
    }

    /// <summary>
    /// Transform of FragmentIconBase.
    /// </summary>
    public Transform ccFragmentIconBaseTransform
    {
        get
        {
            if (!mFragmentIconBaseTransform)
            {
                mFragmentIconBaseTransform = ccFragmentIconBase.transform;
            }

            return mFragmentIconBaseTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentIconBase.
    /// </summary>
    public RectTransform ccFragmentIconBase_RectTransform
    {
        get
        {
            if (mFragmentIconBase_RectTransform == null)
            {
                mFragmentIconBase_RectTransform = ccFragmentIconBase.GetComponent<RectTransform>();
            }

            return mFragmentIconBase_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentIconBase.
    /// </summary>
    public CanvasRenderer ccFragmentIconBase_CanvasRenderer
    {
        get
        {
            if (mFragmentIconBase_CanvasRenderer == null)
            {
                mFragmentIconBase_CanvasRenderer = ccFragmentIconBase.GetComponent<CanvasRenderer>();
            }

            return mFragmentIconBase_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentIconBase.
    /// </summary>
    public Image ccFragmentIconBase_Image
    {
        get
        {
            if (mFragmentIconBase_Image == null)
            {
                mFragmentIconBase_Image = ccFragmentIconBase.GetComponent<Image>();
            }

            return mFragmentIconBase_Image;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentIconTop". It is the only node here that exposes a Mask.
    /// </summary>
    public GameObject ccFragmentIconTop
    {
        get
        {
            if (!mFragmentIconTop)
            {
                mFragmentIconTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIconTop");
            }

            return mFragmentIconTop;
        }
    }

    /// <summary>
    /// Transform of FragmentIconTop.
    /// </summary>
    public Transform ccFragmentIconTopTransform
    {
        get
        {
            if (!mFragmentIconTopTransform)
            {
                mFragmentIconTopTransform = ccFragmentIconTop.transform;
            }

            return mFragmentIconTopTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentIconTop.
    /// </summary>
    public RectTransform ccFragmentIconTop_RectTransform
    {
        get
        {
            if (mFragmentIconTop_RectTransform == null)
            {
                mFragmentIconTop_RectTransform = ccFragmentIconTop.GetComponent<RectTransform>();
            }

            return mFragmentIconTop_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentIconTop.
    /// </summary>
    public CanvasRenderer ccFragmentIconTop_CanvasRenderer
    {
        get
        {
            if (mFragmentIconTop_CanvasRenderer == null)
            {
                mFragmentIconTop_CanvasRenderer = ccFragmentIconTop.GetComponent<CanvasRenderer>();
            }

            return mFragmentIconTop_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentIconTop. A Mask on the same object uses this Graphic's shape for clipping.
    /// </summary>
    public Image ccFragmentIconTop_Image
    {
        get
        {
            if (mFragmentIconTop_Image == null)
            {
                mFragmentIconTop_Image = ccFragmentIconTop.GetComponent<Image>();
            }

            return mFragmentIconTop_Image;
        }
    }

    /// <summary>
    /// UI Mask of FragmentIconTop. It clips the drawing of child graphics to the shape of the
    /// Graphic on this node, and disabling it through this reference turns that clipping off.
    /// </summary>
    public Mask ccFragmentIconTop_Mask
    {
        get
        {
            if (mFragmentIconTop_Mask == null)
            {
                mFragmentIconTop_Mask = ccFragmentIconTop.GetComponent<Mask>();
            }

            return mFragmentIconTop_Mask;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentIcon", searched separately from the FragmentIconTop and
    /// FragmentIconBase nodes.
    /// </summary>
    public GameObject ccFragmentIcon
    {
        get
        {
            if (!mFragmentIcon)
            {
                mFragmentIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentIcon");
            }

            return mFragmentIcon;
        }
    }

    /// <summary>
    /// Transform of FragmentIcon.
    /// </summary>
    public Transform ccFragmentIconTransform
    {
        get
        {
            if (!mFragmentIconTransform)
            {
                mFragmentIconTransform = ccFragmentIcon.transform;
            }

            return mFragmentIconTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentIcon.
    /// </summary>
    public RectTransform ccFragmentIcon_RectTransform
    {
        get
        {
            if (mFragmentIcon_RectTransform == null)
            {
                mFragmentIcon_RectTransform = ccFragmentIcon.GetComponent<RectTransform>();
            }

            return mFragmentIcon_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentIcon.
    /// </summary>
    public CanvasRenderer ccFragmentIcon_CanvasRenderer
    {
        get
        {
            if (mFragmentIcon_CanvasRenderer == null)
            {
                mFragmentIcon_CanvasRenderer = ccFragmentIcon.GetComponent<CanvasRenderer>();
            }

            return mFragmentIcon_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentIcon.
    /// </summary>
    public Image ccFragmentIcon_Image
    {
        get
        {
            if (mFragmentIcon_Image == null)
            {
                mFragmentIcon_Image = ccFragmentIcon.GetComponent<Image>();
            }

            return mFragmentIcon_Image;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentCountLabel", exposing Text and Shadow accessors.
    /// </summary>
    public GameObject ccFragmentCountLabel
    {
        get
        {
            if (!mFragmentCountLabel)
            {
                mFragmentCountLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentCountLabel");
            }

            return mFragmentCountLabel;
        }
    }

    /// <summary>
    /// Transform of FragmentCountLabel.
    /// </summary>
    public Transform ccFragmentCountLabelTransform
    {
        get
        {
            if (!mFragmentCountLabelTransform)
            {
                mFragmentCountLabelTransform = ccFragmentCountLabel.transform;
            }

            return mFragmentCountLabelTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentCountLabel.
    /// </summary>
    public RectTransform ccFragmentCountLabel_RectTransform
    {
        get
        {
            if (mFragmentCountLabel_RectTransform == null)
            {
                mFragmentCountLabel_RectTransform = ccFragmentCountLabel.GetComponent<RectTransform>();
            }

            return mFragmentCountLabel_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentCountLabel.
    /// </summary>
    public CanvasRenderer ccFragmentCountLabel_CanvasRenderer
    {
        get
        {
            if (mFragmentCountLabel_CanvasRenderer == null)
            {
                mFragmentCountLabel_CanvasRenderer = ccFragmentCountLabel.GetComponent<CanvasRenderer>();
            }

            return mFragmentCountLabel_CanvasRenderer;
        }
    }

    /// <summary>
    /// Text of FragmentCountLabel.
    /// </summary>
    public Text ccFragmentCountLabel_Text
    {
        get
        {
            if (mFragmentCountLabel_Text == null)
            {
                mFragmentCountLabel_Text = ccFragmentCountLabel.GetComponent<Text>();
            }

            return mFragmentCountLabel_Text;
        }
    }

    /// <summary>
    /// Shadow of FragmentCountLabel, with the same Outline-matching rule as the other Shadow
    /// getters.
    /// </summary>
    public Shadow ccFragmentCountLabel_Shadow
    {
        get
        {
            if (mFragmentCountLabel_Shadow == null)
            {
                mFragmentCountLabel_Shadow = ccFragmentCountLabel.GetComponent<Shadow>();
            }

            return mFragmentCountLabel_Shadow;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentBg".
    /// </summary>
    public GameObject ccFragmentBg
    {
        get
        {
            if (!mFragmentBg)
            {
                mFragmentBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentBg");
            }

            return mFragmentBg;
        }
    }

    /// <summary>
    /// Transform of FragmentBg.
    /// </summary>
    public Transform ccFragmentBgTransform
    {
        get
        {
            if (!mFragmentBgTransform)
            {
                mFragmentBgTransform = ccFragmentBg.transform;
            }

            return mFragmentBgTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentBg.
    /// </summary>
    public RectTransform ccFragmentBg_RectTransform
    {
        get
        {
            if (mFragmentBg_RectTransform == null)
            {
                mFragmentBg_RectTransform = ccFragmentBg.GetComponent<RectTransform>();
            }

            return mFragmentBg_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentBg.
    /// </summary>
    public CanvasRenderer ccFragmentBg_CanvasRenderer
    {
        get
        {
            if (mFragmentBg_CanvasRenderer == null)
            {
                mFragmentBg_CanvasRenderer = ccFragmentBg.GetComponent<CanvasRenderer>();
            }

            return mFragmentBg_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentBg.
    /// </summary>
    public Image ccFragmentBg_Image
    {
        get
        {
            if (mFragmentBg_Image == null)
            {
                mFragmentBg_Image = ccFragmentBg.GetComponent<Image>();
            }

            return mFragmentBg_Image;
        }
    }

    /// <summary>
    /// Node found under the name "FragmentPro".
    /// </summary>
    public GameObject ccFragmentPro
    {
        get
        {
            if (!mFragmentPro)
            {
                mFragmentPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FragmentPro");
            }

            return mFragmentPro;
        }
    }

    /// <summary>
    /// Transform of FragmentPro.
    /// </summary>
    public Transform ccFragmentProTransform
    {
        get
        {
            if (!mFragmentProTransform)
            {
                mFragmentProTransform = ccFragmentPro.transform;
            }

            return mFragmentProTransform;
        }
    }

    /// <summary>
    /// RectTransform of FragmentPro.
    /// </summary>
    public RectTransform ccFragmentPro_RectTransform
    {
        get
        {
            if (mFragmentPro_RectTransform == null)
            {
                mFragmentPro_RectTransform = ccFragmentPro.GetComponent<RectTransform>();
            }

            return mFragmentPro_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of FragmentPro.
    /// </summary>
    public CanvasRenderer ccFragmentPro_CanvasRenderer
    {
        get
        {
            if (mFragmentPro_CanvasRenderer == null)
            {
                mFragmentPro_CanvasRenderer = ccFragmentPro.GetComponent<CanvasRenderer>();
            }

            return mFragmentPro_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of FragmentPro. Properties such as fillAmount or color are reached through this
    /// reference.
    /// </summary>
    public Image ccFragmentPro_Image
    {
        get
        {
            if (mFragmentPro_Image == null)
            {
                mFragmentPro_Image = ccFragmentPro.GetComponent<Image>();
            }

            return mFragmentPro_Image;
        }
    }

    /// <summary>
    /// Node found under the name "UPStarBtn". It carries the widest set of accessors in this group:
    /// layout, CanvasRenderer, Image, CustomButton and CanvasGroup.
    /// </summary>
    public GameObject ccUPStarBtn
    {
        get
        {
            if (!mUPStarBtn)
            {
                mUPStarBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UPStarBtn");
            }

            return mUPStarBtn;
        }
    }

    /// <summary>
    /// Transform of UPStarBtn.
    /// </summary>
    public Transform ccUPStarBtnTransform
    {
        get
        {
            if (!mUPStarBtnTransform)
            {
                mUPStarBtnTransform = ccUPStarBtn.transform;
            }

            return mUPStarBtnTransform;
        }
    }

    /// <summary>
    /// RectTransform of UPStarBtn.
    /// </summary>
    public RectTransform ccUPStarBtn_RectTransform
    {
        get
        {
            if (mUPStarBtn_RectTransform == null)
            {
                mUPStarBtn_RectTransform = ccUPStarBtn.GetComponent<RectTransform>();
            }

            return mUPStarBtn_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of UPStarBtn.
    /// </summary>
    public CanvasRenderer ccUPStarBtn_CanvasRenderer
    {
        get
        {
            if (mUPStarBtn_CanvasRenderer == null)
            {
                mUPStarBtn_CanvasRenderer = ccUPStarBtn.GetComponent<CanvasRenderer>();
            }

            return mUPStarBtn_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of UPStarBtn.
    /// </summary>
    public Image ccUPStarBtn_Image
    {
        get
        {
            if (mUPStarBtn_Image == null)
            {
                mUPStarBtn_Image = ccUPStarBtn.GetComponent<Image>();
            }

            return mUPStarBtn_Image;
        }
    }

    /// <summary>
    /// CustomButton on UPStarBtn, fetched with GetComponent like the Unity components. A null
    /// result is not stored, so the lookup repeats while the component is absent.
    /// </summary>
    public CustomButton ccUPStarBtn_CustomButton
    {
        get
        {
            if (mUPStarBtn_CustomButton == null)
            {
                mUPStarBtn_CustomButton = ccUPStarBtn.GetComponent<CustomButton>();
            }

            return mUPStarBtn_CustomButton;
        }
    }

    /// <summary>
    /// CanvasGroup of UPStarBtn. Its alpha, interactable and blocksRaycasts settings apply to this
    /// node and all of its children together.
    /// </summary>
    public CanvasGroup ccUPStarBtn_CanvasGroup
    {
        get
        {
            if (mUPStarBtn_CanvasGroup == null)
            {
                mUPStarBtn_CanvasGroup = ccUPStarBtn.GetComponent<CanvasGroup>();
            }

            return mUPStarBtn_CanvasGroup;
        }
    }

    /// <summary>
    /// Node found under the name "UPStarBtnLabel". It is resolved by its own search rather than
    /// through UPStarBtn, even though the names share a prefix.
    /// </summary>
    public GameObject ccUPStarBtnLabel
    {
        get
        {
            if (!mUPStarBtnLabel)
            {
                mUPStarBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UPStarBtnLabel");
            }

            return mUPStarBtnLabel;
        }
    }

    /// <summary>
    /// Transform of UPStarBtnLabel.
    /// </summary>
    public Transform ccUPStarBtnLabelTransform
    {
        get
        {
            if (!mUPStarBtnLabelTransform)
            {
                mUPStarBtnLabelTransform = ccUPStarBtnLabel.transform;
            }

            return mUPStarBtnLabelTransform;
        }
    }

    /// <summary>
    /// RectTransform of UPStarBtnLabel.
    /// </summary>
    public RectTransform ccUPStarBtnLabel_RectTransform
    {
        get
        {
            if (mUPStarBtnLabel_RectTransform == null)
            {
                mUPStarBtnLabel_RectTransform = ccUPStarBtnLabel.GetComponent<RectTransform>();
            }

            return mUPStarBtnLabel_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of UPStarBtnLabel.
    /// </summary>
    public CanvasRenderer ccUPStarBtnLabel_CanvasRenderer
    {
        get
        {
            if (mUPStarBtnLabel_CanvasRenderer == null)
            {
                mUPStarBtnLabel_CanvasRenderer = ccUPStarBtnLabel.GetComponent<CanvasRenderer>();
            }

            return mUPStarBtnLabel_CanvasRenderer;
        }
    }

    /// <summary>
    /// Text of UPStarBtnLabel.
    /// </summary>
    public Text ccUPStarBtnLabel_Text
    {
        get
        {
            if (mUPStarBtnLabel_Text == null)
            {
                mUPStarBtnLabel_Text = ccUPStarBtnLabel.GetComponent<Text>();
            }

            return mUPStarBtnLabel_Text;
        }
    }

    /// <summary>
    /// Shadow of UPStarBtnLabel.
    /// </summary>
    public Shadow ccUPStarBtnLabel_Shadow
    {
        get
        {
            if (mUPStarBtnLabel_Shadow == null)
            {
                mUPStarBtnLabel_Shadow = ccUPStarBtnLabel.GetComponent<Shadow>();
            }

            return mUPStarBtnLabel_Shadow;
        }
    }

    /// <summary>
    /// Node found under the name "Reddot".
    /// </summary>
    public GameObject ccReddot
    {
        get
        {
            // Toggling SetActive on the returned node does not affect this test, because an
            // inactive object is neither null nor destroyed, so the cached reference keeps being
            // returned.
            if (!mReddot)
            {
                mReddot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Reddot");
            }

            return mReddot;
        }
    }

    /// <summary>
    /// Transform of Reddot.
    /// </summary>
    public Transform ccReddotTransform
    {
        get
        {
            if (!mReddotTransform)
            {
                mReddotTransform = ccReddot.transform;
            }

            return mReddotTransform;
        }
    }

    /// <summary>
    /// RectTransform of Reddot.
    /// </summary>
    public RectTransform ccReddot_RectTransform
    {
        get
        {
            if (mReddot_RectTransform == null)
            {
                mReddot_RectTransform = ccReddot.GetComponent<RectTransform>();
            }

            return mReddot_RectTransform;
        }
    }

    /// <summary>
    /// CanvasRenderer of Reddot.
    /// </summary>
    public CanvasRenderer ccReddot_CanvasRenderer
    {
        get
        {
            if (mReddot_CanvasRenderer == null)
            {
                mReddot_CanvasRenderer = ccReddot.GetComponent<CanvasRenderer>();
            }

            return mReddot_CanvasRenderer;
        }
    }

    /// <summary>
    /// Image of Reddot.
    /// </summary>
    public Image ccReddot_Image
    {
        get
        {
            if (mReddot_Image == null)
            {
                mReddot_Image = ccReddot.GetComponent<Image>();
            }

            return mReddot_Image;
        }
    }

    /// <summary>
    /// From here the getters are grouped by kind instead of by node: node lookups first, then
    /// CustomButton, Image, RectTransform, ScrollRectSwapperGrid and Text getters, then Transform
    /// getters. Each one is still built on its node's GameObject property.
    /// </summary>
    public GameObject ccScrollLayer
    {
        get
        {
            if (!mScrollLayer)
            {
                mScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ScrollLayer");
            }

            return mScrollLayer;
        }
    }

    /// <summary>
    /// Node found under the name "BackBtn". Its CustomButton is reached through
    /// ccBackBtn_CustomButton further down.
    /// </summary>
    public GameObject ccBackBtn
    {
        get
        {
            if (!mBackBtn)
            {
                mBackBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BackBtn");
            }

            return mBackBtn;
        }
    }

    /// <summary>
    /// Node found under the name "EquipBtn". It later gains CustomButton, Image and Transform
    /// accessors.
    /// </summary>
    public GameObject ccEquipBtn
    {
        get
        {
            if (!mEquipBtn)
            {
                mEquipBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EquipBtn");
            }

            return mEquipBtn;
        }
    }

    /// <summary>
    /// Node found under the name "Intros01". The five Intros nodes are found by five separate
    /// searches, one literal each.
    /// </summary>
    public GameObject ccIntros01
    {
        get
        {
            if (!mIntros01)
            {
                mIntros01 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros01");
            }

            return mIntros01;
        }
    }

    /// <summary>
    /// Node found under the name "Intros02".
    /// </summary>
    public GameObject ccIntros02
    {
        get
        {
            if (!mIntros02)
            {
                mIntros02 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros02");
            }

            return mIntros02;
        }
    }

    /// <summary>
    /// Node found under the name "Intros03".
    /// </summary>
    public GameObject ccIntros03
    {
        get
        {
            if (!mIntros03)
            {
                mIntros03 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros03");
            }

            return mIntros03;
        }
    }

    /// <summary>
    /// Node found under the name "Intros04".
    /// </summary>
    public GameObject ccIntros04
    {
        get
        {
            if (!mIntros04)
            {
                mIntros04 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros04");
            }

            return mIntros04;
        }
    }

    /// <summary>
    /// Node found under the name "Intros05".
    /// </summary>
    public GameObject ccIntros05
    {
        get
        {
            if (!mIntros05)
            {
                mIntros05 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Intros05");
            }

            return mIntros05;
        }
    }

    /// <summary>
    /// Node found under the name "PreviewBtn".
    /// </summary>
    public GameObject ccPreviewBtn
    {
        get
        {
            if (!mPreviewBtn)
            {
                mPreviewBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PreviewBtn");
            }

            return mPreviewBtn;
        }
    }

    /// <summary>
    /// Node found under the name "RecoverBtn". It has CustomButton and Image accessors further
    /// down.
    /// </summary>
    public GameObject ccRecoverBtn
    {
        get
        {
            if (!mRecoverBtn)
            {
                mRecoverBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RecoverBtn");
            }

            return mRecoverBtn;
        }
    }

    /// <summary>
    /// Node found under the name "AbilityNode". Only a Transform accessor is built on it.
    /// </summary>
    public GameObject ccAbilityNode
    {
        get
        {
            if (!mAbilityNode)
            {
                mAbilityNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityNode");
            }

            return mAbilityNode;
        }
    }

    /// <summary>
    /// Node found under the name "IntrosLayer", with RectTransform and Transform accessors further
    /// down.
    /// </summary>
    public GameObject ccIntrosLayer
    {
        get
        {
            if (!mIntrosLayer)
            {
                mIntrosLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "IntrosLayer");
            }

            return mIntrosLayer;
        }
    }

    /// <summary>
    /// Node found under the name "RBNormal". Only the GameObject is exposed, so callers work with
    /// it directly, for example through SetActive.
    /// </summary>
    public GameObject ccRBNormal
    {
        get
        {
            if (!mRBNormal)
            {
                mRBNormal = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNormal");
            }

            return mRBNormal;
        }
    }

    /// <summary>
    /// Node found under the name "AbilityIcon".
    /// </summary>
    public GameObject ccAbilityIcon
    {
        get
        {
            if (!mAbilityIcon)
            {
                mAbilityIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityIcon");
            }

            return mAbilityIcon;
        }
    }

    /// <summary>
    /// Node found under the name "AbilityPro".
    /// </summary>
    public GameObject ccAbilityPro
    {
        get
        {
            if (!mAbilityPro)
            {
                mAbilityPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityPro");
            }

            return mAbilityPro;
        }
    }

    /// <summary>
    /// Node found under the name "RareBg".
    /// </summary>
    public GameObject ccRareBg
    {
        get
        {
            if (!mRareBg)
            {
                mRareBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RareBg");
            }

            return mRareBg;
        }
    }

    /// <summary>
    /// Node found under the name "ScrollView". Its ScrollRectSwapperGrid is fetched further down.
    /// </summary>
    public GameObject ccScrollView
    {
        get
        {
            if (!mScrollView)
            {
                mScrollView = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ScrollView");
            }

            return mScrollView;
        }
    }

    /// <summary>
    /// Node found under the name "AbilityName".
    /// </summary>
    public GameObject ccAbilityName
    {
        get
        {
            if (!mAbilityName)
            {
                mAbilityName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AbilityName");
            }

            return mAbilityName;
        }
    }

    /// <summary>
    /// Node found under the name "CashLabel".
    /// </summary>
    public GameObject ccCashLabel
    {
        get
        {
            if (!mCashLabel)
            {
                mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel");
            }

            return mCashLabel;
        }
    }

    /// <summary>
    /// The literal "CharacterInroLabel" must match the node's name exactly as spelled, or the
    /// search will not find it.
    /// </summary>
    public GameObject ccCharacterInroLabel
    {
        get
        {
            if (!mCharacterInroLabel)
            {
                mCharacterInroLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterInroLabel");
            }

            return mCharacterInroLabel;
        }
    }

    /// <summary>
    /// Node found under the name "CharacterName".
    /// </summary>
    public GameObject ccCharacterName
    {
        get
        {
            if (!mCharacterName)
            {
                mCharacterName = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterName");
            }

            return mCharacterName;
        }
    }

    /// <summary>
    /// Node found under the name "EquipBtnLabel".
    /// </summary>
    public GameObject ccEquipBtnLabel
    {
        get
        {
            if (!mEquipBtnLabel)
            {
                mEquipBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EquipBtnLabel");
            }

            return mEquipBtnLabel;
        }
    }

    /// <summary>
    /// Node found under the name "RareLabel".
    /// </summary>
    public GameObject ccRareLabel
    {
        get
        {
            if (!mRareLabel)
            {
                mRareLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RareLabel");
            }

            return mRareLabel;
        }
    }

    /// <summary>
    /// Node found under the name "RBNLabel". It is separate from RBNName and RBNIcon and has only a
    /// Text accessor.
    /// </summary>
    public GameObject ccRBNLabel
    {
        get
        {
            if (!mRBNLabel)
            {
                mRBNLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RBNLabel");
            }

            return mRBNLabel;
        }
    }

    /// <summary>
    /// Node found under the name "BoardNode".
    /// </summary>
    public GameObject ccBoardNode
    {
        get
        {
            if (!mBoardNode)
            {
                mBoardNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BoardNode");
            }

            return mBoardNode;
        }
    }

    /// <summary>
    /// Node found under the name "CashBg".
    /// </summary>
    public GameObject ccCashBg
    {
        get
        {
            if (!mCashBg)
            {
                mCashBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashBg");
            }

            return mCashBg;
        }
    }

    /// <summary>
    /// Node found under the name "MapRoot".
    /// </summary>
    public GameObject ccMapRoot
    {
        get
        {
            if (!mMapRoot)
            {
                mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MapRoot");
            }

            return mMapRoot;
        }
    }

    /// <summary>
    /// Node found under the name "PopLayer".
    /// </summary>
    public GameObject ccPopLayer
    {
        get
        {
            if (!mPopLayer)
            {
                mPopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PopLayer");
            }

            return mPopLayer;
        }
    }

    /// <summary>
    /// Node found under the name "RoundCamera". Only its GameObject and Transform are exposed here.
    /// </summary>
    public GameObject ccRoundCamera
    {
        get
        {
            if (!mRoundCamera)
            {
                mRoundCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RoundCamera");
            }

            return mRoundCamera;
        }
    }

    /// <summary>
    /// CustomButton on BackBtn. Reading it triggers the BackBtn name search if that has not run
    /// yet.
    /// </summary>
    public CustomButton ccBackBtn_CustomButton
    {
        get
        {
            if (mBackBtn_CustomButton == null)
            {
                mBackBtn_CustomButton = ccBackBtn.GetComponent<CustomButton>();
            }

            return mBackBtn_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on EquipBtn.
    /// </summary>
    public CustomButton ccEquipBtn_CustomButton
    {
        get
        {
            if (mEquipBtn_CustomButton == null)
            {
                mEquipBtn_CustomButton = ccEquipBtn.GetComponent<CustomButton>();
            }

            return mEquipBtn_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on Intros01. Each Intros button is cached in its own field, so one missing
    /// component does not affect the others.
    /// </summary>
    public CustomButton ccIntros01_CustomButton
    {
        get
        {
            if (mIntros01_CustomButton == null)
            {
                mIntros01_CustomButton = ccIntros01.GetComponent<CustomButton>();
            }

            return mIntros01_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on Intros02.
    /// </summary>
    public CustomButton ccIntros02_CustomButton
    {
        get
        {
            if (mIntros02_CustomButton == null)
            {
                mIntros02_CustomButton = ccIntros02.GetComponent<CustomButton>();
            }

            return mIntros02_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on Intros03.
    /// </summary>
    public CustomButton ccIntros03_CustomButton
    {
        get
        {
            if (mIntros03_CustomButton == null)
            {
                mIntros03_CustomButton = ccIntros03.GetComponent<CustomButton>();
            }

            return mIntros03_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on Intros04.
    /// </summary>
    public CustomButton ccIntros04_CustomButton
    {
        get
        {
            if (mIntros04_CustomButton == null)
            {
                mIntros04_CustomButton = ccIntros04.GetComponent<CustomButton>();
            }

            return mIntros04_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on Intros05.
    /// </summary>
    public CustomButton ccIntros05_CustomButton
    {
        get
        {
            if (mIntros05_CustomButton == null)
            {
                mIntros05_CustomButton = ccIntros05.GetComponent<CustomButton>();
            }

            return mIntros05_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on PreviewBtn.
    /// </summary>
    public CustomButton ccPreviewBtn_CustomButton
    {
        get
        {
            if (mPreviewBtn_CustomButton == null)
            {
                mPreviewBtn_CustomButton = ccPreviewBtn.GetComponent<CustomButton>();
            }

            return mPreviewBtn_CustomButton;
        }
    }

    /// <summary>
    /// CustomButton on RecoverBtn.
    /// </summary>
    public CustomButton ccRecoverBtn_CustomButton
    {
        get
        {
            if (mRecoverBtn_CustomButton == null)
            {
                mRecoverBtn_CustomButton = ccRecoverBtn.GetComponent<CustomButton>();
            }

            return mRecoverBtn_CustomButton;
        }
    }

    /// <summary>
    /// Image of AbilityIcon.
    /// </summary>
    public Image ccAbilityIcon_Image
    {
        get
        {
            if (mAbilityIcon_Image == null)
            {
                mAbilityIcon_Image = ccAbilityIcon.GetComponent<Image>();
            }

            return mAbilityIcon_Image;
        }
    }

    /// <summary>
    /// Image of AbilityPro.
    /// </summary>
    public Image ccAbilityPro_Image
    {
        get
        {
            if (mAbilityPro_Image == null)
            {
                mAbilityPro_Image = ccAbilityPro.GetComponent<Image>();
            }

            return mAbilityPro_Image;
        }
    }

    /// <summary>
    /// Image of EquipBtn. It shares the node with ccEquipBtn_CustomButton but is stored in a
    /// different field.
    /// </summary>
    public Image ccEquipBtn_Image
    {
        get
        {
            if (mEquipBtn_Image == null)
            {
                mEquipBtn_Image = ccEquipBtn.GetComponent<Image>();
            }

            return mEquipBtn_Image;
        }
    }

    /// <summary>
    /// Image of RareBg.
    /// </summary>
    public Image ccRareBg_Image
    {
        get
        {
            if (mRareBg_Image == null)
            {
                mRareBg_Image = ccRareBg.GetComponent<Image>();
            }

            return mRareBg_Image;
        }
    }

    /// <summary>
    /// Image of RecoverBtn.
    /// </summary>
    public Image ccRecoverBtn_Image
    {
        get
        {
            if (mRecoverBtn_Image == null)
            {
                mRecoverBtn_Image = ccRecoverBtn.GetComponent<Image>();
            }

            return mRecoverBtn_Image;
        }
    }

    /// <summary>
    /// RectTransform of Intros01, cached apart from the CustomButton of the same node.
    /// </summary>
    public RectTransform ccIntros01_RectTransform
    {
        get
        {
            if (mIntros01_RectTransform == null)
            {
                mIntros01_RectTransform = ccIntros01.GetComponent<RectTransform>();
            }

            return mIntros01_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of Intros02.
    /// </summary>
    public RectTransform ccIntros02_RectTransform
    {
        get
        {
            if (mIntros02_RectTransform == null)
            {
                mIntros02_RectTransform = ccIntros02.GetComponent<RectTransform>();
            }

            return mIntros02_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of Intros03.
    /// </summary>
    public RectTransform ccIntros03_RectTransform
    {
        get
        {
            if (mIntros03_RectTransform == null)
            {
                mIntros03_RectTransform = ccIntros03.GetComponent<RectTransform>();
            }

            return mIntros03_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of Intros04.
    /// </summary>
    public RectTransform ccIntros04_RectTransform
    {
        get
        {
            if (mIntros04_RectTransform == null)
            {
                mIntros04_RectTransform = ccIntros04.GetComponent<RectTransform>();
            }

            return mIntros04_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of Intros05.
    /// </summary>
    public RectTransform ccIntros05_RectTransform
    {
        get
        {
            if (mIntros05_RectTransform == null)
            {
                mIntros05_RectTransform = ccIntros05.GetComponent<RectTransform>();
            }

            return mIntros05_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of IntrosLayer. It is the same component as ccIntrosLayerTransform when the
    /// node is a UI object, but it is held in a separate field.
    /// </summary>
    public RectTransform ccIntrosLayer_RectTransform
    {
        get
        {
            if (mIntrosLayer_RectTransform == null)
            {
                mIntrosLayer_RectTransform = ccIntrosLayer.GetComponent<RectTransform>();
            }

            return mIntrosLayer_RectTransform;
        }
    }

    /// <summary>
    /// RectTransform of ScrollLayer.
    /// </summary>
    public RectTransform ccScrollLayer_RectTransform
    {
        get
        {
            if (mScrollLayer_RectTransform == null)
            {
                mScrollLayer_RectTransform = ccScrollLayer.GetComponent<RectTransform>();
            }

            return mScrollLayer_RectTransform;
        }
    }

    /// <summary>
    /// ScrollRectSwapperGrid on ScrollView, fetched with the same pattern. A null result makes
    /// every later read call GetComponent again until the component is found.
    /// </summary>
    public ScrollRectSwapperGrid ccScrollView_ScrollRectSwapperGrid
    {
        get
        {
            if (mScrollView_ScrollRectSwapperGrid == null)
            {
                mScrollView_ScrollRectSwapperGrid = ccScrollView.GetComponent<ScrollRectSwapperGrid>();
            }

            return mScrollView_ScrollRectSwapperGrid;
        }
    }

    /// <summary>
    /// Text of AbilityName.
    /// </summary>
    public Text ccAbilityName_Text
    {
        get
        {
            if (mAbilityName_Text == null)
            {
                mAbilityName_Text = ccAbilityName.GetComponent<Text>();
            }

            return mAbilityName_Text;
        }
    }

    /// <summary>
    /// Text of CashLabel.
    /// </summary>
    public Text ccCashLabel_Text
    {
        get
        {
            if (mCashLabel_Text == null)
            {
                mCashLabel_Text = ccCashLabel.GetComponent<Text>();
            }

            return mCashLabel_Text;
        }
    }

    /// <summary>
    /// Text of CharacterInroLabel. It depends on the exact literal used by that node's getter.
    /// </summary>
    public Text ccCharacterInroLabel_Text
    {
        get
        {
            if (mCharacterInroLabel_Text == null)
            {
                mCharacterInroLabel_Text = ccCharacterInroLabel.GetComponent<Text>();
            }

            return mCharacterInroLabel_Text;
        }
    }

    /// <summary>
    /// Text of CharacterName.
    /// </summary>
    public Text ccCharacterName_Text
    {
        get
        {
            if (mCharacterName_Text == null)
            {
                mCharacterName_Text = ccCharacterName.GetComponent<Text>();
            }

            return mCharacterName_Text;
        }
    }

    /// <summary>
    /// Text of EquipBtnLabel.
    /// </summary>
    public Text ccEquipBtnLabel_Text
    {
        get
        {
            if (mEquipBtnLabel_Text == null)
            {
                mEquipBtnLabel_Text = ccEquipBtnLabel.GetComponent<Text>();
            }

            return mEquipBtnLabel_Text;
        }
    }

    /// <summary>
    /// Text of RareLabel.
    /// </summary>
    public Text ccRareLabel_Text
    {
        get
        {
            if (mRareLabel_Text == null)
            {
                mRareLabel_Text = ccRareLabel.GetComponent<Text>();
            }

            return mRareLabel_Text;
        }
    }

    /// <summary>
    /// Text of RBNLabel.
    /// </summary>
    public Text ccRBNLabel_Text
    {
        get
        {
            if (mRBNLabel_Text == null)
            {
                mRBNLabel_Text = ccRBNLabel.GetComponent<Text>();
            }

            return mRBNLabel_Text;
        }
    }

    /// <summary>
    /// Transform of AbilityNode. Its children can be reached through this reference.
    /// </summary>
    public Transform ccAbilityNodeTransform
    {
        get
        {
            if (!mAbilityNodeTransform)
            {
                mAbilityNodeTransform = ccAbilityNode.transform;
            }

            return mAbilityNodeTransform;
        }
    }

    /// <summary>
    /// Transform of BoardNode.
    /// </summary>
    public Transform ccBoardNodeTransform
    {
        get
        {
            if (!mBoardNodeTransform)
            {
                mBoardNodeTransform = ccBoardNode.transform;
            }

            return mBoardNodeTransform;
        }
    }

    /// <summary>
    /// Transform of CashBg.
    /// </summary>
    public Transform ccCashBgTransform
    {
        get
        {
            if (!mCashBgTransform)
            {
                mCashBgTransform = ccCashBg.transform;
            }

            return mCashBgTransform;
        }
    }

    /// <summary>
    /// Transform of EquipBtn. EquipBtn therefore ends up with three cached references
    /// (CustomButton, Image and Transform), each filled on its own first read.
    /// </summary>
    public Transform ccEquipBtnTransform
    {
        get
        {
            if (!mEquipBtnTransform)
            {
                mEquipBtnTransform = ccEquipBtn.transform;
            }

            return mEquipBtnTransform;
        }
    }

    /// <summary>
    /// Transform of IntrosLayer.
    /// </summary>
    public Transform ccIntrosLayerTransform
    {
        get
        {
            if (!mIntrosLayerTransform)
            {
                mIntrosLayerTransform = ccIntrosLayer.transform;
            }

            return mIntrosLayerTransform;
        }
    }

    /// <summary>
    /// Transform of MapRoot.
    /// </summary>
    public Transform ccMapRootTransform
    {
        get
        {
            if (!mMapRootTransform)
            {
                mMapRootTransform = ccMapRoot.transform;
            }

            return mMapRootTransform;
        }
    }

    /// <summary>
    /// Transform of PopLayer. It is reached through ccPopLayer, which runs the name search on first
    /// use.
    /// </summary>
    public Transform ccPopLayerTransform
    {
        get
        {
            if (!mPopLayerTransform)
            {
                mPopLayerTransform = ccPopLayer.transform;
            }

            return mPopLayerTransform;
        }
    }

    /// <summary>
    /// Transform of RoundCamera. Like every Transform getter here, it throws if the node lookup
    /// yielded null.
    /// </summary>
    public Transform ccRoundCameraTransform
    {
        get
        {
            if (!mRoundCameraTransform)
            {
                mRoundCameraTransform = ccRoundCamera.transform;
            }

            return mRoundCameraTransform;
        }
    }

}
