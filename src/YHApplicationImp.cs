// The platform the game ships for: Android.
public class YHApplicationImp : YHApplicationAndroidImp
{
    public override void ShowIncentivizedAdForTag(string tag, System.Action<bool> completed, float maxWaitingtimeForRewards)
    {
        // a reward counts only if reported during this show
        HasGettedADRewards = false;
        base.ShowIncentivizedAdForTag(tag, completed, maxWaitingtimeForRewards);
    }
}
