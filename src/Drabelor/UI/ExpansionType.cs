namespace Drabelor.UI
{
    /// <summary>
    /// 拡張のタイプ
    /// </summary>
    public enum ExpansionType
    {
        /// <summary>
        /// オンライン競走馬の登録数
        /// </summary>
        NumberOfOnlineHorse = 0,
        /// <summary>
        /// エントリー数
        /// </summary>
        NumberOfEntry = 1,
    }
}
