namespace Drabelor.UI
{
    /// <summary>
    /// 設備のエラータイプ
    /// </summary>
    public enum FacilityErrorType
    {
        /// <summary>
        /// 厩舎の拡張上限
        /// </summary>
        StallExtensionOver = 1,
        /// <summary>
        /// 繁殖牝馬厩舎の拡張上限
        /// </summary>
        MareStallExtensionOver = 2,
        /// <summary>
        /// 牧場の拡張上限
        /// </summary>
        StableExtensionOver = 3,
        /// <summary>
        /// 厩舎の所持数超過
        /// </summary>
        StallHaveOver = 4,
        /// <summary>
        /// 繁殖牝馬厩舎の所持数超過
        /// </summary>
        MareStallHaveOver = 5,
        /// <summary>
        /// 牧場の所持数超過
        /// </summary>
        StableHaveOver = 6,
        /// <summary>
        /// 所持金不足
        /// </summary>
        ShortageMoney = 7,
        /// <summary>
        /// ダイヤ不足
        /// </summary>
        ShortageDiamond = 8,
    }
}
