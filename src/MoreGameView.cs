/*
 * Shows one promoted game: it fills the Title and Description texts, plays the game's video into a
 * temporary render texture, and opens the game's url on click. The static sLastMoreGameView tracks
 * the single live view; it is set in Awake and cleared in OnDestroy. The static onDisplay and
 * onClick events let the manager report tracking.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class MoreGameView : MonoBehaviour {
    public static MoreGameView sLastMoreGameView = null;
    public static System.Action<MoreGameGroup> onDisplay = null;
    public static System.Action<MoreGameGroup> onClick = null;

    private RenderTexture mVideoRT = null;
    private MoreGameGroup mMoreGameGroup = null;

    void Awake() {
        sLastMoreGameView = this;
    }

    /// <summary>
    /// Sets the group back to Free so it can be shown again, and returns the temporary texture to
    /// Unity's pool.
    /// </summary>
    void OnDestroy() {
        sLastMoreGameView = null;
        if (moreGameGroup) {
            moreGameGroup.state = MoreGameState.Free;
        }
        if (mVideoRT) {
            RenderTexture.ReleaseTemporary(mVideoRT);
        }
    }

    public MoreGameGroup moreGameGroup {
        get => mMoreGameGroup;
        // Assigning a group does all of the view's setup: it marks the group Displaying, counts a
        // play, fires onDisplay, then wires the click handler, text and video.
        set {
            mMoreGameGroup = value;
            mMoreGameGroup.state = MoreGameState.Displaying;
            mMoreGameGroup.playTimes += 1;
            onDisplay?.Invoke(mMoreGameGroup);

            gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
            SetText("Description", value.material.description);
            SetText("Title", value.material.title);
            
            VideoPlayer vp = transform.Find("VideoPlayer").GetComponent<VideoPlayer>();
            RawImage ri = vp.GetComponent<RawImage>();
            Vector2 videoSize = vp.GetComponent<RectTransform>().rect.size;
            // The texture size is the rect size truncated to ints, so a 320.7 by 180.2 rect gives
            // a 320 by 180 texture.
            mVideoRT = RenderTexture.GetTemporary((int)videoSize.x, (int)videoSize.y);
            ri.color = Color.white;
            ri.texture = mVideoRT;
            vp.targetTexture = mVideoRT;
            vp.source = VideoSource.Url;
            vp.url = mMoreGameGroup.material.videoFilePath;
            vp.isLooping = true;
            vp.playOnAwake = true;
            vp.Play();
        }
    }

    private void OnClick() {
        Application.OpenURL(moreGameGroup.material.url);
        onClick?.Invoke(mMoreGameGroup);
    }

    /// <summary>
    /// A missing child or a child without a Text component is skipped.
    /// </summary>
    private void SetText(string nodeName, string text) {
        Transform t = transform.Find(nodeName);
        Text textComponent = t ? t.GetComponent<Text>() : null;
        if (textComponent) {
            textComponent.text = text;
        }
    }
}
