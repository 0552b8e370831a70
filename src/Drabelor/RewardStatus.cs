namespace Drabelor
{
    public enum RewardStatus
    {
        None = 1,    //なし
        Standby,     //受取待ち
        Clear,       //受け取り済み

        /// <summary>
        /// Num is 4, one past Clear (3).
        /// </summary>
        Num,    // enum項目数
    }
}
