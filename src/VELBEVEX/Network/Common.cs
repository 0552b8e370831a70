namespace VELBEVEX.Network
{
	/// <summary>
	/// Acts only as an outer holder: it has no fields or members of its own, so nothing needs an
	/// instance of it. Every record is reached as Common.X, which is how the nested fields name one
	/// another, for example Common.RaceParamBaseData inside both race-history types.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Four-value card record. Like every type in this file, it has no setters and no
		/// constructor, so code that holds a CardData cannot change it through its properties. A
		/// different card means a different deserialized object.
		/// </summary>
		[System.Serializable]
		public class CardData
		{
			/// <summary>
			/// Unity's serializer matches this field by its exact name, id. Renaming it, even to
			/// match the property name, would stop existing data from filling it, and Id would then
			/// read the int default 0.
			/// </summary>
			[UnityEngine.SerializeField]
			private int id;

			[UnityEngine.SerializeField]
			private string name;

			[UnityEngine.SerializeField]
			private int level;

			[UnityEngine.SerializeField]
			private int type;

			/// <summary>
			/// Get-only. The value returned is exactly what deserialization wrote into id, or 0 if
			/// nothing was written.
			/// </summary>
			public int Id
			{
				get
				{
					return id;
				}
			}

			public string Name
			{
				get
				{
					return name;
				}
			}

			public int Level
			{
				get
				{
					return level;
				}
			}

			public int Type
			{
				get
				{
					return type;
				}
			}
		}

		/// <summary>
		/// Jockey profile: id, name and rank, three add_* bonus ints, and a skill id and level
		/// pair. The bonuses are only stored here; nothing in this class applies them to any horse
		/// stat.
		/// </summary>
		[System.Serializable]
		public class JockeyData
		{
			[UnityEngine.SerializeField]
			private int jockey_id;

			[UnityEngine.SerializeField]
			private string jockey_name;

			[UnityEngine.SerializeField]
			private int jockey_rank;

			/// <summary>
			/// The add_* trio is int, while the horse stats of the same names in HorseData and
			/// HorseParamData are float. Code combining them converts int to float, which is exact
			/// for whole values up to 16,777,216 in size.
			/// </summary>
			[UnityEngine.SerializeField]
			private int add_speed;

			[UnityEngine.SerializeField]
			private int add_stamina;

			[UnityEngine.SerializeField]
			private int add_guts;

			/// <summary>
			/// The skill is carried as a bare id and level. No skill record is attached, so the id
			/// must be resolved elsewhere.
			/// </summary>
			[UnityEngine.SerializeField]
			private int skill_id;

			[UnityEngine.SerializeField]
			private int skill_level;

			public int JockeyId
			{
				get
				{
					return jockey_id;
				}
			}

			public string JockeyName
			{
				get
				{
					return jockey_name;
				}
			}

			public int JockeyRank
			{
				get
				{
					return jockey_rank;
				}
			}

			public int AddSpeed
			{
				get
				{
					return add_speed;
				}
			}

			public int AddStamina
			{
				get
				{
					return add_stamina;
				}
			}

			public int AddGuts
			{
				get
				{
					return add_guts;
				}
			}

			public int SkillId
			{
				get
				{
					return skill_id;
				}
			}

			public int SkillLevel
			{
				get
				{
					return skill_level;
				}
			}
		}

		/// <summary>
		/// Owner identity plus the same six pattern and colour ints that RacingSilksData holds,
		/// laid out flat on the owner instead of nested. The two are separate types, so turning one
		/// into the other means copying the six values one by one.
		/// </summary>
		[System.Serializable]
		public class OwnerData
		{
			[UnityEngine.SerializeField]
			private int owner_id;

			[UnityEngine.SerializeField]
			private string owner_name;

			/// <summary>
			/// The pattern and colour values are bare ints. This class gives them no range or
			/// meaning, and accepts whatever numbers the data carries.
			/// </summary>
			[UnityEngine.SerializeField]
			private int wear_pattern;

			[UnityEngine.SerializeField]
			private int sleeve_pattern;

			[UnityEngine.SerializeField]
			private int wear_base_color;

			[UnityEngine.SerializeField]
			private int wear_pattern_color;

			[UnityEngine.SerializeField]
			private int sleeve_base_color;

			[UnityEngine.SerializeField]
			private int sleeve_pattern_color;

			public int OwnerId
			{
				get
				{
					return owner_id;
				}
			}

			public string OwnerName
			{
				get
				{
					return owner_name;
				}
			}

			public int WearPattern
			{
				get
				{
					return wear_pattern;
				}
			}

			public int SleevePattern
			{
				get
				{
					return sleeve_pattern;
				}
			}

			public int WearBaseColor
			{
				get
				{
					return wear_base_color;
				}
			}

			public int WearPatternColor
			{
				get
				{
					return wear_pattern_color;
				}
			}

			public int SleeveBaseColor
			{
				get
				{
					return sleeve_base_color;
				}
			}

			public int SleevePatternColor
			{
				get
				{
					return sleeve_pattern_color;
				}
			}
		}

		/// <summary>
		/// One pedigree entry: horse id, name, an is_master flag, owner_id, lineage and three
		/// numbered factors. The record holds no ids of other pedigree entries, so any links
		/// between entries are not expressed by this type.
		/// </summary>
		[System.Serializable]
		public class PedigreeData
		{
			[UnityEngine.SerializeField]
			private int horse_id;

			[UnityEngine.SerializeField]
			private string name;

			/// <summary>
			/// IsMaster is the only bool in this record. When the data carries no value for it, it
			/// reads false.
			/// </summary>
			[UnityEngine.SerializeField]
			private bool is_master;

			[UnityEngine.SerializeField]
			private int owner_id;

			[UnityEngine.SerializeField]
			private int lineage;

			/// <summary>
			/// Three fixed slots rather than an array, so every PedigreeData has exactly three
			/// factor values, with 0 in any slot the data left unfilled.
			/// </summary>
			[UnityEngine.SerializeField]
			private int factor1;

			[UnityEngine.SerializeField]
			private int factor2;

			[UnityEngine.SerializeField]
			private int factor3;

			/// <summary>
			/// Uses horse_id as its key, while MasterStallionData and MasterBroodmareData use
			/// m_horse_id. Lookups that mix these records must compare the right pair of fields.
			/// </summary>
			public int HorseId
			{
				get
				{
					return horse_id;
				}
			}

			public string Name
			{
				get
				{
					return name;
				}
			}

			public bool IsMaster
			{
				get
				{
					return is_master;
				}
			}

			public int OwnerId
			{
				get
				{
					return owner_id;
				}
			}

			public int Lineage
			{
				get
				{
					return lineage;
				}
			}

			public int Factor1
			{
				get
				{
					return factor1;
				}
			}

			public int Factor2
			{
				get
				{
					return factor2;
				}
			}

			public int Factor3
			{
				get
				{
					return factor3;
				}
			}
		}

		/// <summary>
		/// Wraps one HorseParamData with two extra ints, rights and online_horse_id.
		/// online_horse_id is a separate field from HorseParam.HorseId, so code finding an online
		/// horse has to choose which of the two ids it compares.
		/// </summary>
		[System.Serializable]
		public class OnlineHorseData
		{
			[UnityEngine.SerializeField]
			private int rights;

			[UnityEngine.SerializeField]
			private int online_horse_id;

			/// <summary>
			/// A nested serializable object rather than an id. The HorseParam property returns this
			/// same instance by reference, so every caller reads one shared object.
			/// </summary>
			[UnityEngine.SerializeField]
			private Common.OnlineHorseData.HorseParamData horse_param;

			public int Rights
			{
				get
				{
					return rights;
				}
			}

			public int OnlineHorseId
			{
				get
				{
					return online_horse_id;
				}
			}

			public Common.OnlineHorseData.HorseParamData HorseParam
			{
				get
				{
					return horse_param;
				}
			}

			/// <summary>
			/// A reduced horse record. It has the identity, pedigree names, stats, aptitudes, race
			/// counters and a race history that HorseData also has. It has none of horse_type,
			/// rest_progress, tiredness, seed_count, recovery_point, training_done, race_done, the
			/// eight equipment fields, obtain_time, max_distance_top, title_list, progeny_list or
			/// broodmare_progress. The two classes are unrelated types, so code written against
			/// HorseData cannot accept this one without a mapping step.
			/// </summary>
			[System.Serializable]
			public class HorseParamData
			{
				[UnityEngine.SerializeField]
				private int horse_id;

				[UnityEngine.SerializeField]
				private string name;

				[UnityEngine.SerializeField]
				private int progress;

				[UnityEngine.SerializeField]
				private int gender;

				/// <summary>
				/// Ancestors appear only as three name strings, with no ids. Matching them to other
				/// records has to go through the names.
				/// </summary>
				[UnityEngine.SerializeField]
				private string sire_name;

				[UnityEngine.SerializeField]
				private string dam_name;

				[UnityEngine.SerializeField]
				private string dam_sire_name;

				[UnityEngine.SerializeField]
				private int horse_rank;

				[UnityEngine.SerializeField]
				private int growth_type;

				[UnityEngine.SerializeField]
				private int lineage;

				[UnityEngine.SerializeField]
				private int factor_physical;

				[UnityEngine.SerializeField]
				private int factor_mental;

				[UnityEngine.SerializeField]
				private int factor_sense;

				[UnityEngine.SerializeField]
				private int constitution;

				/// <summary>
				/// weight is an int, but add_weight beside it is a float. Adding the two yields a
				/// float: for instance 480 + 2.5 gives 482.5, which is not rounded back to an int
				/// unless the caller does so.
				/// </summary>
				[UnityEngine.SerializeField]
				private int weight;

				[UnityEngine.SerializeField]
				private float add_weight;

				[UnityEngine.SerializeField]
				private int child_id;

				[UnityEngine.SerializeField]
				private int color;

				[UnityEngine.SerializeField]
				private int mane;

				[UnityEngine.SerializeField]
				private int star;

				[UnityEngine.SerializeField]
				private int socks_front_left;

				[UnityEngine.SerializeField]
				private int socks_front_right;

				[UnityEngine.SerializeField]
				private int socks_rear_left;

				[UnityEngine.SerializeField]
				private int socks_rear_right;

				[UnityEngine.SerializeField]
				private int owner_id;

				/// <summary>
				/// Each trained stat comes as a current and maximum float pair: speed, stamina,
				/// agility and guts here, with temper and gate later. Nothing here keeps the
				/// current value at or below its max. A ratio such as speed / speed_max with
				/// speed_max 0 gives infinity, or NaN when speed is also 0.
				/// </summary>
				[UnityEngine.SerializeField]
				private float speed;

				[UnityEngine.SerializeField]
				private float speed_max;

				[UnityEngine.SerializeField]
				private float stamina;

				[UnityEngine.SerializeField]
				private float stamina_max;

				[UnityEngine.SerializeField]
				private float agility;

				[UnityEngine.SerializeField]
				private float agility_max;

				[UnityEngine.SerializeField]
				private float guts;

				[UnityEngine.SerializeField]
				private float guts_max;

				/// <summary>
				/// condition is a float level, and condition_direction is a separate int that is
				/// stored rather than worked out from the level. The int is whatever the data sent.
				/// </summary>
				[UnityEngine.SerializeField]
				private float condition;

				[UnityEngine.SerializeField]
				private int condition_direction;

				[UnityEngine.SerializeField]
				private float temper;

				[UnityEngine.SerializeField]
				private float temper_max;

				/// <summary>
				/// The three ground aptitudes are float, while the turn, local-course and slope
				/// aptitudes below are int. Comparisons across them mix types. Each of the eight
				/// apt_* fields has a mask_apt_* field of the same suffix further down.
				/// </summary>
				[UnityEngine.SerializeField]
				private float apt_turf;

				[UnityEngine.SerializeField]
				private float apt_dirt;

				[UnityEngine.SerializeField]
				private float apt_muddy;

				/// <summary>
				/// Stored as max then min, both ints with no ordering check. A reader cannot rely
				/// on min_distance ≤ max_distance from this class alone.
				/// </summary>
				[UnityEngine.SerializeField]
				private int max_distance;

				[UnityEngine.SerializeField]
				private int min_distance;

				[UnityEngine.SerializeField]
				private int apt_turn_right;

				[UnityEngine.SerializeField]
				private int apt_turn_left;

				[UnityEngine.SerializeField]
				private int apt_turn_small;

				[UnityEngine.SerializeField]
				private int apt_local_course;

				[UnityEngine.SerializeField]
				private int apt_slope;

				/// <summary>
				/// gate and gate_max form one more current and max float pair, declared apart from
				/// the four stats above. The same zero-max case applies to any ratio taken from
				/// them.
				/// </summary>
				[UnityEngine.SerializeField]
				private float gate;

				[UnityEngine.SerializeField]
				private float gate_max;

				[UnityEngine.SerializeField]
				private int running_style;

				[UnityEngine.SerializeField]
				private int primary_jockey;

				/// <summary>
				/// Two separate title ints rather than a list. Unlike HorseData, this type has no
				/// title_list of TitleData entries.
				/// </summary>
				[UnityEngine.SerializeField]
				private int get_title;

				[UnityEngine.SerializeField]
				private int get_title2;

				/// <summary>
				/// Overall race and win counts. They are independent fields, so nothing here makes
				/// play equal the sum of the eight per-class play_* counters, or win equal the sum
				/// of the win_* ones.
				/// </summary>
				[UnityEngine.SerializeField]
				private int play;

				[UnityEngine.SerializeField]
				private int win;

				/// <summary>
				/// The serialized key is clas, spelled as it stands. Changing it to another
				/// spelling would stop it matching existing data.
				/// </summary>
				[UnityEngine.SerializeField]
				private int clas;

				/// <summary>
				/// prize and grade_prize are 32-bit ints, so neither can hold more than
				/// 2,147,483,647. A larger amount cannot be represented in these fields.
				/// </summary>
				[UnityEngine.SerializeField]
				private int prize;

				[UnityEngine.SerializeField]
				private int grade_prize;

				/// <summary>
				/// Eight mask ints match the eight apt_* fields one for one: turf, dirt, muddy,
				/// turn right, turn left, turn small, local course and slope. They are plain ints,
				/// and any flag or bit meaning is left to the code that reads them.
				/// </summary>
				[UnityEngine.SerializeField]
				private int mask_apt_turf;

				[UnityEngine.SerializeField]
				private int mask_apt_dirt;

				[UnityEngine.SerializeField]
				private int mask_apt_muddy;

				[UnityEngine.SerializeField]
				private int mask_apt_turn_right;

				[UnityEngine.SerializeField]
				private int mask_apt_turn_left;

				[UnityEngine.SerializeField]
				private int mask_apt_turn_small;

				[UnityEngine.SerializeField]
				private int mask_apt_local_course;

				[UnityEngine.SerializeField]
				private int mask_apt_slope;

				/// <summary>
				/// Eight play counters by class (maiden, under 500, under 1000, under 1600, open,
				/// G3, G2, G1), in the same order as the eight win counters that follow. A
				/// per-class rate pairs play_x with win_x: win_g1 2 over play_g1 5 gives 0.4. A
				/// play count of 0 would divide by zero.
				/// </summary>
				[UnityEngine.SerializeField]
				private int play_maiden;

				[UnityEngine.SerializeField]
				private int play_under_500;

				[UnityEngine.SerializeField]
				private int play_under_1000;

				[UnityEngine.SerializeField]
				private int play_under_1600;

				[UnityEngine.SerializeField]
				private int play_open;

				[UnityEngine.SerializeField]
				private int play_g3;

				[UnityEngine.SerializeField]
				private int play_g2;

				[UnityEngine.SerializeField]
				private int play_g1;

				[UnityEngine.SerializeField]
				private int win_maiden;

				[UnityEngine.SerializeField]
				private int win_under_500;

				[UnityEngine.SerializeField]
				private int win_under_1000;

				[UnityEngine.SerializeField]
				private int win_under_1600;

				[UnityEngine.SerializeField]
				private int win_open;

				[UnityEngine.SerializeField]
				private int win_g3;

				[UnityEngine.SerializeField]
				private int win_g2;

				[UnityEngine.SerializeField]
				private int win_g1;

				/// <summary>
				/// Array of the nested history type. The getter returns this array object itself,
				/// not a copy, so writes into its slots are seen by every holder of this
				/// HorseParamData.
				/// </summary>
				[UnityEngine.SerializeField]
				private Common.OnlineHorseData.HorseParamData.OnlineRaceHistoryData[] online_race_history_list;

				public int HorseId
				{
					get
					{
						return horse_id;
					}
				}

				public string Name
				{
					get
					{
						return name;
					}
				}

				public int Progress
				{
					get
					{
						return progress;
					}
				}

				public int Gender
				{
					get
					{
						return gender;
					}
				}

				public string SireName
				{
					get
					{
						return sire_name;
					}
				}

				public string DamName
				{
					get
					{
						return dam_name;
					}
				}

				public string DamSireName
				{
					get
					{
						return dam_sire_name;
					}
				}

				public int HorseRank
				{
					get
					{
						return horse_rank;
					}
				}

				public int GrowthType
				{
					get
					{
						return growth_type;
					}
				}

				public int Lineage
				{
					get
					{
						return lineage;
					}
				}

				public int FactorPhysical
				{
					get
					{
						return factor_physical;
					}
				}

				public int FactorMental
				{
					get
					{
						return factor_mental;
					}
				}

				public int FactorSense
				{
					get
					{
						return factor_sense;
					}
				}

				public int Constitution
				{
					get
					{
						return constitution;
					}
				}

				public int Weight
				{
					get
					{
						return weight;
					}
				}

				public float AddWeight
				{
					get
					{
						return add_weight;
					}
				}

				public int ChildId
				{
					get
					{
						return child_id;
					}
				}

				public int Color
				{
					get
					{
						return color;
					}
				}

				public int Mane
				{
					get
					{
						return mane;
					}
				}

				public int Star
				{
					get
					{
						return star;
					}
				}

				public int SocksFrontLeft
				{
					get
					{
						return socks_front_left;
					}
				}

				public int SocksFrontRight
				{
					get
					{
						return socks_front_right;
					}
				}

				public int SocksRearLeft
				{
					get
					{
						return socks_rear_left;
					}
				}

				public int SocksRearRight
				{
					get
					{
						return socks_rear_right;
					}
				}

				public int OwnerId
				{
					get
					{
						return owner_id;
					}
				}

				public float Speed
				{
					get
					{
						return speed;
					}
				}

				public float SpeedMax
				{
					get
					{
						return speed_max;
					}
				}

				public float Stamina
				{
					get
					{
						return stamina;
					}
				}

				public float StaminaMax
				{
					get
					{
						return stamina_max;
					}
				}

				public float Agility
				{
					get
					{
						return agility;
					}
				}

				public float AgilityMax
				{
					get
					{
						return agility_max;
					}
				}

				public float Guts
				{
					get
					{
						return guts;
					}
				}

				public float GutsMax
				{
					get
					{
						return guts_max;
					}
				}

				public float Condition
				{
					get
					{
						return condition;
					}
				}

				public int ConditionDirection
				{
					get
					{
						return condition_direction;
					}
				}

				public float Temper
				{
					get
					{
						return temper;
					}
				}

				public float TemperMax
				{
					get
					{
						return temper_max;
					}
				}

				public float AptTurf
				{
					get
					{
						return apt_turf;
					}
				}

				public float AptDirt
				{
					get
					{
						return apt_dirt;
					}
				}

				public float AptMuddy
				{
					get
					{
						return apt_muddy;
					}
				}

				public int MaxDistance
				{
					get
					{
						return max_distance;
					}
				}

				public int MinDistance
				{
					get
					{
						return min_distance;
					}
				}

				public int AptTurnRight
				{
					get
					{
						return apt_turn_right;
					}
				}

				public int AptTurnLeft
				{
					get
					{
						return apt_turn_left;
					}
				}

				public int AptTurnSmall
				{
					get
					{
						return apt_turn_small;
					}
				}

				public int AptLocalCourse
				{
					get
					{
						return apt_local_course;
					}
				}

				public int AptSlope
				{
					get
					{
						return apt_slope;
					}
				}

				public float Gate
				{
					get
					{
						return gate;
					}
				}

				public float GateMax
				{
					get
					{
						return gate_max;
					}
				}

				public int RunningStyle
				{
					get
					{
						return running_style;
					}
				}

				public int PrimaryJockey
				{
					get
					{
						return primary_jockey;
					}
				}

				/// <summary>
				/// A property despite the Get prefix. It returns get_title unchanged, just as
				/// GetTitle2 returns get_title2.
				/// </summary>
				public int GetTitle
				{
					get
					{
						return get_title;
					}
				}

				public int GetTitle2
				{
					get
					{
						return get_title2;
					}
				}

				public int Play
				{
					get
					{
						return play;
					}
				}

				public int Win
				{
					get
					{
						return win;
					}
				}

				public int Clas
				{
					get
					{
						return clas;
					}
				}

				public int Prize
				{
					get
					{
						return prize;
					}
				}

				public int GradePrize
				{
					get
					{
						return grade_prize;
					}
				}

				public int MaskAptTurf
				{
					get
					{
						return mask_apt_turf;
					}
				}

				public int MaskAptDirt
				{
					get
					{
						return mask_apt_dirt;
					}
				}

				public int MaskAptMuddy
				{
					get
					{
						return mask_apt_muddy;
					}
				}

				public int MaskAptTurnRight
				{
					get
					{
						return mask_apt_turn_right;
					}
				}

				public int MaskAptTurnLeft
				{
					get
					{
						return mask_apt_turn_left;
					}
				}

				public int MaskAptTurnSmall
				{
					get
					{
						return mask_apt_turn_small;
					}
				}

				public int MaskAptLocalCourse
				{
					get
					{
						return mask_apt_local_course;
					}
				}

				public int MaskAptSlope
				{
					get
					{
						return mask_apt_slope;
					}
				}

				public int PlayMaiden
				{
					get
					{
						return play_maiden;
					}
				}

				public int PlayUnder500
				{
					get
					{
						return play_under_500;
					}
				}

				public int PlayUnder1000
				{
					get
					{
						return play_under_1000;
					}
				}

				public int PlayUnder1600
				{
					get
					{
						return play_under_1600;
					}
				}

				public int PlayOpen
				{
					get
					{
						return play_open;
					}
				}

				public int PlayG3
				{
					get
					{
						return play_g3;
					}
				}

				public int PlayG2
				{
					get
					{
						return play_g2;
					}
				}

				public int PlayG1
				{
					get
					{
						return play_g1;
					}
				}

				public int WinMaiden
				{
					get
					{
						return win_maiden;
					}
				}

				public int WinUnder500
				{
					get
					{
						return win_under_500;
					}
				}

				public int WinUnder1000
				{
					get
					{
						return win_under_1000;
					}
				}

				public int WinUnder1600
				{
					get
					{
						return win_under_1600;
					}
				}

				public int WinOpen
				{
					get
					{
						return win_open;
					}
				}

				public int WinG3
				{
					get
					{
						return win_g3;
					}
				}

				public int WinG2
				{
					get
					{
						return win_g2;
					}
				}

				public int WinG1
				{
					get
					{
						return win_g1;
					}
				}

				public Common.OnlineHorseData.HorseParamData.OnlineRaceHistoryData[] OnlineRaceHistoryList
				{
					get
					{
						return online_race_history_list;
					}
				}

				/// <summary>
				/// One past run: a RaceParamBaseData plus progress, weight, popular, jockey_id and
				/// rank. Field for field it matches HorseData.RaceHistoryData, but the two are
				/// distinct types. An array of one cannot be assigned to a variable of the other,
				/// so shared display code needs separate overloads or a mapping.
				/// </summary>
				[System.Serializable]
				public class OnlineRaceHistoryData
				{
					/// <summary>
					/// The race is embedded as a whole object, not an id. Race id, distance and the
					/// other race details are read through Race, and each entry deserializes into
					/// its own instance.
					/// </summary>
					[UnityEngine.SerializeField]
					private Common.RaceParamBaseData race;

					[UnityEngine.SerializeField]
					private int progress;

					[UnityEngine.SerializeField]
					private int weight;

					[UnityEngine.SerializeField]
					private int popular;

					/// <summary>
					/// jockey_id is only a number. No JockeyData is attached, so name and bonuses
					/// must be looked up separately.
					/// </summary>
					[UnityEngine.SerializeField]
					private int jockey_id;

					[UnityEngine.SerializeField]
					private int rank;

					public Common.RaceParamBaseData Race
					{
						get
						{
							return race;
						}
					}

					public int Progress
					{
						get
						{
							return progress;
						}
					}

					public int Weight
					{
						get
						{
							return weight;
						}
					}

					public int Popular
					{
						get
						{
							return popular;
						}
					}

					public int JockeyId
					{
						get
						{
							return jockey_id;
						}
					}

					public int Rank
					{
						get
						{
							return rank;
						}
					}
				}
			}
		}

		/// <summary>
		/// The full horse record. Beyond the fields HorseParamData also has, it adds horse_type,
		/// rest_progress, tiredness, seed_count, recovery_point, training_done, race_done, eight
		/// equipment ints, obtain_time, max_distance_top, title_list, progeny_list and
		/// broodmare_progress. Its race history uses RaceHistoryData instead of the online history
		/// type.
		/// </summary>
		[System.Serializable]
		public class HorseData
		{
			[UnityEngine.SerializeField]
			private int horse_id;

			[UnityEngine.SerializeField]
			private int horse_type;

			[UnityEngine.SerializeField]
			private string name;

			[UnityEngine.SerializeField]
			private int progress;

			[UnityEngine.SerializeField]
			private int rest_progress;

			[UnityEngine.SerializeField]
			private int gender;

			[UnityEngine.SerializeField]
			private string sire_name;

			[UnityEngine.SerializeField]
			private string dam_name;

			[UnityEngine.SerializeField]
			private string dam_sire_name;

			[UnityEngine.SerializeField]
			private int horse_rank;

			[UnityEngine.SerializeField]
			private int growth_type;

			[UnityEngine.SerializeField]
			private int lineage;

			[UnityEngine.SerializeField]
			private int factor_physical;

			[UnityEngine.SerializeField]
			private int factor_mental;

			[UnityEngine.SerializeField]
			private int factor_sense;

			[UnityEngine.SerializeField]
			private int constitution;

			[UnityEngine.SerializeField]
			private int weight;

			[UnityEngine.SerializeField]
			private float add_weight;

			/// <summary>
			/// seed_count and recovery_point also appear on MasterStallionData. The two objects are
			/// not linked, so nothing here keeps their values in step.
			/// </summary>
			[UnityEngine.SerializeField]
			private int tiredness;

			[UnityEngine.SerializeField]
			private int seed_count;

			[UnityEngine.SerializeField]
			private int recovery_point;

			[UnityEngine.SerializeField]
			private int child_id;

			/// <summary>
			/// training_done is a bool but race_done is an int. The first is tested directly, the
			/// second has to be compared with a number.
			/// </summary>
			[UnityEngine.SerializeField]
			private bool training_done;

			[UnityEngine.SerializeField]
			private int race_done;

			[UnityEngine.SerializeField]
			private int color;

			[UnityEngine.SerializeField]
			private int mane;

			[UnityEngine.SerializeField]
			private int star;

			[UnityEngine.SerializeField]
			private int socks_front_left;

			[UnityEngine.SerializeField]
			private int socks_front_right;

			[UnityEngine.SerializeField]
			private int socks_rear_left;

			[UnityEngine.SerializeField]
			private int socks_rear_right;

			/// <summary>
			/// Eight equipment ints follow, from blinkers through pacifier. HorseParamData has none
			/// of them, so these values do not exist when a horse is held only in that shape.
			/// </summary>
			[UnityEngine.SerializeField]
			private int blinkers;

			[UnityEngine.SerializeField]
			private int cheek;

			[UnityEngine.SerializeField]
			private int hood;

			[UnityEngine.SerializeField]
			private int earmuff;

			[UnityEngine.SerializeField]
			private int shadow_roll;

			[UnityEngine.SerializeField]
			private int bandage_front;

			[UnityEngine.SerializeField]
			private int bandage_rear;

			[UnityEngine.SerializeField]
			private int pacifier;

			[UnityEngine.SerializeField]
			private int owner_id;

			/// <summary>
			/// Kept as a string. This class does not parse it, so any date handling and format
			/// checking happens in the code that reads ObtainTime.
			/// </summary>
			[UnityEngine.SerializeField]
			private string obtain_time;

			[UnityEngine.SerializeField]
			private float speed;

			[UnityEngine.SerializeField]
			private float speed_max;

			[UnityEngine.SerializeField]
			private float stamina;

			[UnityEngine.SerializeField]
			private float stamina_max;

			[UnityEngine.SerializeField]
			private float agility;

			[UnityEngine.SerializeField]
			private float agility_max;

			[UnityEngine.SerializeField]
			private float guts;

			[UnityEngine.SerializeField]
			private float guts_max;

			[UnityEngine.SerializeField]
			private float condition;

			[UnityEngine.SerializeField]
			private int condition_direction;

			[UnityEngine.SerializeField]
			private float temper;

			[UnityEngine.SerializeField]
			private float temper_max;

			[UnityEngine.SerializeField]
			private float apt_turf;

			[UnityEngine.SerializeField]
			private float apt_dirt;

			[UnityEngine.SerializeField]
			private float apt_muddy;

			[UnityEngine.SerializeField]
			private int max_distance;

			[UnityEngine.SerializeField]
			private int min_distance;

			/// <summary>
			/// A third distance value found only on HorseData. HorseParamData carries just
			/// max_distance and min_distance.
			/// </summary>
			[UnityEngine.SerializeField]
			private int max_distance_top;

			[UnityEngine.SerializeField]
			private int apt_turn_right;

			[UnityEngine.SerializeField]
			private int apt_turn_left;

			[UnityEngine.SerializeField]
			private int apt_turn_small;

			[UnityEngine.SerializeField]
			private int apt_local_course;

			[UnityEngine.SerializeField]
			private int apt_slope;

			[UnityEngine.SerializeField]
			private float gate;

			[UnityEngine.SerializeField]
			private float gate_max;

			[UnityEngine.SerializeField]
			private int running_style;

			[UnityEngine.SerializeField]
			private int primary_jockey;

			[UnityEngine.SerializeField]
			private int get_title;

			[UnityEngine.SerializeField]
			private int get_title2;

			[UnityEngine.SerializeField]
			private int play;

			[UnityEngine.SerializeField]
			private int win;

			[UnityEngine.SerializeField]
			private int clas;

			[UnityEngine.SerializeField]
			private int prize;

			[UnityEngine.SerializeField]
			private int grade_prize;

			[UnityEngine.SerializeField]
			private int mask_apt_turf;

			[UnityEngine.SerializeField]
			private int mask_apt_dirt;

			[UnityEngine.SerializeField]
			private int mask_apt_muddy;

			[UnityEngine.SerializeField]
			private int mask_apt_turn_right;

			[UnityEngine.SerializeField]
			private int mask_apt_turn_left;

			[UnityEngine.SerializeField]
			private int mask_apt_turn_small;

			[UnityEngine.SerializeField]
			private int mask_apt_local_course;

			[UnityEngine.SerializeField]
			private int mask_apt_slope;

			[UnityEngine.SerializeField]
			private int play_maiden;

			[UnityEngine.SerializeField]
			private int play_under_500;

			[UnityEngine.SerializeField]
			private int play_under_1000;

			[UnityEngine.SerializeField]
			private int play_under_1600;

			[UnityEngine.SerializeField]
			private int play_open;

			[UnityEngine.SerializeField]
			private int play_g3;

			[UnityEngine.SerializeField]
			private int play_g2;

			[UnityEngine.SerializeField]
			private int play_g1;

			[UnityEngine.SerializeField]
			private int win_maiden;

			[UnityEngine.SerializeField]
			private int win_under_500;

			[UnityEngine.SerializeField]
			private int win_under_1000;

			[UnityEngine.SerializeField]
			private int win_under_1600;

			[UnityEngine.SerializeField]
			private int win_open;

			[UnityEngine.SerializeField]
			private int win_g3;

			[UnityEngine.SerializeField]
			private int win_g2;

			[UnityEngine.SerializeField]
			private int win_g1;

			/// <summary>
			/// These three arrays use three different element types: this class's own
			/// RaceHistoryData, the shared Common.TitleData and the shared Common.ProgenyData. Each
			/// getter returns the stored array itself, so callers share its elements.
			/// </summary>
			[UnityEngine.SerializeField]
			private Common.HorseData.RaceHistoryData[] race_history_list;

			[UnityEngine.SerializeField]
			private Common.TitleData[] title_list;

			[UnityEngine.SerializeField]
			private Common.ProgenyData[] progeny_list;

			/// <summary>
			/// MasterBroodmareData carries a field of the same name beside the same ProgenyData
			/// array. The two objects hold separate values with no link between them.
			/// </summary>
			[UnityEngine.SerializeField]
			private int broodmare_progress;

			public int HorseId
			{
				get
				{
					return horse_id;
				}
			}

			public int HorseType
			{
				get
				{
					return horse_type;
				}
			}

			public string Name
			{
				get
				{
					return name;
				}
			}

			public int Progress
			{
				get
				{
					return progress;
				}
			}

			public int RestProgress
			{
				get
				{
					return rest_progress;
				}
			}

			public int Gender
			{
				get
				{
					return gender;
				}
			}

			public string SireName
			{
				get
				{
					return sire_name;
				}
			}

			public string DamName
			{
				get
				{
					return dam_name;
				}
			}

			public string DamSireName
			{
				get
				{
					return dam_sire_name;
				}
			}

			public int HorseRank
			{
				get
				{
					return horse_rank;
				}
			}

			public int GrowthType
			{
				get
				{
					return growth_type;
				}
			}

			public int Lineage
			{
				get
				{
					return lineage;
				}
			}

			public int FactorPhysical
			{
				get
				{
					return factor_physical;
				}
			}

			public int FactorMental
			{
				get
				{
					return factor_mental;
				}
			}

			public int FactorSense
			{
				get
				{
					return factor_sense;
				}
			}

			public int Constitution
			{
				get
				{
					return constitution;
				}
			}

			public int Weight
			{
				get
				{
					return weight;
				}
			}

			public float AddWeight
			{
				get
				{
					return add_weight;
				}
			}

			public int Tiredness
			{
				get
				{
					return tiredness;
				}
			}

			public int SeedCount
			{
				get
				{
					return seed_count;
				}
			}

			public int RecoveryPoint
			{
				get
				{
					return recovery_point;
				}
			}

			public int ChildId
			{
				get
				{
					return child_id;
				}
			}

			public bool TrainingDone
			{
				get
				{
					return training_done;
				}
			}

			public int RaceDone
			{
				get
				{
					return race_done;
				}
			}

			public int Color
			{
				get
				{
					return color;
				}
			}

			public int Mane
			{
				get
				{
					return mane;
				}
			}

			public int Star
			{
				get
				{
					return star;
				}
			}

			public int SocksFrontLeft
			{
				get
				{
					return socks_front_left;
				}
			}

			public int SocksFrontRight
			{
				get
				{
					return socks_front_right;
				}
			}

			public int SocksRearLeft
			{
				get
				{
					return socks_rear_left;
				}
			}

			public int SocksRearRight
			{
				get
				{
					return socks_rear_right;
				}
			}

			public int Blinkers
			{
				get
				{
					return blinkers;
				}
			}

			public int Cheek
			{
				get
				{
					return cheek;
				}
			}

			public int Hood
			{
				get
				{
					return hood;
				}
			}

			public int Earmuff
			{
				get
				{
					return earmuff;
				}
			}

			public int ShadowRoll
			{
				get
				{
					return shadow_roll;
				}
			}

			public int BandageFront
			{
				get
				{
					return bandage_front;
				}
			}

			public int BandageRear
			{
				get
				{
					return bandage_rear;
				}
			}

			public int Pacifier
			{
				get
				{
					return pacifier;
				}
			}

			public int OwnerId
			{
				get
				{
					return owner_id;
				}
			}

			public string ObtainTime
			{
				get
				{
					return obtain_time;
				}
			}

			public float Speed
			{
				get
				{
					return speed;
				}
			}

			public float SpeedMax
			{
				get
				{
					return speed_max;
				}
			}

			public float Stamina
			{
				get
				{
					return stamina;
				}
			}

			public float StaminaMax
			{
				get
				{
					return stamina_max;
				}
			}

			public float Agility
			{
				get
				{
					return agility;
				}
			}

			public float AgilityMax
			{
				get
				{
					return agility_max;
				}
			}

			public float Guts
			{
				get
				{
					return guts;
				}
			}

			public float GutsMax
			{
				get
				{
					return guts_max;
				}
			}

			public float Condition
			{
				get
				{
					return condition;
				}
			}

			public int ConditionDirection
			{
				get
				{
					return condition_direction;
				}
			}

			public float Temper
			{
				get
				{
					return temper;
				}
			}

			public float TemperMax
			{
				get
				{
					return temper_max;
				}
			}

			public float AptTurf
			{
				get
				{
					return apt_turf;
				}
			}

			public float AptDirt
			{
				get
				{
					return apt_dirt;
				}
			}

			public float AptMuddy
			{
				get
				{
					return apt_muddy;
				}
			}

			public int MaxDistance
			{
				get
				{
					return max_distance;
				}
			}

			public int MinDistance
			{
				get
				{
					return min_distance;
				}
			}

			public int MaxDistanceTop
			{
				get
				{
					return max_distance_top;
				}
			}

			public int AptTurnRight
			{
				get
				{
					return apt_turn_right;
				}
			}

			public int AptTurnLeft
			{
				get
				{
					return apt_turn_left;
				}
			}

			public int AptTurnSmall
			{
				get
				{
					return apt_turn_small;
				}
			}

			public int AptLocalCourse
			{
				get
				{
					return apt_local_course;
				}
			}

			public int AptSlope
			{
				get
				{
					return apt_slope;
				}
			}

			public float Gate
			{
				get
				{
					return gate;
				}
			}

			public float GateMax
			{
				get
				{
					return gate_max;
				}
			}

			public int RunningStyle
			{
				get
				{
					return running_style;
				}
			}

			public int PrimaryJockey
			{
				get
				{
					return primary_jockey;
				}
			}

			public int GetTitle
			{
				get
				{
					return get_title;
				}
			}

			public int GetTitle2
			{
				get
				{
					return get_title2;
				}
			}

			public int Play
			{
				get
				{
					return play;
				}
			}

			public int Win
			{
				get
				{
					return win;
				}
			}

			public int Clas
			{
				get
				{
					return clas;
				}
			}

			public int Prize
			{
				get
				{
					return prize;
				}
			}

			public int GradePrize
			{
				get
				{
					return grade_prize;
				}
			}

			public int MaskAptTurf
			{
				get
				{
					return mask_apt_turf;
				}
			}

			public int MaskAptDirt
			{
				get
				{
					return mask_apt_dirt;
				}
			}

			public int MaskAptMuddy
			{
				get
				{
					return mask_apt_muddy;
				}
			}

			public int MaskAptTurnRight
			{
				get
				{
					return mask_apt_turn_right;
				}
			}

			public int MaskAptTurnLeft
			{
				get
				{
					return mask_apt_turn_left;
				}
			}

			public int MaskAptTurnSmall
			{
				get
				{
					return mask_apt_turn_small;
				}
			}

			public int MaskAptLocalCourse
			{
				get
				{
					return mask_apt_local_course;
				}
			}

			public int MaskAptSlope
			{
				get
				{
					return mask_apt_slope;
				}
			}

			public int PlayMaiden
			{
				get
				{
					return play_maiden;
				}
			}

			public int PlayUnder500
			{
				get
				{
					return play_under_500;
				}
			}

			public int PlayUnder1000
			{
				get
				{
					return play_under_1000;
				}
			}

			public int PlayUnder1600
			{
				get
				{
					return play_under_1600;
				}
			}

			public int PlayOpen
			{
				get
				{
					return play_open;
				}
			}

			public int PlayG3
			{
				get
				{
					return play_g3;
				}
			}

			public int PlayG2
			{
				get
				{
					return play_g2;
				}
			}

			public int PlayG1
			{
				get
				{
					return play_g1;
				}
			}

			public int WinMaiden
			{
				get
				{
					return win_maiden;
				}
			}

			public int WinUnder500
			{
				get
				{
					return win_under_500;
				}
			}

			public int WinUnder1000
			{
				get
				{
					return win_under_1000;
				}
			}

			public int WinUnder1600
			{
				get
				{
					return win_under_1600;
				}
			}

			public int WinOpen
			{
				get
				{
					return win_open;
				}
			}

			public int WinG3
			{
				get
				{
					return win_g3;
				}
			}

			public int WinG2
			{
				get
				{
					return win_g2;
				}
			}

			public int WinG1
			{
				get
				{
					return win_g1;
				}
			}

			/// <summary>
			/// Returns the same array reference on every call. Sorting or overwriting it in place
			/// changes the history held by this HorseData.
			/// </summary>
			public Common.HorseData.RaceHistoryData[] RaceHistoryList
			{
				get
				{
					return race_history_list;
				}
			}

			public Common.TitleData[] TitleList
			{
				get
				{
					return title_list;
				}
			}

			public Common.ProgenyData[] ProgenyList
			{
				get
				{
					return progeny_list;
				}
			}

			public int BroodmareProgress
			{
				get
				{
					return broodmare_progress;
				}
			}

			/// <summary>
			/// Nested history entry for HorseData, with the same six fields as the online history
			/// entry but a separate type.
			/// </summary>
			[System.Serializable]
			public class RaceHistoryData
			{
				[UnityEngine.SerializeField]
				private Common.RaceParamBaseData race;

				[UnityEngine.SerializeField]
				private int progress;

				[UnityEngine.SerializeField]
				private int weight;

				[UnityEngine.SerializeField]
				private int popular;

				[UnityEngine.SerializeField]
				private int jockey_id;

				[UnityEngine.SerializeField]
				private int rank;

				public Common.RaceParamBaseData Race
				{
					get
					{
						return race;
					}
				}

				public int Progress
				{
					get
					{
						return progress;
					}
				}

				public int Weight
				{
					get
					{
						return weight;
					}
				}

				public int Popular
				{
					get
					{
						return popular;
					}
				}

				public int JockeyId
				{
					get
					{
						return jockey_id;
					}
				}

				public int Rank
				{
					get
					{
						return rank;
					}
				}
			}
		}

		/// <summary>
		/// Stud record keyed by m_horse_id rather than horse_id, holding obtain_time, seed_count
		/// and recovery_point. The last three use the same names as on HorseData, but nothing ties
		/// this object to any HorseData instance.
		/// </summary>
		[System.Serializable]
		public class MasterStallionData
		{
			[UnityEngine.SerializeField]
			private int m_horse_id;

			[UnityEngine.SerializeField]
			private string obtain_time;

			[UnityEngine.SerializeField]
			private int seed_count;

			[UnityEngine.SerializeField]
			private int recovery_point;

			public int MHorseId
			{
				get
				{
					return m_horse_id;
				}
			}

			public string ObtainTime
			{
				get
				{
					return obtain_time;
				}
			}

			public int SeedCount
			{
				get
				{
					return seed_count;
				}
			}

			public int RecoveryPoint
			{
				get
				{
					return recovery_point;
				}
			}
		}

		/// <summary>
		/// Mare record keyed by m_horse_id, with progress, child_id, a ProgenyData array,
		/// broodmare_progress and obtain_time. Its progeny_list has the same Common.ProgenyData
		/// element type as HorseData's, so code reading one list can read the other.
		/// </summary>
		[System.Serializable]
		public class MasterBroodmareData
		{
			[UnityEngine.SerializeField]
			private int m_horse_id;

			[UnityEngine.SerializeField]
			private int progress;

			[UnityEngine.SerializeField]
			private int child_id;

			[UnityEngine.SerializeField]
			private Common.ProgenyData[] progeny_list;

			[UnityEngine.SerializeField]
			private int broodmare_progress;

			[UnityEngine.SerializeField]
			private string obtain_time;

			public int MHorseId
			{
				get
				{
					return m_horse_id;
				}
			}

			public int Progress
			{
				get
				{
					return progress;
				}
			}

			public int ChildId
			{
				get
				{
					return child_id;
				}
			}

			public Common.ProgenyData[] ProgenyList
			{
				get
				{
					return progeny_list;
				}
			}

			public int BroodmareProgress
			{
				get
				{
					return broodmare_progress;
				}
			}

			public string ObtainTime
			{
				get
				{
					return obtain_time;
				}
			}
		}

		/// <summary>
		/// One item stack as three ints. Similar shapes recur as RewardData (adds rank, and uses
		/// count for the amount) and EventRewardItemData (adds id, and uses item_num). Each maps
		/// from its own field names, so they cannot be read from one another's data.
		/// </summary>
		[System.Serializable]
		public class ItemData
		{
			[UnityEngine.SerializeField]
			private int item_type;

			[UnityEngine.SerializeField]
			private int item_id;

			/// <summary>
			/// Unity's serializer copies an incoming quantity of 3 straight into this field, and
			/// Quantity returns 3. Nothing clamps it, so 0 or negative amounts pass through as
			/// stored.
			/// </summary>
			[UnityEngine.SerializeField]
			private int quantity;

			public int ItemType
			{
				get
				{
					return item_type;
				}
			}

			public int ItemId
			{
				get
				{
					return item_id;
				}
			}

			public int Quantity
			{
				get
				{
					return quantity;
				}
			}
		}

		/// <summary>
		/// The six pattern and colour ints that OwnerData stores inline. ClubInfoData holds one of
		/// these as a nested object.
		/// </summary>
		[System.Serializable]
		public class RacingSilksData
		{
			[UnityEngine.SerializeField]
			private int wear_pattern;

			[UnityEngine.SerializeField]
			private int sleeve_pattern;

			[UnityEngine.SerializeField]
			private int wear_base_color;

			[UnityEngine.SerializeField]
			private int wear_pattern_color;

			[UnityEngine.SerializeField]
			private int sleeve_base_color;

			[UnityEngine.SerializeField]
			private int sleeve_pattern_color;

			public int WearPattern
			{
				get
				{
					return wear_pattern;
				}
			}

			public int SleevePattern
			{
				get
				{
					return sleeve_pattern;
				}
			}

			public int WearBaseColor
			{
				get
				{
					return wear_base_color;
				}
			}

			public int WearPatternColor
			{
				get
				{
					return wear_pattern_color;
				}
			}

			public int SleeveBaseColor
			{
				get
				{
					return sleeve_base_color;
				}
			}

			public int SleevePatternColor
			{
				get
				{
					return sleeve_pattern_color;
				}
			}
		}

		/// <summary>
		/// Club summary with a nested RacingSilksData. member_num and member_capacity are
		/// independent ints: 12 of 30 leaves 18 open, and nothing here stops member_num from
		/// exceeding member_capacity.
		/// </summary>
		[System.Serializable]
		public class ClubInfoData
		{
			[UnityEngine.SerializeField]
			private int club_id;

			[UnityEngine.SerializeField]
			private string club_name;

			[UnityEngine.SerializeField]
			private int policy;

			/// <summary>
			/// This condition is an int, whereas the horse types use a float condition. The shared
			/// name does not mean a shared type or scale.
			/// </summary>
			[UnityEngine.SerializeField]
			private int condition;

			[UnityEngine.SerializeField]
			private int club_rank;

			[UnityEngine.SerializeField]
			private string leader_name;

			[UnityEngine.SerializeField]
			private string comment;

			[UnityEngine.SerializeField]
			private int member_capacity;

			[UnityEngine.SerializeField]
			private int member_num;

			[UnityEngine.SerializeField]
			private int join_setting;

			/// <summary>
			/// Returned by reference through RacingSilks, so all readers of this club see one silks
			/// object.
			/// </summary>
			[UnityEngine.SerializeField]
			private Common.RacingSilksData racing_silks;

			public int ClubId
			{
				get
				{
					return club_id;
				}
			}

			public string ClubName
			{
				get
				{
					return club_name;
				}
			}

			public int Policy
			{
				get
				{
					return policy;
				}
			}

			public int Condition
			{
				get
				{
					return condition;
				}
			}

			public int ClubRank
			{
				get
				{
					return club_rank;
				}
			}

			public string LeaderName
			{
				get
				{
					return leader_name;
				}
			}

			public string Comment
			{
				get
				{
					return comment;
				}
			}

			public int MemberCapacity
			{
				get
				{
					return member_capacity;
				}
			}

			public int MemberNum
			{
				get
				{
					return member_num;
				}
			}

			public int JoinSetting
			{
				get
				{
					return join_setting;
				}
			}

			public Common.RacingSilksData RacingSilks
			{
				get
				{
					return racing_silks;
				}
			}
		}

		/// <summary>
		/// Data for one race entry: race_id, race_num, weather, ground_condition and a RewardData
		/// array. Title, course, distance and the other fixed details are not here;
		/// RaceParamBaseData holds them and repeats the same four ints.
		/// </summary>
		[System.Serializable]
		public class RaceData
		{
			[UnityEngine.SerializeField]
			private int race_id;

			[UnityEngine.SerializeField]
			private int race_num;

			[UnityEngine.SerializeField]
			private int weather;

			[UnityEngine.SerializeField]
			private int ground_condition;

			[UnityEngine.SerializeField]
			private Common.RaceData.RewardData[] reward_list;

			public int RaceId
			{
				get
				{
					return race_id;
				}
			}

			public int RaceNum
			{
				get
				{
					return race_num;
				}
			}

			public int Weather
			{
				get
				{
					return weather;
				}
			}

			public int GroundCondition
			{
				get
				{
					return ground_condition;
				}
			}

			public Common.RaceData.RewardData[] RewardList
			{
				get
				{
					return reward_list;
				}
			}

			/// <summary>
			/// One reward row tagged with a rank. The array can hold any number of rows per rank,
			/// including none, since nothing here groups, sorts or deduplicates them.
			/// </summary>
			[System.Serializable]
			public class RewardData
			{
				[UnityEngine.SerializeField]
				private int rank;

				[UnityEngine.SerializeField]
				private int item_type;

				[UnityEngine.SerializeField]
				private int item_id;

				[UnityEngine.SerializeField]
				private int count;

				public int Rank
				{
					get
					{
						return rank;
					}
				}

				public int ItemType
				{
					get
					{
						return item_type;
					}
				}

				public int ItemId
				{
					get
					{
						return item_id;
					}
				}

				public int Count
				{
					get
					{
						return count;
					}
				}
			}
		}

		/// <summary>
		/// A title with its own is_cleared flag plus a ConditionData array whose entries each carry
		/// another is_cleared. The title flag is stored, not computed from the entries, so it reads
		/// whatever the data says even when the entries' flags differ.
		/// </summary>
		[System.Serializable]
		public class TitleData
		{
			[UnityEngine.SerializeField]
			private int title_id;

			[UnityEngine.SerializeField]
			private bool is_cleared;

			[UnityEngine.SerializeField]
			private bool is_mission;

			[UnityEngine.SerializeField]
			private Common.TitleData.ConditionData[] condition_list;

			public int TitleId
			{
				get
				{
					return title_id;
				}
			}

			public bool IsCleared
			{
				get
				{
					return is_cleared;
				}
			}

			public bool IsMission
			{
				get
				{
					return is_mission;
				}
			}

			public Common.TitleData.ConditionData[] ConditionList
			{
				get
				{
					return condition_list;
				}
			}

			/// <summary>
			/// Two-value entry: a condition id and its cleared flag. No description or target value
			/// travels with it.
			/// </summary>
			[System.Serializable]
			public class ConditionData
			{
				[UnityEngine.SerializeField]
				private int condition_id;

				[UnityEngine.SerializeField]
				private bool is_cleared;

				public int ConditionId
				{
					get
					{
						return condition_id;
					}
				}

				public bool IsCleared
				{
					get
					{
						return is_cleared;
					}
				}
			}
		}

		/// <summary>
		/// Three race detail values: a cherry_blossoms bool and separate turf and dirt condition
		/// ints. RaceParamBaseData instead has one ground_condition, and neither type refers to the
		/// other.
		/// </summary>
		[System.Serializable]
		public class RaceParamDetailData
		{
			[UnityEngine.SerializeField]
			private bool cherry_blossoms;

			[UnityEngine.SerializeField]
			private int turf_condition;

			[UnityEngine.SerializeField]
			private int dirt_condition;

			public bool CherryBlossoms
			{
				get
				{
					return cherry_blossoms;
				}
			}

			public int TurfCondition
			{
				get
				{
					return turf_condition;
				}
			}

			public int DirtCondition
			{
				get
				{
					return dirt_condition;
				}
			}
		}

		/// <summary>
		/// Fixed description of one race: id and number, title, course, grade, age and gender
		/// conditions, rotation, in_out, slope and local flags, ground, first_prize, distance,
		/// ground_condition and weather. Both race-history types embed this whole object per entry,
		/// so a horse with many runs holds one instance per run.
		/// </summary>
		[System.Serializable]
		public class RaceParamBaseData
		{
			[UnityEngine.SerializeField]
			private int race_id;

			[UnityEngine.SerializeField]
			private int race_num;

			[UnityEngine.SerializeField]
			private string title;

			[UnityEngine.SerializeField]
			private int course_id;

			[UnityEngine.SerializeField]
			private int grade;

			[UnityEngine.SerializeField]
			private int age_condition;

			[UnityEngine.SerializeField]
			private int gender_condition;

			[UnityEngine.SerializeField]
			private int rotation;

			[UnityEngine.SerializeField]
			private int in_out;

			/// <summary>
			/// slope and local are bools here, while the horse types carry int apt_slope and
			/// apt_local_course. Nothing in this file converts between the two forms.
			/// </summary>
			[UnityEngine.SerializeField]
			private bool slope;

			[UnityEngine.SerializeField]
			private bool local;

			[UnityEngine.SerializeField]
			private int ground;

			/// <summary>
			/// A 32-bit int like the horse prize fields, so 2,147,483,647 is the largest amount it
			/// holds.
			/// </summary>
			[UnityEngine.SerializeField]
			private int first_prize;

			[UnityEngine.SerializeField]
			private int distance;

			[UnityEngine.SerializeField]
			private int ground_condition;

			[UnityEngine.SerializeField]
			private int weather;

			public int RaceId
			{
				get
				{
					return race_id;
				}
			}

			public int RaceNum
			{
				get
				{
					return race_num;
				}
			}

			public string Title
			{
				get
				{
					return title;
				}
			}

			public int CourseId
			{
				get
				{
					return course_id;
				}
			}

			public int Grade
			{
				get
				{
					return grade;
				}
			}

			public int AgeCondition
			{
				get
				{
					return age_condition;
				}
			}

			public int GenderCondition
			{
				get
				{
					return gender_condition;
				}
			}

			public int Rotation
			{
				get
				{
					return rotation;
				}
			}

			public int InOut
			{
				get
				{
					return in_out;
				}
			}

			public bool Slope
			{
				get
				{
					return slope;
				}
			}

			public bool Local
			{
				get
				{
					return local;
				}
			}

			public int Ground
			{
				get
				{
					return ground;
				}
			}

			public int FirstPrize
			{
				get
				{
					return first_prize;
				}
			}

			public int Distance
			{
				get
				{
					return distance;
				}
			}

			public int GroundCondition
			{
				get
				{
					return ground_condition;
				}
			}

			public int Weather
			{
				get
				{
					return weather;
				}
			}
		}

		/// <summary>
		/// Offspring entry with progress, progeny_name and sire_name. It has no id, so two entries
		/// with the same names and progress cannot be told apart from this data alone.
		/// </summary>
		[System.Serializable]
		public class ProgenyData
		{
			[UnityEngine.SerializeField]
			private int progress;

			[UnityEngine.SerializeField]
			private string progeny_name;

			[UnityEngine.SerializeField]
			private string sire_name;

			public int Progress
			{
				get
				{
					return progress;
				}
			}

			public string ProgenyName
			{
				get
				{
					return progeny_name;
				}
			}

			public string SireName
			{
				get
				{
					return sire_name;
				}
			}
		}

		/// <summary>
		/// Reward entry that has its own id as well as item_id. Both are plain ints, so lookups by
		/// entry and lookups by item must use the matching property.
		/// </summary>
		[System.Serializable]
		public class EventRewardItemData
		{
			[UnityEngine.SerializeField]
			private int id;

			[UnityEngine.SerializeField]
			private int item_id;

			[UnityEngine.SerializeField]
			private int item_type;

			[UnityEngine.SerializeField]
			private int item_num;

			public int Id
			{
				get
				{
					return id;
				}
			}

			public int ItemId
			{
				get
				{
					return item_id;
				}
			}

			public int ItemType
			{
				get
				{
					return item_type;
				}
			}

			public int ItemNum
			{
				get
				{
					return item_num;
				}
			}
		}

		/// <summary>
		/// Message text paired with an int scene. This class only stores the pair, so any filtering
		/// of messages by scene happens in the code that reads it.
		/// </summary>
		[System.Serializable]
		public class TickerData
		{
			[UnityEngine.SerializeField]
			private string message;

			[UnityEngine.SerializeField]
			private int scene;

			public string Message
			{
				get
				{
					return message;
				}
			}

			public int Scene
			{
				get
				{
					return scene;
				}
			}
		}
	}
}
