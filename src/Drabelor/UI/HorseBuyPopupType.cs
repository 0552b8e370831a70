namespace Drabelor.UI
{
    /// <summary>
    /// 競走馬購入ポップアップのタイプ
    /// </summary>
    public enum HorseBuyPopupType
    {
        /// <summary>
        /// 購入
        /// </summary>
        Buy = 1,
        /// <summary>
        /// 購入結果
        /// </summary>
        Result = 2,
        /// <summary>
        /// キャンセル
        /// </summary>
        Cancel = 3,
        /// <summary>
        /// ダイヤで購入
        /// </summary>
        DiamondBuy = 4,
        /// <summary>
        /// 所持金で購入
        /// </summary>
        MoneyBuy = 5,
        /// <summary>
        /// ダイヤ購入の結果
        /// </summary>
        DiamondResult = 6,
        /// <summary>
        /// ダイヤ購入のキャンセル
        /// </summary>
        DiamondCancel = 7,
    }
}
