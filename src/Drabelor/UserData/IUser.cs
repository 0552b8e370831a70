using System.Collections.Generic;
using Turf;
using UniRx;
using VELBEVEX.Network;
using System;

namespace Drabelor.UserData
{
    /// <summary>
    /// None is -1 and there is no 0 member, so default(FacilityDataType) matches no named value.
    /// </summary>
    public enum FacilityDataType
    {
        None = -1,
        Stable = 1,          //サークル
        MareStall = 2,       //繁殖牝馬の厩舎
        Stall = 3,           //厩舎
    }

    /// <summary>
    /// Values start at 1, so default(BaseNameUsage), which is 0, matches no named member.
    /// </summary>
    public enum BaseNameUsage
    {
        /// <summary>
        /// 付けない
        /// </summary>
        Before = 1,

        /// <summary>
        /// 付ける（デフォルトON）
        /// </summary>
        After = 2,

        /// <summary>
        /// 付けない（デフォルトOFF）
        /// </summary>
        None = 3,

        /// <summary>
        /// 付けない（ランダム）
        /// </summary>
        Random = 4,
    }

	/// <summary>
	/// Passed to IBreeding.RetireToBroodmare as extend; values start at 1, so 0 matches no member.
	/// </summary>
	public enum ExtendBy
	{
        /// <summary>
        /// 消費せず延長
        /// </summary>
        None = 1,

        /// <summary>
        /// HP消費
        /// </summary>
        Money = 2,

        /// <summary>
        /// Diamond消費
        /// </summary>
        Diamond = 3,
	}

    /// <summary>
    /// プレイヤーが所有している厩舎等のレベルを含めたステータス。
    /// </summary>
    public interface IUser : IUserBase
    {
		/// <summary>
        /// ゲート開放のフラグを返す
        /// trueだとゲート開放済み
        /// falseだとゲート開放中
		/// </summary>
        bool IgnoreGetFarmAtOnce { get; set; }

        void UseJockeyTicket(int jockeyId);

        bool IsEntry { get; }

        int Exp { get; set; }

        int PrevExp { get; set; }

        int NextExp { get; set; }

        int RankRate { get; set; }

        int ActionPoint { get; set; }

        int ActionPointMax { get; set; }

        int OldActionPointMax { get; set; }

        /// <summary>
        /// DateTime carries its own Kind, so compare it only with a clock of the same Kind.
        /// </summary>
        System.DateTime RecoveryTime { get; set; }

        int RecoverySeconds { get; set; }

        int RecoveryDiamond { get; set; }

        /// <summary>
        /// Read-only here; change it only through SetMoney, ConsumeMoney and IncreaseMoney. The
        /// balance is a long, but ConsumeMoney and IncreaseMoney take an int, so one change is at
        /// most 2147483647 while SetMoney takes a full long.
        /// </summary>
        long Money { get; }

        long TotalRacePrize { get; set; }

        long MoneyTotal { get; set; }

        /// <summary>
        /// DiamondFree and DiamondCash are separate balances; ConsumeDiamond and ConsumeDiamondCash
        /// differ only in which balance they draw from first.
        /// </summary>
        int DiamondFree { get; set; }

        int DiamondCash { get; set; }

        /// <summary>
        /// A long, and ConsumeClubPoint and IncreaseClubPoint also take longs, unlike the int money
        /// changes.
        /// </summary>
        long ClubPoint { get; set; }

        /// <summary>
        /// 指定したイベントで保有しているポイントの取得
        /// </summary>
        /// <returns></returns>
        int GetEventPoint(int eventId);

        /// <summary>
        /// 指定したイベントにポイントをセット
        /// </summary>
        void SetEventPoint(int eventId, int point);

        /// <summary>
        /// 指定したイベントのポイントを消費
        /// </summary>
        bool ConsumeEventPoint(int eventId, int point);

        /// <summary>
        /// Settable as a whole; GetItemNum, ConsumeItem and IncreaseItem also take an ItemTypeNum
        /// beside the id.
        /// </summary>
        Dictionary<int, int> Items { get; set; }

        Dictionary<int, int> Badges { get; set; }

        /// <summary>
        /// 所持騎手一覧（IDと所持数）
        /// </summary>
        Dictionary<int, int> Jockeys { get; set; }

        /// <summary>
        /// 所持騎手招待券の最大数
        /// </summary>
        int JockeyTicketMaxNum { get; set; }

        UserForwardWeeks.ResponseBody.BasicData.YearHorseData YearHorseResult { get; set; }

        bool Birthday { get; set; }

        int BirthYear { get; set; }

        int BirthMonth { get; set; }

        int Payment { get; set; }

        int PaymentMax { get; set; }

        string BaseName { get; set; }

        /// <summary>
        /// The property shares its enum type's name; C# resolves each use by context, so both can
        /// stand.
        /// </summary>
        BaseNameUsage BaseNameUsage { get; set; }

        void NextWeek();

        IObservable<Progress> OnNextWeek { get; }

        int MaxFriendNum { get; set; }

        List<Friend> Friends { get; set; }

        List<Friend> ToFriendRequests { get; set; }

        List<Friend> FromFriendRequests { get; set; }

        /// <summary>
        /// 厩舎レベル
        /// </summary>
        int StableLevel { get; set; }

        /// <summary>
        /// ニュース未読の有無
        /// </summary>
        bool BudgeNews { get; set; }

        /// <summary>
        /// プレゼント未受取の有無
        /// </summary>
        bool BudgePresent { get; set; }

        /// <summary>
        /// ミッション達成の有無
        /// </summary>
        bool BudgeMission { get; set; }

        /// <summary>
        /// 出現中の馬に参加した？
        /// </summary>
        bool BudgeEpisodeHorse { get; set; }

        /// <summary>
        /// ストーリーミッション達成の有無
        /// </summary>
        bool BudgeStoryMission { get; set; }

        /// <summary>
        /// 消費APを消費する
        /// </summary>
        void ConsumeActionPoint(int point);

        /// <summary>
        /// 増加APを増加する
        /// </summary>
        void IncreaseActionPoint(int point);

        /// <summary>
        /// 無償ダイヤ所持数から消費する.
        /// 無\->現\->有 の順に消費する
        /// </summary>
        void ConsumeDiamond(int diamond);

        /// <summary>
        /// 現金ダイヤ所持数から消費する.
        /// 現\->無\->有 の順に消費する
        /// </summary>
        void ConsumeDiamondCash(int diamond);

        /// <summary>
        /// DiamondFree の diamond 分を増やす.
        /// <param name="diamond">Diamond.</param>
        /// <param name="free">If set to <c>true</c> free.</param>
        /// </summary>
        void IncreaseDiamond(int diamond, bool free = true);

        /// <summary>
        /// クラブポイントを消費する
        /// </summary>
        void ConsumeClubPoint(long clubPoint);

        /// <summary>
        /// クラブポイントを増加する
        /// </summary>
        void IncreaseClubPoint(long clubPoint);

        /// <summary>
        ///ゴールドをセットする
        /// </summary>
        void SetMoney(long money);

        /// <summary>
        /// ゴールドを消費する
        /// </summary>
        void ConsumeMoney(int money);

        /// <summary>
        /// ゴールドを増加する
        /// </summary>
        void IncreaseMoney(int money);

        /// <summary>
        /// アイテムを所持数取得
        /// </summary>
        /// <returns>アイテムの個数.</returns>
        /// <param name="id">アイテムID.</param>
        /// <param name="type">ItemType</param>
        int GetItemNum(int id, ItemTypeNum type);

        /// <summary>
        /// アイテムの所持上限数取得
        /// </summary>
        /// <returns>アイテムの個数.</returns>
        /// <param name="id">アイテムID.</param>
        /// <param name="type">ItemType</param>
        int GetPossessionlimitNum(int id, ItemTypeNum type);

        /// <summary>
        /// アイテムを消費
        /// </summary>
        /// <param name="id">消費アイテムのID.</param>
        /// <param name="num">消費アイテムの個数.</param>
        /// <param name="type">ItemType</param>
        bool ConsumeItem(int id, int num, ItemTypeNum type);

        /// <summary>
        /// アイテムを加算する
        /// </summary>
        /// <param name="id">加算するアイテムのID.</param>
        /// <param name="num">加算する個数.</param>
        /// <param name="type">ItemType</param>
        void IncreaseItem(int id, int num, ItemTypeNum type);

        IObservable<CommandBase> InputBirthday(int year, int month);

        /// <summary>
        /// Read-only caps; FacilityCapacity gives a capacity for any facility type and level.
        /// </summary>
        int BroodmareMax { get; }

        int SmallHorseMax { get; }

        int RaceHorseMax { get; }

        int OnlineHorseMax { get; }

        /// <summary>
        /// 施設レベルの導入可能頭数
        /// </summary>
        int FacilityCapacity(FacilityDataType type, int level);

        /// <summary>
        /// 施設の価格
        /// </summary>
        int FacilityPrice(FacilityDataType type, int level);

        /// <summary>
        /// 施設のステータスデータの取得
        /// </summary>
        FacilityLevelData GetFacilityAll();

        /// <summary>
        /// 装備品1
        /// </summary>
        int Blinker { get; set; }

        /// <summary>
        /// 装備品2
        /// </summary>
        int Cheek { get; set; }

        /// <summary>
        /// 装備品3
        /// </summary>
        int Hood { get; set; }

        /// <summary>
        /// 装備品4
        /// </summary>
        int Earmuff { get; set; }

        /// <summary>
        /// 装備品5
        /// </summary>
        int Pacifier { get; set; }

        /// <summary>
        /// 装備品6
        /// </summary>
        int ShadowRoll { get; set; }

        /// <summary>
        /// 装備品7
        /// </summary>
        int BandageF { get; set; }

        /// <summary>
        /// 装備品8
        /// </summary>
        int BandageR { get; set; }

        /// <summary>
        /// プレイヤーが所持してるイベントIDのリスト
        /// </summary>
        int[] EventIds { get; set; }

        /// <summary>
        /// イベントIDリスト情報が更新されるか（次の週へでの画面更新時に使用する）
        /// </summary>
        bool IsEventUpdate { get; set; }

        /// <summary>
        /// エステの利用回数
        /// </summary>
        int SpaCount { get; set; }

        /// <summary>
        /// 水曜スパの状態を返す名前
        /// </summary>
        Turf.OwnerParam OwnerParam { get; }

        /// <summary>
        /// セッションID
        /// </summary>
        string SessionID { get; set; }

        /// <summary>
        /// 共通鍵
        /// </summary>
        string SharedKey { get; set; }

        /// <summary>
        /// クラブ創設の料金
        /// </summary>
        long ClubCreateMoney { get; set; }

        /// <summary>
        /// クラブシルクを使用しているか
        /// </summary>
        bool IsClubSilks { get; set; }

        /// <summary>
        /// クラブ馬服を使用しているか
        /// </summary>
        bool IsClubHorseLooks { get; set; }

        /// <summary>
        /// 厩舎契約期限(SupporterUser使う)
        /// </summary>
        int StallExpireProgress { get; set; }

        /// <summary>
        /// 繁殖牝馬の厩舎契約期限(SupporterUser使う)
        /// </summary>
        int MareStallExpireProgress { get; set; }

        /// <summary>
        /// 厩舎契約期限(SupporterUser使う)
        /// </summary>
        int StableExpireProgress { get; set; }

        /// <summary>
        /// 初回フラグ（お知らせ表示するか）
        /// </summary>
        bool IsInformation { get; set; }

        /// <summary>
        /// 新しい招待がされているかの判定（新規１つでもあればTrue）
        /// </summary>
        bool NewInviteFlagForPopup { get; set; }

        /// <summary>
        /// 新しい招待がされているかの判定（リスト表示用）
        /// </summary>
        bool NewInviteFlagForList { get; set; }

        /// <summary>
        /// ゲート開放時にセットする
        /// </summary>
        List<BannerParam> BannerDataList { get; set; }

        /// <summary>
        /// Read-only list; on this interface SetTicker is the only method taking new tickers.
        /// </summary>
        List<TickerParam> TickerList { get; }

        /// <summary>
        /// A settable callback that takes the same List&lt;TickerParam&gt; type as SetTicker.
        /// </summary>
        Action<List<TickerParam>> UpdateTickerAction { get; set; }

        void SetTicker(List<TickerParam> tickers);

        /// <summary>
        /// ゲートを開ける時に使用するCommand
        /// </summary>
        IObservable<CommandBase> GateOpen();

        /// <summary>
        /// ゲート開放済みかを取得する
        /// </summary>
        /// <value><c>true</c> 開放済み; otherwise, <c>false</c>.</value>
        bool IsOpenedGate { get; }

        /// <summary>
        /// ログイン
        /// </summary>
        IObservable<CommandBase> Login();

        /// <summary>
        /// ゲート開放バナー
        /// </summary>
        /// <returns>The entry.</returns>
        IObservable<CommandBase> Entry();

        /// <summary>
        /// Debug Use 'UserCreate'
        /// </summary>
        IObservable<CommandBase> DebugCreateUser();

        /// <summary>
        /// Debug Use 'ApRecovery'
        /// </summary>
        IObservable<CommandBase> DebugApRecover();

        IObservable<CommandBase> GetFarmData();

        IObservable<CommandBase> UserHome();

        IObservable<CommandBase> ForwardWeeks();

        IObservable<CommandBase> UpdateEquipment();

        /// <summary>
        /// Takes a FacilityDataType, and None (-1) is also a member that can be passed.
        /// </summary>
        IObservable<CommandBase> UpdateFacilities(FacilityDataType facility, int level);

        /// <summary>
        /// ResetProgress, DeleteUser and DeleteSaveData return void, so callers get no completion
        /// signal, unlike the command methods.
        /// </summary>
        void ResetProgress();

        void DeleteUser();

        void DeleteSaveData();

        IObservable<CommandBase> DebugEx();

        /// <summary>
        /// Returns IObservable&lt;Unit&gt;, not CommandBase, as EndTutorial does.
        /// </summary>
        IObservable<Unit> UpdateName(string name);

        /// <summary>
        /// チュートリアル終了を返す
        /// 引数trueでSKip申請
        /// </summary>
        IObservable<Unit> EndTutorial(bool skip = false);

        /// <summary>
        /// 基礎名登録のDally通信
        /// </summary>
        IObservable<CommandBase> UpdateBasename(string basename);

        /// <summary>
        /// AP回復のDally通信
        /// </summary>
        IObservable<CommandBase> RecoverAp(int itemId);

        /// <summary>
        /// 引き継ぎ(Set)Dally通信
        /// </summary>
        IObservable<CommandBase> TransferSet(string password, string passwordForCheck);

        /// <summary>
        /// 引き継ぎID検索 (Execution)Dally通信
        /// </summary>
        IObservable<CommandBase> TakeoverExecution(string id, string password);

        /// <summary>
        /// ストーリーの進行状況の更新
        /// </summary>
        IObservable<CommandBase> UpdateStory(int scenarioId, int scenarioType, string tag);
    }
}
