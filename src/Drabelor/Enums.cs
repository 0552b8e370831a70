/*
 * Defines the game's shared enums for items, mating, rankings, reviews, seasons, text windows and
 * tickers. Most start at 1, so 0 matches no member in those, and several end with a Num member.
 */
#pragma warning disable 1591

namespace Drabelor
{
    /// <summary> アイテムの効果 </summary>
    public enum ItemEffect
    {
        HorseWeight = 1,
        /// <summary>
        /// Num takes the value after the last real member, here 2, since HorseWeight is 1.
        /// </summary>
        Num,    // enum項目数
    }

    /// <summary> アイテムの種類 </summary>
    public enum ItemTypeNum
    {
        Diamond = 1,
        Money,
        Exp,
        Fp,
        Item,
        Stallion,
        Jocky,
        Broodmare,
        SmallHorse,
        GachaTicket,
        ClubPoint,
        StallionCapacity,
        /// <summary>
        /// Counting begins at 1, so Num is 13 while there are 12 real members; a loop from 1 to
        /// below Num visits each of them.
        /// </summary>
        Num,    // enum項目数
    }

    /// <summary> 配合の種類 </summary>
    public enum MatingType
    {
        OutBleed = 1,
        InBleed,
        Special,
        Factor,
        Nicks,
    }

    /// <summary> 新しい小馬の入手経路 </summary>
    public enum NewSmallHorse
    {
        Birth = 1,
        Broker,
    }

    public enum OnlineRaceRankingRangeType
    {
        Total = 1,
        Order,
        Num,    // enum項目数
    }

    public enum OnlineRaceRankingTargetType
    {
        User = 1,
        Club,
        Num,    // enum項目数
    }

    public enum OnlineRaceRankingType
    {
        Prize = 1,
        RaceNum,
        Win,
        Num,    // enum項目数
    }

    /// <summary> レビュー依頼のきっかけ </summary>
    public enum ReviewType
    {
        /// <summary>
        /// ReviewType starts at 0, unlike most of the enums around it, so G1 is 0 and Login is 4.
        /// </summary>
        G1 = 0,
        Gacha,
        Story,
        ClubGacha,
        Login,
    }

    public enum ScenarioType
    {
        Main = 1,
        Sub,
    }

    /// <summary> 季節 </summary>
    public enum Season
    {
        Spring = 1,
        Summer,
        Fall,
        Winter,
        Num,    // enum項目数
    }

    public enum TargetType
    {
        Button = 0,
        Toggle,
    }

    /// <summary> テキストウィンドウの種類 </summary>
    public enum TextWindowType
    {
        privacy = 1,
        Copywriter,
        Support,
        Commerce,
        Settlement,
        Law,
        Contract,
    }

    /// <summary> ティッカーを表示する場面 </summary>
    public enum TickerScene
    {
        /// <summary>
        /// All is 0 and the five scenes run from 1 to 5, so Num is 6 here.
        /// </summary>
        All = 0,
        Home,
        Stable,
        OnlineRace,
        Club,
        Gacha,
        Num,    // enum項目数
    }
}
