namespace Drabelor.UI
{
    /// <summary>
    /// The user's experience toward the next rank.
    /// </summary>
    public class UserExpGauge : RangesBasedLevelGaugeBase
    {
    }
}
