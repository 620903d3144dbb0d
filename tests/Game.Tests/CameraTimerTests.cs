/*
 * Both tests step EngineLoop.Frame with fixed deltas, so camera positions and level times are
 * exact sums of those steps.
 */
using UnityEngine;
using Xunit;

// The follow camera and the level timer.
public class CameraTimerTests : GameTest
{
    [Fact]
    public void FollowCameraStartsAtTargetPlusOffsetThenMovesByOffsetOverTime()
    {
        GameObject go = new GameObject("FollowCamera");
        go.transform.position = new Vector3(0f, 5f, -10f);
        FollowCamera camera = go.AddComponent<FollowCamera>();
        camera.mStateOffsetY = 2f;
        Transform target = new GameObject("Character").transform;
        target.position = new Vector3(3f, 7f, 1f);

        // With the target at (3, 7, 1) the camera lands on (3, 7, -9): x and y follow the target
        // and z is the target's minus 10.
        camera.SetAndInitTarget(target);
        Assert.True(Vector3.Distance(go.transform.position, new Vector3(3f, 7f, -9f)) < 1e-4f);

        // The offset (0, 1, -1) is added over 1 s: half of it after 0.5 s, all of it after 1 s,
        // and the extra 0.5 s frame moves it no further.
        camera.ChangePosition(new Vector3(0f, 1f, -1f), 1f);
        EngineLoop.Frame(0.5f);
        Assert.True(Vector3.Distance(go.transform.position, new Vector3(3f, 7.5f, -9.5f)) < 1e-4f);
        EngineLoop.Frame(0.5f);
        EngineLoop.Frame(0.5f);
        Assert.True(Vector3.Distance(go.transform.position, new Vector3(3f, 8f, -10f)) < 1e-4f);
    }

    [Fact]
    public void LevelTimeGrowsOnlyWhileTheTimerRunsAndEndTimerResetsIt()
    {
        GameTimeManager timer = GameTimeManager.getInstance();
        EngineLoop.Frame(0.5f);
        // Frames before StartTimer add nothing.
        Assert.Equal(0f, timer.GetLevelTime());

        timer.StartTimer();
        EngineLoop.Frame(0.5f);
        EngineLoop.Frame(0.25f);
        timer.PauseTimer();
        EngineLoop.Frame(0.5f);
        // The 0.5 and 0.25 s frames are counted; the frame while paused is not.
        Assert.Equal(0.75f, timer.GetLevelTime());

        timer.ResumeTimer();
        EngineLoop.Frame(0.25f);
        Assert.Equal(1f, timer.GetLevelTime());

        timer.EndTimer();
        // EndTimer zeroes the time and stops it, so the next frame adds nothing.
        Assert.Equal(0f, timer.GetLevelTime());
        EngineLoop.Frame(0.5f);
        Assert.Equal(0f, timer.GetLevelTime());
    }
}
