using System;
using System.Linq;
using UnityEngine;

namespace LH.Text
{
	/// <summary>
	/// Texts of the online race screens, by id.
	/// </summary>
	public enum OnlineRaceText
	{
		OfficalBeforeRaceComments,
		BeforeOfficialRaceTitles,
		BeforeOfficialRaceDetails,
		BeforeOfficialRaceButtons,
		BeforeOfficialRaceTime,
		OfficialClosedEntryDialog,
		OfficialLackOfTickets,
	}

	/// <summary>
	/// The game's texts, kept out of the code: the texts for an enum's ids are the
	/// Resources/Text/(enum name) asset, and Get gives the one for an id.
	/// </summary>
	public static class TextManager
	{
		[Serializable]
		private class TextTable
		{
			public Entry[] entries = new Entry[0];
		}

		[Serializable]
		private class Entry
		{
			public string key;
			public string text;
		}

		public static string Get(Enum id)
		{
			var asset = Resources.Load<TextAsset>("Text/" + id.GetType().Name);
			var entry = JsonUtility.FromJson<TextTable>(asset.text).entries.FirstOrDefault(e => e.key == id.ToString());
			if (entry == null)
			{
				Debug.LogError("TextManager: no text for " + id.GetType().Name + "." + id);
				return string.Empty;
			}
			return entry.text;
		}
	}
}
