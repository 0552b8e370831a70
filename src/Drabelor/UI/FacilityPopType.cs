namespace Drabelor.UI
{
    /// <summary>
    /// 設備ポップアップのタイプ
    /// </summary>
    public enum FacilityPopType
    {
        /// <summary>
        /// 厩舎の拡張
        /// </summary>
        StallExtension = 1,
        /// <summary>
        /// 繁殖牝馬厩舎の拡張
        /// </summary>
        MareStallExtension = 2,
        /// <summary>
        /// 牧場の拡張
        /// </summary>
        StableExtension = 3,
        /// <summary>
        /// 厩舎の更新
        /// </summary>
        StallUpdate = 4,
        /// <summary>
        /// 繁殖牝馬厩舎の更新
        /// </summary>
        MareStallUpdate = 5,
        /// <summary>
        /// 牧場の更新
        /// </summary>
        StableUpdate = 6,
    }
}
