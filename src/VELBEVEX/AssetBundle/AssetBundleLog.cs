/*
 * Static front end over an LHDebug logger that the Debug property creates on first use. All
 * logging methods go through that property, so the first call creates the logger; Clear drops it
 * so the next call starts a fresh one.
 */
using UnityEngine;

namespace VELBEVEX.AssetBundle
{
	public static class AssetBundleLog
	{
		private static LHDebug debug = null;
		public static LHDebug Debug
		{
			// Created lazily with the full type name of this class as its name.
			get { return (debug ?? (debug = new LHDebug(typeof(AssetBundleLog).ToString(), true))); }
		}
		/// <summary>
		/// Reads the field rather than the property, so asking for output never creates a logger
		/// and yields an empty string before any log.
		/// </summary>
		public static string Output { get { return (debug != null ? debug.Output : string.Empty); } }

		public static void Add(object log)
		{
			Debug.AddLog(log.ToString());
		}

		public static void Succeeded(string assetBundleName, string assetName = null)
		{
			if (assetName == null)
			{
				Format("Load Succeeded: {0}", assetBundleName);
			}
			else
			{
				Format("Load Succeeded: {0} - {1}", assetBundleName, assetName);
			}
		}

		public static void Error(string error, string assetBundleName, string assetName = null)
		{
			// Picks the shorter format when no asset name is given, e.g. Error("Timeout",
			// "ui/title") logs "Timeout: ui/title" wrapped in red.
			if (assetName == null)
			{
				Error(string.Format("{0}: {1}", error, assetBundleName));
			}
			else
			{
				Error(string.Format("{0}: {1} - {2}", error, assetBundleName, assetName));
			}
		}

		public static void Format(string format, params object[] logs)
		{
			Debug.AddLog(string.Format(format, logs));
		}

		public static void AddLine()
		{
			Debug.AddLine();
		}

		public static void LogKey(string key, object log)
		{
			Debug.AddKey(key, log);
		}

		public static void Error(object log)
		{
			// The color tag makes errors show red wherever the output is displayed as rich text.
			Debug.AddLog(string.Format("<color=red>{0}</color>", log.ToString()));
		}

		public static void Clear()
		{
			debug = null;
		}
	}
}
