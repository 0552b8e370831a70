namespace Drabelor.UI
{
    /// <summary>
    /// The online rank points toward the next rank.
    /// </summary>
    public class RankPtMarkerGauge : RangesBasedLevelGaugeBase
    {
    }
}
