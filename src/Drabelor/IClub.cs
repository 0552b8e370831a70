/*
 * Declares the club service contract. It has a large set of settable club properties (profile,
 * members, facilities, silks and horse gear, gacha, trade and jockeys), a member lookup, and a
 * UniRx observable for each club server call. The regions split the properties into stored and not
 * stored. Most calls emit a CommandBase, while water farm, search, entry, gacha execution, invest
 * and request list emit typed results.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

using UniRx;
using VELBEVEX.Network;
using RSG;

using Turf;
using Drabelor.UserData;
using Drabelor.Views;
using Drabelor.UI;

using RaceMode = Turf.RaceMode;

namespace Drabelor
{
    /// <summary>
    /// Because IClub inherits IShop, a club object can be passed wherever a shop is expected.
    /// </summary>
    public interface IClub : IShop
    {
        #region 保存されるデータ
        /// <summary>
        /// Id is settable, yet calls such as ClubBreakup, ClubTransfer, ClubFire and ClubInvest
        /// take the club id as an argument rather than reading this property.
        /// </summary>
        int Id { get; set; }
        string ClubName { get; set; }
        long ClubMoney { get; set; }
        long ClubTotalPrize { get; set; }
        int ClubCondition { get; set; }
        int ClubJoinSetting { get; set; }
        int ClubPolicy { get; set; }
        string Description { get; set; }
        /// <summary>
        /// MemberNum and MaxMemberNum are plain settable counts; nothing in the contract ties
        /// MemberNum to the length of Members.
        /// </summary>
        int MemberNum { get; set; }
        int MaxMemberNum { get; set; }
        int MaxSubManagerNum { get; set; }
        /// <summary>
        /// Members and Requests both hold Friend objects. GetMember, ClubAccept, ClubFire and
        /// ClubInvite all identify a user by string id.
        /// </summary>
        List<Friend> Members { get; set; }
        List<Friend> Requests { get; set; }
        long Prize { get; set; }
        /// <summary>
        /// DegreePoing is a long, like ClubMoney, ClubTotalPrize and Prize.
        /// </summary>
        long DegreePoing { get; set; }

        /// <summary>
        /// Facility levels are stored as an array, but ClubUpdateFacilitys sends four named levels
        /// (walking, track, ground and gate) as separate arguments.
        /// </summary>
        int[] FacilityLevels { get; set; }
        int FacilityPoint { get; set; }
        int MaxFacilityPoint { get; set; }

        /// <summary>
        /// These fourteen silk and gear values line up, in the same order, with ClubEquipment's
        /// parameters after clubId.
        /// </summary>
        int WearPattern { get; set; }
        int SleevePattern { get; set; }
        int WearBaseColor { get; set; }
        int WearPatternColor { get; set; }
        int SleeveBaseColor { get; set; }
        int SleevePatternColor { get; set; }
        int Blinker { get; set; }
        int Cheek { get; set; }
        int Hood { get; set; }
        int Earmuff { get; set; }
        int Pacifier { get; set; }
        int ShadowRoll { get; set; }
        int BandageF { get; set; }
        int BandageR { get; set; }

        List<Horse> StackHorses { get; set; }

        ClubRankingParam RankingParam { get; set; }

        ClubFacilityMaster FacilityTable { get; set; }

        List<ClubGachaParam> ClubGachaList { get; set; }

        /// <summary>
        /// The reset flag and cost sit beside ClubGachaReset, which itself takes no arguments.
        /// </summary>
        bool IsClubGachaReset { get; set; }

        int ClubGachaResetCost { get; set; }

        /// <summary>
        /// Start and end dates are held as plain int values rather than DateTime.
        /// </summary>
        int ClubGachaStartDate { get; set; }

        int ClubGachaEndDate { get; set; }

        List<ClubTradeParam> TradeMaster { get; set; }
        #endregion

        /// <summary> メンバーをIDで検索 </summary>
        Friend GetMember(string id);

        #region WebAPIが必要なメソッドのプロトタイプ宣言
        /// <summary> クラブトップ </summary>
        IObservable<CommandBase> ClubTop();

        /// <summary> クラブ施設更新 </summary>
        IObservable<CommandBase> ClubUpdateFacilitys(int walking, int track, int ground, int gate);

        /// <summary> クラブ井戸くみ </summary>
        IObservable<ClubWaterFarm.ResponseBody.BasicData> WaterFarm();
        #endregion

        #region 保存されないプロパティ

        /// <summary>
        /// These are three contribution totals, each a long, in the region the file marks as not
        /// stored.
        /// </summary>
        long ClubNextTotalContribution { get; set; }

        long ClubTotalContribution { get; set; }

        long Club0TotalContribution { get; set; }

        /// <summary>
        /// CanWaterFarm and FarmCountYesterday are settable state beside WaterFarm, whose reply is
        /// a typed BasicData instead of a CommandBase.
        /// </summary>
        bool CanWaterFarm { get; set; }

        int FarmCountYesterday { get; set; }
        long TotalPrize { get; set; }
        int Level { get; set; }

        /// <summary>
        /// ShopData is restated from IShop with the same type, so one public property in an
        /// implementing class serves both interfaces.
        /// </summary>
        ShopParam ShopData { get; set; }

        /// <summary>
        /// IsTransfer is a plain flag; ClubTransfer and ClubAcceptTransfer are the calls that send
        /// a transfer and answer it.
        /// </summary>
        bool IsTransfer { get; set; }

        bool IsJockeyEvent { get; set; }

        /// <summary>
        /// Jockeys, JockeyReward and ClubJockeySkillTable are settable state. ClubJockeySetting
        /// sends a whole ClubJockeyParam rather than an id.
        /// </summary>
        List<ClubJockeyParam> Jockeys { get; set; }

        ClubJockeyRewardParam JockeyReward { get; set; }

        ClubJockeySkillMaster ClubJockeySkillTable { get; set; }

        #endregion // #region 保存されないプロパティ



        #region ショップ関係

        /// <summary>
        /// The trade calls take different arguments: entry takes a horse id, purchase takes a Horse
        /// object, and inventory takes none.
        /// </summary>
        IObservable<CommandBase> ClubTradeEntry(int horseId);
        IObservable<CommandBase> ClubTradePurchase(Horse horse);
        IObservable<CommandBase> ClubTradeInventory();
        #endregion // #region ショップ

        #region WebAPIが必要なメソッドのプロトタイプ宣言
        /// <summary> クラブ作成申請 </summary>
        IObservable<CommandBase> ClubCreate(string name, int condition, int policy, string comment, int joinSetting);

        /// <summary> クラブ解散申請 </summary>
        IObservable<CommandBase> ClubBreakup(int clubId);

        /// <summary> クラブ脱退申請 </summary>
        IObservable<CommandBase> ClubLeave(bool force);

        /// <summary> クラブ譲渡命令 </summary>
        IObservable<CommandBase> ClubTransfer(int clubId, string userId, int position);

        /// <summary> クラブ譲渡命令承認 </summary>
        IObservable<CommandBase> ClubAcceptTransfer(int clubId, bool isAcceptance);

        /// <summary> クラブ設定変更 </summary>
        IObservable<CommandBase> ClubSetting(string name, int condition, int policy, string comment, int joinSetting);

        /// <summary> クラブ装備 </summary>
        IObservable<CommandBase> ClubEquipment(int clubId, int wearPattern, int sleevePattern, int wearBaseColor, int wearPatternColor, int sleeveBaseColor, int sleevePatternColor, int blinker, int cheek, int hood, int earmuff, int pacifier, int shadowRoll, int bandageF, int bandageR);

        /// <summary> クラブ検索 </summary>
        IObservable<VELBEVEX.Network.Common.ClubInfoData[]> ClubSearch(int policy, int condition, int clubId = 0);

        /// <summary> クラブ参加申請 </summary>
        IObservable<ClubEntry.ResponseBody.BasicData> ClubEntry(int clubId);

        /// <summary> クラブ申請承認/未承認 </summary>
        IObservable<CommandBase> ClubAccept(string userId, bool isAcceptance);

        /// <summary> クラブメンバー追放 </summary>
        IObservable<CommandBase> ClubFire(string userId, int clubId);

        /// <summary> クラブメンバー一覧 </summary>
        IObservable<CommandBase> ClubMember(int clubId);

        /// <inheritdoc/>
        IObservable<CommandBase> ShopInventory();

        /// <inheritdoc/>
        IObservable<CommandBase> ShopPurchase(int itemId, int num);

        /// <summary> クラブガチャ一覧 </summary>
        IObservable<CommandBase> ClubGachaInventory();
        /// <summary> クラブガチャ実行 </summary>
        IObservable<ClubGachaExecution> ClubGachaExecution();
        /// <summary> クラブガチャ入れ替え </summary>
        IObservable<CommandBase> ClubGachaReset();
        /// <summary> クラブ招待実行 </summary>
        IObservable<CommandBase> ClubInvite(string userId);
        /// <summary> クラブ出資 </summary>
        IObservable<ClubInvest> ClubInvest(int clubId, int investment);
        /// <summary> クラブランキング </summary>
        IObservable<CommandBase> ClubRanking(ClubRankingType type, RankingSeasonType season, RankingRangeType range);
        /// <summary> ランキング報酬一覧 </summary>
        IObservable<CommandBase> ClubRankingRewardInventory(ClubRankingType type, RankingSeasonType season);
        /// <summary> ランキング報酬受取 </summary>
        IObservable<CommandBase> ClubRankingRewardGet(ClubRankingType type, RankingSeasonType season, int[] idList);
        /// <summary> ジョッキー一覧 </summary>
        IObservable<CommandBase> ClubJockeyInventory();
        /// <summary> ジョッキー設定 </summary>
        IObservable<CommandBase> ClubJockeySetting(ClubJockeyParam jockey);
        /// <summary> ジョッキー報酬一覧 </summary>
        IObservable<CommandBase> ClubJockeyRewardInventory(int jockeyId, bool isCurrent);
        /// <summary> ジョッキー報酬受取 </summary>
        IObservable<CommandBase> ClubJockeyRewardGet(int jockeyId, int rewardId);
        /// <summary> ジョッキー報酬受取(全部) </summary>
        IObservable<CommandBase> ClubJockeyRewardAllGet(int jockeyId);
        /// <summary> 勧誘待ちフラグの設定 </summary>
        IObservable<CommandBase> ClubInviteFlagSetting(bool waits_for_invitation);
        /// <summary> 加入申請中クラブ一覧 </summary>
        IObservable<ClubRequestList> ClubRequestList();
        /// <summary> 招待申請の承認 </summary>
        IObservable<CommandBase> ClubAcceptInvite(int clubId, bool isAcceptance);
        /// <summary> 加入申請の取消 </summary>
        IObservable<CommandBase> ClubCancelEntry();
        /// <summary> クラブシルク使用/非使用 </summary>
        IObservable<CommandBase> ClubChangeSilks(bool isClubSilks);
        /// <summary> クラブ装備適用/非適用 </summary>
        IObservable<CommandBase> ClubChangeHorseLooks(bool isClubHorseLooks);
        #endregion
    }
}
