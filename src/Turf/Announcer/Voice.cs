using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Turf.Announcer
{
	/// <summary>
	/// Comment numbers of the commentary table that the code names.
	/// </summary>
	public enum CommentID
	{
		/// <summary>
		/// 道中: a line about one horse in the running order.
		/// </summary>
		Dochu = 80,
	}

	/// <summary>
	/// The announcer's options.
	/// </summary>
	public static class GameOptions
	{
		/// <summary>
		/// 0 to 1; at 0 no commentary voice plays.
		/// </summary>
		public static readonly ReactiveProperty<float> VoiceVolume = new ReactiveProperty<float>(1f);
	}

	/// <summary>
	/// The spoken parts of the race being shown, built from VoiceFiles for RaceManager's race: each
	/// part's text, and its clip registered with the VoicePlayer. A part with no clip in the files
	/// is text alone.
	/// </summary>
	public static class Voice
	{
		private static VoiceFiles files;

		public static Commentaries Commentaries { get; set; }

		/// <summary>
		/// Each horse's name, by horse index, in its two spoken forms.
		/// </summary>
		public static TextInf[] HorseNameA { get; private set; }
		public static TextInf[] HorseNameB { get; private set; }

		/// <summary>
		/// レース名
		/// </summary>
		public static TextInf Title { get; private set; }

		/// <summary>
		/// 芝・ダートと距離
		/// </summary>
		public static TextInf Going { get; private set; }

		/// <summary>
		/// The winner's time: minutes, seconds and tenths.
		/// </summary>
		public static List<TextInf> FinishTime { get; private set; }

		public static void PreInitialize(VoiceFiles voiceFiles)
		{
			files = voiceFiles;
			var race = RaceManager.RaceParam;
			var horses = RaceManager.HorseParams;

			HorseNameA = horses.Select(h => horseName(h, true)).ToArray();
			HorseNameB = horses.Select(h => horseName(h, false)).ToArray();

			var online = race.RaceMode != RaceMode.Single && race.RaceMode != RaceMode.Invalid;
			var titles = online ? files.OnlineRace : files.Race;
			var title = titles.Where(r => r.RaceId == race.RaceId)
				.Concat(titles.Where(r => r.RaceId == 0 && r.Grade == race.Grade && r.AgeCond == race.AgeCondition))
				.Select(r => (VoiceFiles.VoiceFile?)r.File).FirstOrDefault();
			Title = create(race.Name, title);

			var going = (race.Ground == Ground.Turf ? "芝" : "ダート") + race.Distance + "m";
			Going = create(going, files.Distance.Where(d => d.Ground == race.Ground && d.Distance == race.Distance)
				.Select(d => (VoiceFiles.VoiceFile?)d.File).FirstOrDefault());

			var winner = Enumerable.Range(0, horses.Length).First(i => RaceManager.RunningRecord.GetHorseOrder(i) == 1);
			var tenths = (int)Math.Round(RaceManager.RunningRecord.GetFinishTime(winner) * 10);
			FinishTime = new List<TextInf>
			{
				time(tenths / 600, VoiceFiles.TimeUnit.m, "分"),
				time(tenths / 10 % 60, VoiceFiles.TimeUnit.s, "秒"),
				time(tenths % 10, VoiceFiles.TimeUnit.f, string.Empty),
			};
		}

		/// <summary>
		/// Fills the tables for this race's commentary, its phrases picked by the race seed.
		/// </summary>
		public static void Initialize(ref List<XlsxData> table, ref List<XlsxData> dochuTable)
		{
			Commentaries.SetPhrase(ref table, ref dochuTable);
		}

		/// <summary>
		/// A "$name" tag: the commentary file of that name.
		/// </summary>
		public static TextInf Find(string tag)
		{
			var name = tag.Substring(1);
			var file = Commentaries.Files.FirstOrDefault(f => f.Name == name);
			if (file == null)
			{
				Debug.LogError("Voice.Find: no commentary file " + tag);
				return new TextInf(string.Empty, 0f);
			}
			var inf = new TextInf(file);
			inf.Sound = SingletonMonoBehaviour<VoicePlayer>.Instance.Add(file.Name, file.Time);
			return inf;
		}

		/// <summary>
		/// n番手, for a 0-based place in the running order.
		/// </summary>
		public static TextInf Bante(int order)
		{
			var number = order + 1;
			return create(number + "番手", files.Bante.Where(b => b.Number == number).Select(b => (VoiceFiles.VoiceFile?)b.File).FirstOrDefault());
		}

		/// <summary>
		/// n馬身
		/// </summary>
		public static TextInf Bashin(int lengths)
		{
			return create(lengths + "馬身", files.Bashin.Where(b => b.Number == lengths).Select(b => (VoiceFiles.VoiceFile?)b.File).FirstOrDefault());
		}

		public static void Clear()
		{
			files = null;
			Commentaries = null;
			HorseNameA = null;
			HorseNameB = null;
			Title = null;
			Going = null;
			FinishTime = null;
		}

		private static TextInf horseName(RaceHorseParam horse, bool isA)
		{
			var voice = files.Horse.Where(v => v.MHorseId == horse.HorseId).Select(v => (VoiceFiles.VoiceFile?)(isA ? v.A : v.B)).FirstOrDefault();
			return create(horse.Name, voice);
		}

		private static TextInf time(int number, VoiceFiles.TimeUnit unit, string suffix)
		{
			return create(number + suffix, files.Time.Where(t => t.Number == number && t.Unit == unit).Select(t => (VoiceFiles.VoiceFile?)t.File).FirstOrDefault());
		}

		private static TextInf create(string text, VoiceFiles.VoiceFile? file)
		{
			if (file == null)
			{
				return new TextInf(text, 1f);
			}
			var inf = new TextInf(text, file.Value.Name, file.Value.Length);
			inf.Sound = SingletonMonoBehaviour<VoicePlayer>.Instance.Add(file.Value.Name, file.Value.Length);
			return inf;
		}
	}
}
