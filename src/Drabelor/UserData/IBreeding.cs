using UniRx;
using VELBEVEX.Network;
using Drabelor.UI;

namespace Drabelor.UserData
{
    /// <summary>
    /// Defines Querying horses
    /// 繁殖用の所持馬を管理するインターフェース
    /// </summary>
    public interface IBreeding
    {

        /// <summary>
        /// 引退して種牡馬になる.
        /// </summary>
        IObservable<CommandBase> RetireToStallion(int horseId);

        /// <summary>
        /// extend picks what is spent: ExtendBy.None spends nothing, Money spends money and Diamond
        /// spends diamonds. sellHorseId and price go in the same call, and the server command comes
        /// back as an observable like the other calls here.
        /// </summary>
        IObservable<CommandBase> RetireToBroodmare(int horseId, ExtendBy extend, int sellHorseId, int price);

        /// <summary>
        /// isMasterBroodmare and price are sent as given, and nothing is checked at this interface
        /// level. The result is the server command as an observable.
        /// </summary>
        IObservable<CommandBase> RetireSell(int horseId, bool isMasterBroodmare, int price);

        /// <summary>
        /// 交配
        /// </summary>
        IObservable<CommandBase> Mate(int fatherId, bool isFatherMaster, int motherId, bool isMotherMaster);

        /// <summary>
        /// Name the specified horseId and name.
        /// </summary>
        IObservable<CommandBase> Name(int horseId, string name);

        /// <summary>
        /// 仔馬を産んだ繁殖牝馬を復活させます
        /// </summary>
        /// <returns>The restore.</returns>
        IObservable<CommandBase> Restore(int baseHorseId, SireRecoveryPresenter.RecoveryListData data);

        /// <summary>
        /// Stable the specified horseId.
        /// </summary>
        IObservable<CommandBase> Stable(int horseId);

        /// <summary>
        /// Trials the voice.
        /// </summary>
        /// <returns>The voice.</returns>
        /// <param name="horseId">Horse identifier.</param>
        /// <param name="name">Name.</param>
        /// <param name="kind">Kind.</param>
        /// <param name="accent">Accent.</param>
        IObservable<CommandBase> TrialVoice(int horseId, string name, int kind, int[] accent);

        /// <summary>
        /// 正式なVoice設定を行う.
        /// </summary>
        /// <returns>The voice.</returns>
        /// <param name="horseId">Horse identifier.</param>
        /// <param name="name">Name.</param>
        IObservable<CommandBase> RegisterVoice(int horseId, string name, int[] accentA, int[] accentB);

        /// <summary>
        /// Trial国で利用するいらすとのURI
        /// </summary>
        /// <returns>The trial UR.</returns>
        /// <param name="kind">Kind.</param>
        string GetTrialURI(int kind);
    }
}
