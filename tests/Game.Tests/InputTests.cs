/*
 * Drives CustomButton by calling its pointer handlers directly with PointerEventData whose
 * pointerEnter says where the pointer is. The button's callbacks append their names to mEvents, so
 * the tests can check the exact order. Vibration is counted from the recorded Java calls, and
 * sound from playing AudioSources under GameApplication. A 0.2-second frame after each step lets
 * the press or release animation finish before the scale, alpha or position is checked. The last
 * test checks that UGUIEvent passes its handlers' event object to the subscribed delegates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// CustomButton's touch rules and UGUIEvent's full-screen handlers.
public class InputTests : GameTest
{
    /// <summary>
    /// The callback names in the order they fired.
    /// </summary>
    private readonly List<string> mEvents = new List<string>();
    /// <summary>
    /// A child of the button: a pointer over it counts as over the button.
    /// </summary>
    private GameObject mLabel;

    // A booted game (sound and vibration go through GameApplication) and a started button with a label child.
    private CustomButton BootWithButton(CustomButton.TouchAction action)
    {
        Boot();
        // The calls made during boot are cleared so that only the button's vibrations are counted.
        Run(0.1f);
        AndroidJavaObject.Calls.Clear();
        GameObject go = new GameObject("Btn");
        mLabel = new GameObject("Label");
        mLabel.transform.parent = go.transform;
        CustomButton button = go.AddComponent<CustomButton>();
        button.touchAction = action;
        button.onTouchBegin = () => mEvents.Add("begin");
        button.onClick = () => mEvents.Add("click");
        button.onTouchEnd = () => mEvents.Add("end");
        // One frame so the button's start-up code runs before any touch.
        EngineLoop.Frame(0.1f);
        return button;
    }

    /// <summary>
    /// pointerPress is always the button; pointerEnter decides whether the pointer counts as over
    /// it (the label or the button) or off it (another object or null).
    /// </summary>
    private PointerEventData Pointer(CustomButton button, GameObject over)
    {
        return new PointerEventData(null) { pointerPress = button.gameObject, pointerEnter = over };
    }

    private static int Vibrations()
    {
        // Each light tap vibration appears as this exact call text.
        return AndroidJavaObject.Calls.Count(c => c == "[Java] TapticImpactLight()");
    }

    private static int ButtonSounds()
    {
        // Counts playing sources whose clip is "button_001" among GameApplication's children.
        return GameApplication.Instance.GetComponentsInChildren<AudioSource>().Count(s => s.isPlaying && s.clip.name == "button_001");
    }

    [Fact]
    public void PressScalesUpPlaysSoundAndVibratesReleaseOnButtonClicksThenEnds()
    {
        CustomButton button = BootWithButton(CustomButton.TouchAction.Scale);

        // A press fires onTouchBegin only; the click waits for the release. After the frame, the
        // Scale action has grown the button to 1.05.
        button.OnPointerDown(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);
        Assert.Equal(new[] { "begin" }, mEvents);
        Assert.Equal(1, ButtonSounds());
        Assert.Equal(1, Vibrations());
        Assert.Equal(1.05f, button.transform.localScale.x, 4);

        // Releasing over the button fires onClick before onTouchEnd, and the scale returns to 1.
        button.OnPointerUp(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);
        Assert.Equal(new[] { "begin", "click", "end" }, mEvents);
        Assert.Equal(1f, button.transform.localScale.x, 4);

        // without onClick the release hands the pointer to onClickedEvent
        button.onClick = null;
        PointerEventData clicked = null;
        button.onClickedEvent = e => clicked = e;
        // Here pointerEnter is the button itself, which also counts as over it.
        PointerEventData up = Pointer(button, button.gameObject);
        button.OnPointerDown(up);
        button.OnPointerUp(up);
        // The same PointerEventData object passed to OnPointerUp reaches onClickedEvent.
        Assert.Same(up, clicked);
    }

    [Fact]
    public void DraggingOffReleasesWithoutClickAndDraggingBackPressesAgain()
    {
        // With the Fade action the button has a CanvasGroup, and it dims to 0.3 while pressed.
        CustomButton button = BootWithButton(CustomButton.TouchAction.Fade);
        CanvasGroup group = button.GetComponent<CanvasGroup>();
        GameObject elsewhere = new GameObject("Elsewhere");

        button.OnPointerDown(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);
        Assert.Equal(0.3f, group.alpha, 4);

        // Dragging off the button ends the touch without a click and restores full alpha.
        button.OnDrag(Pointer(button, elsewhere));
        EngineLoop.Frame(0.2f);
        Assert.Equal(new[] { "begin", "end" }, mEvents);
        Assert.Equal(1f, group.alpha, 4);

        // Dragging back counts as a new press: begin fires again, the button dims again and it
        // vibrates a second time.
        button.OnDrag(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);
        Assert.Equal(new[] { "begin", "end", "begin" }, mEvents);
        Assert.Equal(0.3f, group.alpha, 4);
        Assert.Equal(2, Vibrations());

        // Dragging off to nothing and releasing there ends the touch, but no click is added.
        button.OnDrag(Pointer(button, null));
        button.OnPointerUp(Pointer(button, null));
        Assert.Equal(new[] { "begin", "end", "begin", "end" }, mEvents);
    }

    [Fact]
    public void DoUnTouchReleasesWithoutClick()
    {
        CustomButton button = BootWithButton(CustomButton.TouchAction.UpMove);

        button.OnPointerDown(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);
        // While pressed, UpMove shifts the button's local position to (2,9,0).
        Assert.True(Vector3.Distance(button.transform.localPosition, new Vector3(2f, 9f, 0f)) < 1e-4f);

        // DoUnTouch ends the touch and moves the button back. The release that follows, although
        // it is over the button, adds neither a click nor a second end.
        button.DoUnTouch();
        EngineLoop.Frame(0.2f);
        Assert.True(Vector3.Distance(button.transform.localPosition, Vector3.zero) < 1e-4f);
        button.OnPointerUp(Pointer(button, mLabel));
        Assert.Equal(new[] { "begin", "end" }, mEvents);
    }

    [Fact]
    public void DisabledButtonIgnoresTouches()
    {
        CustomButton button = BootWithButton(CustomButton.TouchAction.Scale);
        // Once disabled, the button fires no callback, sound or vibration for down, drag or up,
        // and its scale stays at one.
        button.setEnable(false);

        button.OnPointerDown(Pointer(button, mLabel));
        button.OnDrag(Pointer(button, mLabel));
        button.OnPointerUp(Pointer(button, mLabel));
        EngineLoop.Frame(0.2f);

        Assert.Empty(mEvents);
        Assert.Equal(0, ButtonSounds());
        Assert.Equal(0, Vibrations());
        Assert.Equal(Vector3.one, button.transform.localScale);
    }

    [Fact]
    public void UGUIEventHandlersReachTheirDelegates()
    {
        UGUIEvent screen = new GameObject("FullScreenEvent").AddComponent<UGUIEvent>();
        // Called with no handler subscribed, this must not throw.
        screen.OnPointerDown(new PointerEventData(null));

        var seen = new List<(string, PointerEventData)>();
        screen.onPointerDown += e => seen.Add(("down", e));
        screen.onDrag += e => seen.Add(("drag", e));
        screen.onPointerUp += e => seen.Add(("up", e));
        PointerEventData ped = new PointerEventData(null) { position = new Vector2(10, 20) };
        screen.OnPointerDown(ped);
        screen.OnDrag(ped);
        screen.OnPointerUp(ped);

        // Each handler receives the same event object, in the order of the calls.
        Assert.Equal(new[] { ("down", ped), ("drag", ped), ("up", ped) }, seen);
    }
}
