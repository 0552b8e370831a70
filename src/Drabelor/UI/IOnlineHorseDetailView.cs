using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// オンラインレースの詳細画面のビューのインターフェイスです
    /// </summary>
    public interface IOnlineHorseDetailView
    {
        /// <summary>
        /// オンフラインレースのビューをオープンする
        /// </summary>
        /// <param name="horse">オンラインの馬情報</param>
        void Open(OnlineHorse horse);

        /// <summary>
        /// 馬情報を更新する
        /// </summary>
        /// <param name="horse">オンラインの馬情報</param>
        void UpdateHorse(OnlineHorse horse);

        /// <summary>
        /// オンラインレースの詳細画面のビューのクローズ
        /// </summary>
        void Close();
    }
}
