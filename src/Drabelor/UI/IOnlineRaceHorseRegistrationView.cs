using DG.Tweening;


namespace Drabelor.UI
{
    /// <summary>
    /// オンラインレースの登録馬のビューのインターフェイスです
    /// </summary>
    public interface IOnlineRaceHorseRegistrationView
    {
        /// <summary> 
        ///  馬の追加
        /// </summary>
        /// <param name="horse">オンラインレースの競走馬</param>
        /// <param name="number">オンラインレースの馬のナンバー</param>
        void AddHorse(OnlineHorse horse, int number);

        /// <summary>
        ///  削除する処理  
        /// </summary>
        /// <param name="horse">オンラインレースの競走馬</param>
        void DeleteHorse(OnlineHorse horse);

        /// <summary>
        /// クリアする処理
        /// </summary>
        void ClearHorse();

        /// <summary>
        /// 枠の追加
        /// </summary>
        /// <param name="from">何番目か</param>
        /// <param name="to"></param>
        void AddFrame(int from, int to);

        /// <summary>
        /// 馬数の設定
        /// </summary>
        /// <param name="numerator">分子</param>
        /// <param name="denominator">分母</param>
        void SetHorseNum(int numerator, int denominator);
    }
}
