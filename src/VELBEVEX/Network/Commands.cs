/*
 * Request and response shapes for server commands, all deriving from CommandBase. Request classes
 * only store their constructor arguments in private [SerializeField] fields named in snake_case.
 * MissionInventory is the only class that turns a reply into data: it overrides SetResponse to
 * parse the JSON with Unity's JsonUtility into its nested ResponseBody.BasicData, whose serialized
 * field names are the keys it matches. The other ResponseBody classes only declare record shapes,
 * and the classes at the end are empty. Warning CS1591, for public members without XML comments,
 * is off for the whole file.
 */
#pragma warning disable 1591
using System;
using UnityEngine;

namespace VELBEVEX.Network
{
	/// <summary>
	/// ミッション一覧。type is an InventoryMissionType value.
	/// </summary>
	public class MissionInventory : CommandBase
	{
		/// <summary>
		/// Set by the constructor and never read or changed again in this class; any int is
		/// accepted.
		/// </summary>
		[SerializeField] private int type;

		public MissionInventory(int type)
		{
			this.type = type;
		}

		/// <summary>
		/// Null until SetResponse has run, because the private setter is only called there; each
		/// later call replaces it with a newly parsed object.
		/// </summary>
		public ResponseBody.BasicData ResponseData { get; private set; }

		/// <summary>
		/// JsonUtility matches keys to serialized field names and skips keys it does not know. For
		/// example, {"mission_list":[{"id":3,"progress":1,"max_progress":5}]} gives one MissionData
		/// with Id 3, Progress 1, MaxProgress 5 and its other int fields at 0.
		/// </summary>
		protected override void SetResponse(string json)
		{
			this.ResponseData = JsonUtility.FromJson<ResponseBody.BasicData>(json);
		}

		public class ResponseBody
		{
			[Serializable]
			public class BasicData
			{
				/// <summary>
				/// Starts as an empty array, so a BasicData made with new reports a MissionList of
				/// Length 0 rather than null.
				/// </summary>
				[SerializeField] private MissionData[] mission_list = new MissionData[0];

				/// <summary>
				/// Returns the array itself, so a caller that overwrites an element changes what
				/// every other reader of ResponseData sees.
				/// </summary>
				public MissionData[] MissionList { get { return mission_list; } }

				/// <summary>
				/// [Serializable] lets JsonUtility fill the elements of mission_list. Each private
				/// field's name is its JSON key, and each getter returns its field unchanged.
				/// </summary>
				[Serializable]
				public class MissionData
				{
					[SerializeField] private int id;
					[SerializeField] private string name;
					[SerializeField] private int type;
					[SerializeField] private int horse_id;
					[SerializeField] private int status;
					[SerializeField] private int max_progress;
					[SerializeField] private int progress;
					[SerializeField] private string condition;
					[SerializeField] private string message;
					[SerializeField] private int item_type;
					[SerializeField] private int item_id;
					[SerializeField] private int item_num;

					public int Id { get { return id; } }
					public string Name { get { return name; } }
					public int Type { get { return type; } }
					public int HorseId { get { return horse_id; } }
					public int Status { get { return status; } }
					public int MaxProgress { get { return max_progress; } }
					public int Progress { get { return progress; } }
					public string Condition { get { return condition; } }
					public string Message { get { return message; } }
					public int ItemType { get { return item_type; } }
					public int ItemId { get { return item_id; } }
					public int ItemNum { get { return item_num; } }
				}
			}
		}
	}

	/// <summary>
	/// ミッション指示。
	/// </summary>
	public class MissionOrder : CommandBase
	{
		/// <summary>
		/// The only field: MissionOrder declares no response type and no SetResponse override.
		/// </summary>
		[SerializeField] private int mission_id;

		public MissionOrder(int missionId)
		{
			this.mission_id = missionId;
		}
	}

	/// <summary>
	/// ミッション報酬受取。
	/// </summary>
	public class MissionGetReward : CommandBase
	{
		/// <summary>
		/// Keeps the caller's array by reference, so changes made to that array after construction
		/// show here; a null argument is stored as null.
		/// </summary>
		[SerializeField] private int[] mission_ids;

		public MissionGetReward(int[] missionIds)
		{
			this.mission_ids = missionIds;
		}
	}

	/// <summary>
	/// イベントミッション一覧。Only its mission record is read here.
	/// </summary>
	public class EventmissionInventory : CommandBase
	{
		/// <summary>
		/// BasicData here declares no field of type MissionData, and this class has no SetResponse,
		/// so these records are never filled from within it. This MissionData is MissionInventory's
		/// record without horse_id and message.
		/// </summary>
		public class ResponseBody
		{
			public class BasicData
			{
				[Serializable]
				public class MissionData
				{
					[SerializeField] private int id;
					[SerializeField] private string name;
					[SerializeField] private int type;
					[SerializeField] private int status;
					[SerializeField] private int max_progress;
					[SerializeField] private int progress;
					[SerializeField] private string condition;
					[SerializeField] private int item_type;
					[SerializeField] private int item_id;
					[SerializeField] private int item_num;

					public int Id { get { return id; } }
					public string Name { get { return name; } }
					public int Type { get { return type; } }
					public int Status { get { return status; } }
					public int MaxProgress { get { return max_progress; } }
					public int Progress { get { return progress; } }
					public string Condition { get { return condition; } }
					public int ItemType { get { return item_type; } }
					public int ItemId { get { return item_id; } }
					public int ItemNum { get { return item_num; } }
				}
			}
		}
	}

	/// <summary>
	/// ユーザーの資産。Only the master records it carries are read here.
	/// </summary>
	public class UserAssets : CommandBase
	{
		/// <summary>
		/// BasicData declares no fields, so the three record types below are only reachable as
		/// separate types, not as parts of a parsed BasicData.
		/// </summary>
		public class ResponseBody
		{
			public class BasicData
			{
				[Serializable]
				public class NicksMasterData
				{
					[SerializeField] private int lineage_id;
					/// <summary>
					/// Has no initializer, unlike mission_list, so it is null in an instance made
					/// with new; the getter returns the array itself.
					/// </summary>
					[SerializeField] private int[] pair_lineage_id_list;

					public int LineageId { get { return lineage_id; } }
					public int[] PairLineageIdList { get { return pair_lineage_id_list; } }
				}

				[Serializable]
				public class SpecialMatingMasterData
				{
					[SerializeField] private int id;
					[SerializeField] private string name;
					[SerializeField] private int degree_id1;
					[SerializeField] private int degree_id2;

					public int Id { get { return id; } }
					public string Name { get { return name; } }
					public int DegreeId1 { get { return degree_id1; } }
					public int DegreeId2 { get { return degree_id2; } }
				}

				[Serializable]
				public class ForeginRaceConditionData
				{
					/// <summary>
					/// Null in an instance made with new, since there is no initializer; nothing
					/// here ties CountWin or IsAccumulative to the list's length.
					/// </summary>
					[SerializeField] private int[] condition_race_list;
					[SerializeField] private int count_win;
					[SerializeField] private bool is_accumulative;

					public int[] ConditionRaceList { get { return condition_race_list; } }
					public int CountWin { get { return count_win; } }
					public bool IsAccumulative { get { return is_accumulative; } }
				}
			}
		}
	}

	/// <summary>
	/// 週送り。Only the year's best horse is read here.
	/// </summary>
	public class UserForwardWeeks : CommandBase
	{
		public class ResponseBody
		{
			public class BasicData
			{
				[Serializable]
				public class YearHorseData
				{
					[SerializeField] private int horse_id;

					public int HorseId { get { return horse_id; } }
				}
			}
		}
	}

	/// <summary>
	/// 馬具更新: the user's tack.
	/// </summary>
	public class UserEquipment : CommandBase
	{
		[SerializeField] private int blinker;
		[SerializeField] private int cheek;
		[SerializeField] private int hood;
		[SerializeField] private int earmuff;
		[SerializeField] private int pacifier;
		[SerializeField] private int shadow_roll;
		[SerializeField] private int bandage_f;
		[SerializeField] private int bandage_r;

		/// <summary>
		/// All eight parameters are ints assigned in order, so swapping two arguments still
		/// compiles and stores each value in the other's field.
		/// </summary>
		public UserEquipment(int blinker, int cheek, int hood, int earmuff, int pacifier, int shadowRoll, int bandageF, int bandageR)
		{
			this.blinker = blinker;
			this.cheek = cheek;
			this.hood = hood;
			this.earmuff = earmuff;
			this.pacifier = pacifier;
			this.shadow_roll = shadowRoll;
			this.bandage_f = bandageF;
			this.bandage_r = bandageR;
		}
	}

	/// <summary>
	/// クラブ装備: the club's silks and tack.
	/// </summary>
	public class ClubEquipment : CommandBase
	{
		/// <summary>
		/// club_id first, then six wear and sleeve values, then the same eight tack fields that
		/// UserEquipment has.
		/// </summary>
		[SerializeField] private int club_id;
		[SerializeField] private int wear_pattern;
		[SerializeField] private int sleeve_pattern;
		[SerializeField] private int wear_base_color;
		[SerializeField] private int wear_pattern_color;
		[SerializeField] private int sleeve_base_color;
		[SerializeField] private int sleeve_pattern_color;
		[SerializeField] private int blinker;
		[SerializeField] private int cheek;
		[SerializeField] private int hood;
		[SerializeField] private int earmuff;
		[SerializeField] private int pacifier;
		[SerializeField] private int shadow_roll;
		[SerializeField] private int bandage_f;
		[SerializeField] private int bandage_r;

		/// <summary>
		/// Fifteen int parameters assigned in order. Passing wearBaseColor where wearPattern
		/// belongs compiles without error and stores each value in the other's field.
		/// </summary>
		public ClubEquipment(int clubId, int wearPattern, int sleevePattern, int wearBaseColor, int wearPatternColor, int sleeveBaseColor, int sleevePatternColor, int blinker, int cheek, int hood, int earmuff, int pacifier, int shadowRoll, int bandageF, int bandageR)
		{
			this.club_id = clubId;
			this.wear_pattern = wearPattern;
			this.sleeve_pattern = sleevePattern;
			this.wear_base_color = wearBaseColor;
			this.wear_pattern_color = wearPatternColor;
			this.sleeve_base_color = sleeveBaseColor;
			this.sleeve_pattern_color = sleevePatternColor;
			this.blinker = blinker;
			this.cheek = cheek;
			this.hood = hood;
			this.earmuff = earmuff;
			this.pacifier = pacifier;
			this.shadow_roll = shadowRoll;
			this.bandage_f = bandageF;
			this.bandage_r = bandageR;
		}
	}

	/// <summary>
	/// クラブ装備適用/非適用
	/// </summary>
	public class ClubChangeHorseLooks : CommandBase
	{
		[SerializeField] private bool is_club_horse_looks;

		public ClubChangeHorseLooks(bool isClubHorseLooks)
		{
			this.is_club_horse_looks = isClubHorseLooks;
		}
	}

	/// <summary>
	/// オンラインレース登録
	/// </summary>
	public class OnlineraceEntry : CommandBase
	{
		[SerializeField] private int online_horse_id;
		[SerializeField] private int race_id;
		/// <summary>
		/// Stored next to online_horse_id and race_id without any check, so every combination of
		/// the three is accepted.
		/// </summary>
		[SerializeField] private bool is_audience;

		public OnlineraceEntry(int onlineHorseId, int raceId, bool isAudience)
		{
			this.online_horse_id = onlineHorseId;
			this.race_id = raceId;
			this.is_audience = isAudience;
		}
	}

	/// <summary>
	/// オンラインレースのパドック入り
	/// </summary>
	public class OnlineraceEnterPaddock : CommandBase
	{
		[SerializeField] private int race_id;

		public OnlineraceEnterPaddock(int raceId)
		{
			this.race_id = raceId;
		}
	}

	// Commands that the game names only in signatures.
	public class ClubEntry : CommandBase { public class ResponseBody { public class BasicData { } } }
	/// <summary>
	/// These bodies are empty, so each class has only the implicit parameterless constructor plus
	/// what it inherits from CommandBase.
	/// </summary>
	public class ClubGachaExecution : CommandBase { }
	public class ClubInvest : CommandBase { }
	public class ClubRequestList : CommandBase { }
	public class ClubWaterFarm : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class Item : CommandBase { }
	public class MartGetBroodmare : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class MartGetSmallHorse : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class MartListBroodmare : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class MartListSmallHorse : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class OnlineraceExpand : CommandBase { }
	public class OnlineraceRecoverRights : CommandBase { }
	public class OwnersraceCreate : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class OwnersraceMember : CommandBase { }
	/// <summary>
	/// PresentData sits inside BasicData and has no members, as do LoginBonusData and
	/// InformationData below.
	/// </summary>
	public class PresentInventory : CommandBase { public class ResponseBody { public class BasicData { public class PresentData { } } } }
	public class TrainingExecute : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class TrainingFeed : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class TrainingRest : CommandBase { public class ResponseBody { public class BasicData { } } }
	public class UserHome : CommandBase { public class ResponseBody { public class BasicData { public class LoginBonusData { } } } }
	public class UserInformation : CommandBase { public class ResponseBody { public class BasicData { public class InformationData { } } } }
}
