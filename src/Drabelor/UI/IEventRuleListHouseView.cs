using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントルール（種牡馬）ビュー
    /// </summary>
    public interface IEventRuleListHouseView
    {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="horse">競走馬情報</param>
        /// <param name="eventHorse">競走馬イベント情報</param>
        void Initialize(RaceHorseParam horse, EventHorseParam eventHorse);
    }
}
