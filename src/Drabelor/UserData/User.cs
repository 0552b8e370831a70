/*
 * Stands as the game's IUser. Most of the player's state is plain settable properties. Money
 * changes only through SetMoney, and AP drops through ConsumeActionPoint. OwnerParam builds an
 * owner record from the name and silks, and UpdateEquipment builds a UserEquipment request from
 * the eight tack values. HeaderController reads Money, ActionPoint and ActionPointMax through the
 * game's current user when it redraws, so the header shows a change only after its next
 * UpdateDisplay.
 */
using System;
using System.Collections.Generic;
using Turf;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor.UserData
{
    /// <summary>
    /// The player: profile, money, AP, tack and the rest of what IUser holds. Members that no
    /// screen here uses are plain values, or throw NotSupportedException.
    /// </summary>
    public class User : IUser
    {
        // IUser
        public bool IgnoreGetFarmAtOnce { get; set; }
        public void UseJockeyTicket(int jockeyId)
        {
            throw new System.NotSupportedException();
        }

        public bool IsEntry { get; set; }
        public int Exp { get; set; }
        public int PrevExp { get; set; }
        public int NextExp { get; set; }
        public int RankRate { get; set; }
        /// <summary>
        /// Nothing here bounds ActionPoint by zero or by ActionPointMax, so each holds whatever was
        /// last set or consumed.
        /// </summary>
        public int ActionPoint { get; set; }
        public int ActionPointMax { get; set; }
        public int OldActionPointMax { get; set; }
        public System.DateTime RecoveryTime { get; set; }
        public int RecoverySeconds { get; set; }
        public int RecoveryDiamond { get; set; }
        /// <summary>
        /// The setter is private, so code outside this class changes Money only through SetMoney.
        /// As a long it can hold totals past int's range.
        /// </summary>
        public long Money { get; private set; }
        public long TotalRacePrize { get; set; }
        public long MoneyTotal { get; set; }
        public int DiamondFree { get; set; }
        public int DiamondCash { get; set; }
        public long ClubPoint { get; set; }
        public int GetEventPoint(int eventId)
        {
            throw new System.NotSupportedException();
        }

        public void SetEventPoint(int eventId, int point)
        {
            throw new System.NotSupportedException();
        }

        public bool ConsumeEventPoint(int eventId, int point)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Items, Badges and Jockeys start null because nothing here creates the dictionaries, so
        /// whoever fills the user has to assign them.
        /// </summary>
        public Dictionary<int, int> Items { get; set; }
        public Dictionary<int, int> Badges { get; set; }
        public Dictionary<int, int> Jockeys { get; set; }
        public int JockeyTicketMaxNum { get; set; }
        /// <summary>
        /// This property's type is the nested data of a UserForwardWeeks response, so it holds the
        /// response's own shape instead of a type from this class.
        /// </summary>
        public UserForwardWeeks.ResponseBody.BasicData.YearHorseData YearHorseResult { get; set; }
        public bool Birthday { get; set; }
        public int BirthYear { get; set; }
        public int BirthMonth { get; set; }
        public int Payment { get; set; }
        public int PaymentMax { get; set; }
        public string BaseName { get; set; }
        public BaseNameUsage BaseNameUsage { get; set; }
        public void NextWeek()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// OnNextWeek is a stream that a caller assigns, and it starts null.
        /// </summary>
        public IObservable<Progress> OnNextWeek { get; set; }
        /// <summary>
        /// MaxFriendNum is only stored, and nothing here compares the friend lists with it.
        /// </summary>
        public int MaxFriendNum { get; set; }
        /// <summary>
        /// The friend lists also start null, and they hold the same Friend type that the list rows
        /// show.
        /// </summary>
        public List<Friend> Friends { get; set; }
        public List<Friend> ToFriendRequests { get; set; }
        public List<Friend> FromFriendRequests { get; set; }
        public int StableLevel { get; set; }
        public bool BudgeNews { get; set; }
        public bool BudgePresent { get; set; }
        public bool BudgeMission { get; set; }
        public bool BudgeEpisodeHorse { get; set; }
        public bool BudgeStoryMission { get; set; }
        /// <summary>
        /// Subtracts with no check, so consuming 5 from 3 leaves -2, and a negative point adds AP
        /// instead.
        /// </summary>
        public void ConsumeActionPoint(int point)
        {
            this.ActionPoint -= point;
        }

        public void IncreaseActionPoint(int point)
        {
            throw new System.NotSupportedException();
        }

        public void ConsumeDiamond(int diamond)
        {
            throw new System.NotSupportedException();
        }

        public void ConsumeDiamondCash(int diamond)
        {
            throw new System.NotSupportedException();
        }

        public void IncreaseDiamond(int diamond, bool free)
        {
            throw new System.NotSupportedException();
        }

        public void ConsumeClubPoint(long clubPoint)
        {
            throw new System.NotSupportedException();
        }

        public void IncreaseClubPoint(long clubPoint)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Replaces the total instead of adding to it, so SetMoney(500) after 1200 leaves 500.
        /// </summary>
        public void SetMoney(long money)
        {
            this.Money = money;
        }

        public void ConsumeMoney(int money)
        {
            throw new System.NotSupportedException();
        }

        public void IncreaseMoney(int money)
        {
            throw new System.NotSupportedException();
        }

        public int GetItemNum(int id, ItemTypeNum type)
        {
            throw new System.NotSupportedException();
        }

        public int GetPossessionlimitNum(int id, ItemTypeNum type)
        {
            throw new System.NotSupportedException();
        }

        public bool ConsumeItem(int id, int num, ItemTypeNum type)
        {
            throw new System.NotSupportedException();
        }

        public void IncreaseItem(int id, int num, ItemTypeNum type)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> InputBirthday(int year, int month)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// These horse limits are only stored, and nothing here counts horses against them.
        /// </summary>
        public int BroodmareMax { get; set; }
        public int SmallHorseMax { get; set; }
        public int RaceHorseMax { get; set; }
        public int OnlineHorseMax { get; set; }
        public int FacilityCapacity(FacilityDataType type, int level)
        {
            throw new System.NotSupportedException();
        }

        public int FacilityPrice(FacilityDataType type, int level)
        {
            throw new System.NotSupportedException();
        }

        public FacilityLevelData GetFacilityAll()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// UpdateEquipment sends Blinker through BandageR in the order they are declared here, so
        /// setting them sends nothing until UpdateEquipment runs.
        /// </summary>
        public int Blinker { get; set; }
        public int Cheek { get; set; }
        public int Hood { get; set; }
        public int Earmuff { get; set; }
        public int Pacifier { get; set; }
        public int ShadowRoll { get; set; }
        public int BandageF { get; set; }
        public int BandageR { get; set; }
        public int[] EventIds { get; set; }
        public bool IsEventUpdate { get; set; }
        public int SpaCount { get; set; }
        /// <summary>
        /// The user as an owner: the user's name and silks.
        /// </summary>
        public Turf.OwnerParam OwnerParam
        {
            get
            {
                // A new OwnerParam is built on every read. Changing the returned object alters
                // neither the user nor the next read, and a change of name or silks shows from the
                // next read on.
                return new Turf.OwnerParam
                {
                    Name = this.Name,
                    WearPattern = this.WearPattern,
                    SleevePattern = this.SleevePattern,
                    WearBaseColor = this.WearBaseColor,
                    WearPatternColor = this.WearPatternColor,
                    SleeveBaseColor = this.SleeveBaseColor,
                    SleevePatternColor = this.SleevePatternColor,
                };
            }
        }
        public string SessionID { get; set; }
        public string SharedKey { get; set; }
        public long ClubCreateMoney { get; set; }
        /// <summary>
        /// These club flags share their names with Friend's, but OwnerParam copies the user's own
        /// silks whatever the flags say.
        /// </summary>
        public bool IsClubSilks { get; set; }
        public bool IsClubHorseLooks { get; set; }
        public int StallExpireProgress { get; set; }
        public int MareStallExpireProgress { get; set; }
        public int StableExpireProgress { get; set; }
        public bool IsInformation { get; set; }
        public bool NewInviteFlagForPopup { get; set; }
        public bool NewInviteFlagForList { get; set; }
        public List<BannerParam> BannerDataList { get; set; }
        public List<TickerParam> TickerList { get; set; }
        public Action<List<TickerParam>> UpdateTickerAction { get; set; }
        public void SetTicker(List<TickerParam> tickers)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> GateOpen()
        {
            throw new System.NotSupportedException();
        }

        public bool IsOpenedGate { get; set; }
        public IObservable<CommandBase> Login()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> Entry()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> DebugCreateUser()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> DebugApRecover()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> GetFarmData()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> UserHome()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> ForwardWeeks()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> UpdateEquipment()
        {
            // The UserEquipment is built from the tack values as they are at the moment of the
            // call, so later changes to the fields do not alter this request. The method returns
            // the request's observable.
            return new UserEquipment(this.Blinker, this.Cheek, this.Hood, this.Earmuff, this.Pacifier, this.ShadowRoll, this.BandageF, this.BandageR)
                .OnRequestAsObservable();
        }

        public IObservable<CommandBase> UpdateFacilities(FacilityDataType facility, int level)
        {
            throw new System.NotSupportedException();
        }

        public void ResetProgress()
        {
            throw new System.NotSupportedException();
        }

        public void DeleteUser()
        {
            throw new System.NotSupportedException();
        }

        public void DeleteSaveData()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> DebugEx()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> UpdateName(string name)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> EndTutorial(bool skip)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> UpdateBasename(string basename)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> RecoverAp(int itemId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> TransferSet(string password, string passwordForCheck)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> TakeoverExecution(string id, string password)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> UpdateStory(int scenarioId, int scenarioType, string tag)
        {
            throw new System.NotSupportedException();
        }

        // IUserBase
        public string UserId { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Progress starts as a new Turf.Progress, unlike the other reference members, so a new
        /// user's Progress is not null unless someone assigns null.
        /// </summary>
        public Turf.Progress Progress { get; set; } = new Turf.Progress();
        public int Level { get; set; }
        public int Rank { get; set; }
        public int FarmLevel { get; set; }
        public int StallLevel { get; set; }
        public int MareStallLevel { get; set; }
        public int ClubPost { get; set; }
        public int ClubId { get; set; }
        /// <summary>
        /// OwnerParam copies these six silk values, together with Name.
        /// </summary>
        public int WearPattern { get; set; }
        public int SleevePattern { get; set; }
        public int WearBaseColor { get; set; }
        public int WearPatternColor { get; set; }
        public int SleeveBaseColor { get; set; }
        public int SleevePatternColor { get; set; }
        public bool WaitsForInvitation { get; set; }
        public string TransferId { get; set; }
    }
}
