/*
 * Holds the user's club state as plain settable properties behind IClub and implements only two of
 * its server calls. ClubEquipment sends the club's silks and tack values as a network command.
 * ClubChangeHorseLooks sends the user's choice and stores it on the user once the request emits.
 * Every other call throws NotSupportedException as soon as it is called, before any observable
 * exists. A caller's observable error handling therefore never sees these failures; only a try
 * around the call does.
 */
using System;
using System.Collections.Generic;
using Drabelor.UserData;
using Turf;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor
{
    /// <summary>
    /// The user's club: its profile, silks and tack, and its server calls. Members that no screen
    /// here uses are plain values, or throw NotSupportedException.
    /// </summary>
    public class Club : IClub
    {
        // IClub
        public int Id { get; set; }
        /// <summary>
        /// The profile values keep whatever a caller sets; nothing in this class fills them from
        /// the server.
        /// </summary>
        public string ClubName { get; set; }
        public long ClubMoney { get; set; }
        public long ClubTotalPrize { get; set; }
        public int ClubCondition { get; set; }
        public int ClubJoinSetting { get; set; }
        public int ClubPolicy { get; set; }
        public string Description { get; set; }
        public int MemberNum { get; set; }
        public int MaxMemberNum { get; set; }
        public int MaxSubManagerNum { get; set; }
        /// <summary>
        /// Members and Requests stay null until set, and GetMember does not search them.
        /// </summary>
        public List<Friend> Members { get; set; }
        public List<Friend> Requests { get; set; }
        public long Prize { get; set; }
        public long DegreePoing { get; set; }
        /// <summary>
        /// Null until set; nothing here checks its length against a number of facilities.
        /// </summary>
        public int[] FacilityLevels { get; set; }
        public int FacilityPoint { get; set; }
        public int MaxFacilityPoint { get; set; }
        /// <summary>
        /// These silks values are never written by ClubEquipment, which only sends its arguments,
        /// so they change only when a caller sets them.
        /// </summary>
        public int WearPattern { get; set; }
        public int SleevePattern { get; set; }
        public int WearBaseColor { get; set; }
        public int WearPatternColor { get; set; }
        public int SleeveBaseColor { get; set; }
        public int SleevePatternColor { get; set; }
        /// <summary>
        /// Tack values, also passed to ClubEquipment as arguments without being stored back here.
        /// </summary>
        public int Blinker { get; set; }
        public int Cheek { get; set; }
        public int Hood { get; set; }
        public int Earmuff { get; set; }
        public int Pacifier { get; set; }
        public int ShadowRoll { get; set; }
        public int BandageF { get; set; }
        public int BandageR { get; set; }
        /// <summary>
        /// Null until set, like every list property in this class.
        /// </summary>
        public List<Horse> StackHorses { get; set; }
        public ClubRankingParam RankingParam { get; set; }
        public ClubFacilityMaster FacilityTable { get; set; }
        public List<ClubGachaParam> ClubGachaList { get; set; }
        public bool IsClubGachaReset { get; set; }
        public int ClubGachaResetCost { get; set; }
        /// <summary>
        /// Gacha dates are plain ints; nothing here converts or compares them.
        /// </summary>
        public int ClubGachaStartDate { get; set; }
        public int ClubGachaEndDate { get; set; }
        public List<ClubTradeParam> TradeMaster { get; set; }
        /// <summary>
        /// Throws whatever the id, even when Members holds a match.
        /// </summary>
        public Friend GetMember(string id)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The throw happens at call time, so Catch or onError on a returned observable can never
        /// handle it.
        /// </summary>
        public IObservable<CommandBase> ClubTop()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubUpdateFacilitys(int walking, int track, int ground, int gate)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<ClubWaterFarm.ResponseBody.BasicData> WaterFarm()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Contribution, farm and jockey values are plain properties with no server call behind
        /// them here.
        /// </summary>
        public long ClubNextTotalContribution { get; set; }
        public long ClubTotalContribution { get; set; }
        public long Club0TotalContribution { get; set; }
        public bool CanWaterFarm { get; set; }
        public int FarmCountYesterday { get; set; }
        public long TotalPrize { get; set; }
        public int Level { get; set; }
        public ShopParam ShopData { get; set; }
        public bool IsTransfer { get; set; }
        public bool IsJockeyEvent { get; set; }
        public List<ClubJockeyParam> Jockeys { get; set; }
        public ClubJockeyRewardParam JockeyReward { get; set; }
        public ClubJockeySkillMaster ClubJockeySkillTable { get; set; }
        public IObservable<CommandBase> ClubTradeEntry(int horseId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubTradePurchase(Horse horse)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubTradeInventory()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubCreate(string name, int condition, int policy, string comment, int joinSetting)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubBreakup(int clubId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubLeave(bool force)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubTransfer(int clubId, string userId, int position)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubAcceptTransfer(int clubId, bool isAcceptance)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubSetting(string name, int condition, int policy, string comment, int joinSetting)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Arguments go to the command in the same order they arrive. A mix-up between the two
        /// colour pairs would be sent to the server unnoticed.
        /// </summary>
        public IObservable<CommandBase> ClubEquipment(int clubId, int wearPattern, int sleevePattern, int wearBaseColor, int wearPatternColor, int sleeveBaseColor, int sleevePatternColor, int blinker, int cheek, int hood, int earmuff, int pacifier, int shadowRoll, int bandageF, int bandageR)
        {
            // Only the command's observable is returned. Nothing in this class changes after the
            // request, so any property a caller wants updated must be set by that caller.
            return new VELBEVEX.Network.ClubEquipment(clubId, wearPattern, sleevePattern, wearBaseColor, wearPatternColor, sleeveBaseColor, sleevePatternColor,
                blinker, cheek, hood, earmuff, pacifier, shadowRoll, bandageF, bandageR)
                .OnRequestAsObservable();
        }

        public IObservable<VELBEVEX.Network.Common.ClubInfoData[]> ClubSearch(int policy, int condition, int clubId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<ClubEntry.ResponseBody.BasicData> ClubEntry(int clubId)
        {
            // Throws rather than returning the entry response type that ClubEntry declares.
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubAccept(string userId, bool isAcceptance)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubFire(string userId, int clubId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubMember(int clubId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ShopInventory()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ShopPurchase(int itemId, int num)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubGachaInventory()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws; the club gacha properties above are never filled by these calls.
        /// </summary>
        public IObservable<ClubGachaExecution> ClubGachaExecution()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubGachaReset()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubInvite(string userId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<ClubInvest> ClubInvest(int clubId, int investment)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubRanking(ClubRankingType type, RankingSeasonType season, RankingRangeType range)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubRankingRewardInventory(ClubRankingType type, RankingSeasonType season)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubRankingRewardGet(ClubRankingType type, RankingSeasonType season, int[] idList)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubJockeyInventory()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubJockeySetting(ClubJockeyParam jockey)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubJockeyRewardInventory(int jockeyId, bool isCurrent)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubJockeyRewardGet(int jockeyId, int rewardId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubJockeyRewardAllGet(int jockeyId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubInviteFlagSetting(bool waits_for_invitation)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<ClubRequestList> ClubRequestList()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubAcceptInvite(int clubId, bool isAcceptance)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ClubCancelEntry()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Changing silks throws, while changing horse looks is sent, so only the tack flag can be
        /// switched here.
        /// </summary>
        public IObservable<CommandBase> ClubChangeSilks(bool isClubSilks)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The user's IsClubHorseLooks is set by Do only for a value the request emits. If the
        /// request fails or emits nothing, the flag keeps its old value.
        /// </summary>
        public IObservable<CommandBase> ClubChangeHorseLooks(bool isClubHorseLooks)
        {
            // The flag is the user's: whether the user's horses wear the club's tack.
            return new VELBEVEX.Network.ClubChangeHorseLooks(isClubHorseLooks)
                .OnRequestAsObservable()
                .Do(_ => GameController.Instance.User.IsClubHorseLooks = isClubHorseLooks);
        }
    }
}
