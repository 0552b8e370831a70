/*
 * Empty types and namespaces that give names to the signatures in the other files. OnlineRace uses
 * PickupRaceParam, FilterValues and OwnersRaceMemberPresenter.MatchingStatus; Race uses
 * HorseRecord.AptMask and HorseTitleData; TutorialManagerState uses TutorialData, TutorialStep and
 * TutorialObject. None of these types has a member, so each can only be passed, stored or
 * returned. A caller can hold null or a new instance with nothing to read.
 */
#pragma warning disable 1591
using System;

// Types of the game that the code names only in signatures: declared so that it builds,
// with no members, since no job reads them.
namespace Drabelor
{
    public class CalendarParam { }
    public class ClubFacilityMaster { }
    public class ClubGachaParam { }
    public class ClubJockeyParam { }
    public class ClubJockeyRewardParam { }
    public class ClubJockeySkillMaster { }
    public class ClubRankingParam { }
    /// <summary>
    /// Like every enum here, it has no named values, so its default is 0 and any int can be cast to
    /// it.
    /// </summary>
    public enum ClubRankingType { }
    public class ClubTradeParam { }
    public class EventDetailParam { }
    public class EventHorseParam { }
    public class EventMissionParam { }
    public class EventParam { }
    public class EventPointRewardCondition { }
    public class EventRankingOwnerParam { }
    public class EventRankingParam { }
    public class EventRankingRewardCondition { }
    public class EventRewardItem { }
    public class EventRewardParam { }
    public class EventRuleParam { }
    public class EventTargetParam { }
    public class FacilityLevelData { }
    public class FilterValues { }
    public enum FirstNaviId { }
    /// <summary>
    /// FoodData is nested, so code names it as Food.FoodData.
    /// </summary>
    public class Food { public class FoodData { } }
    public enum FooterButton { }
    public class GachaParam { }
    public class GachaTableParam { }
    public class HorseBase { }
    public enum HorseGrowthStateType { }
    /// <summary>
    /// AptMask is nested in HorseRecord; Race.UnmaskedParams holds an array of it.
    /// </summary>
    public class HorseRecord { public class AptMask { } }
    public class HorseTitle { }
    public class HorseTitleData { }
    public class InformationData { }
    public class Item { }
    public class LoginBonusData { }
    public class BonusItemData { }
    public class OwnersRaceGradeInfo { }
    public class PickupRaceParam { }
    public class PresentBoxData { }
    public class Progeny { }
    public class ProgressSpan { }
    public class ScheduleData { }
    public class ShopItemParam { }
    public class ShopParam { }
    public class StoryData { }
    public class TickerParam { }
    public class TotalOrderRecord { }
    public class TrophyData { }
    public class TutorialData { }
    public class TutorialStep { }
    public class WinningRunEventInfo { }
}

namespace Drabelor.MasterData
{
    public class CommentaryTuple { }
    public class GlossaryMasterData { public class GlossaryMasterDictionary { } }
    public class Messages { }
}

namespace Drabelor.Home
{
    public class Home { }
}

namespace Drabelor.UI
{
    /// <summary>
    /// These interfaces have no members, so a class can list them without adding anything.
    /// </summary>
    public interface ICancelableDialog { }
    public interface IObservablePopup { }
    public interface IPopupObserver { }
    public interface ITextDialog { }
    public class FriendListPresenter { public enum TabType { } }
    /// <summary>
    /// MatchingStatus has no named values, so OnlineRace.matchingStatus starts as 0.
    /// </summary>
    public class OwnersRaceMemberPresenter { public enum MatchingStatus { } }
    public class PagingScrollRect { }
    public class PopupRetirement { public enum State { } }
    public class SireRecoveryPresenter { public class RecoveryListData { } }
    public class TutorialObject { }
}

namespace Drabelor.Purchasing
{
    /// <summary>
    /// A static class with no members: it adds no extension methods and cannot be instantiated.
    /// </summary>
    public static class PurchasingExtension { }
}

// Namespaces of the game that a file names in a `using` and takes nothing from.
namespace Drabelor.GameSystem.IO { }
namespace Drabelor.Server { }
namespace Drabelor.UnityUtil { }
namespace Drabelor.Views { }
namespace LC.Drabelor.AssetBundle { }
namespace LH.GameSystem.IO { }
namespace ObservableExtensions { }
namespace Turf.Common { }
namespace Turf.Net { }
namespace UnitySceneExtension { }
