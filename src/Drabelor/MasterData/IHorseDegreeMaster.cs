namespace Drabelor.MasterData
{
    /// <summary>
    /// 最高階級賞勝利ログ用
    /// </summary>
    public interface IHorseDegreeMaster
    {
        /// <summary>
        /// 競走馬ログ情報を返す
        /// </summary>
        HorseTitleData GetHorseDegree(int horseId);
        /// <summary>
        /// 最高階級賞勝利ログデータを設定する
        /// </summary>
        void SetData(HorseTitle title);
    }
}
