using UnityEngine;
using Xunit;

// The popups' prefabs are not written here: what runs without one is PopupPanel's show/hide (its rewarded-ad rule is in AppServicesTests).
public class PopupTests : GameTest
{
    [Fact]
    public void PanelFadesAndScalesInThenHidesAndIsDestroyed()
    {
        var panel = new GameObject("Panel").AddComponent<PopupPanel>();
        panel.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
        var group = panel.GetComponent<CanvasGroup>();
        // The panel starts transparent; within 0.5 s it reaches full alpha and scale 1.
        Assert.Equal(0f, group.alpha);

        Run(0.5f);
        Assert.Equal(1f, group.alpha, 3);
        Assert.Equal(1f, panel.transform.localScale.x, 3);

        panel.Hide();
        Run(0.5f);
        // Unity's == reports a destroyed object as null.
        Assert.True(panel == null);
    }
}
