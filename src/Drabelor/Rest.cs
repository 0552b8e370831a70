#pragma warning disable 1591

using VELBEVEX.Network;

namespace Drabelor
{
    public interface IRest
    {
        /// <summary> 休養 </summary>
        UniRx.IObservable<TrainingRest.ResponseBody.BasicData> DoRest(int horseId, RestSelectItem rest);
    }

    /// <summary> 休養の種類 </summary>
    public enum RestSelectItem
    {
        /// <summary>
        /// AMonth is 1 and Spa is 3, so zero matches no rest option.
        /// </summary>
        AMonth = 1,     // 1ヶ月
        ThreeMonth,     // 3ヶ月
        Spa,            // 温泉
    }
}
