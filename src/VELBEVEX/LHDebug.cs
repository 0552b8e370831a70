using System.Text;
using UnityEngine;

namespace VELBEVEX
{
	/// <summary>
	/// A named log kept in memory, read back through Output; with echo, each line also goes to the
	/// console log.
	/// </summary>
	public class LHDebug
	{
		private readonly string name;
		private readonly bool echo;
		private readonly StringBuilder log = new StringBuilder();

		public LHDebug(string name, bool echo)
		{
			this.name = name;
			this.echo = echo;
		}

		public string Output
		{
			get { return this.log.ToString(); }
		}

		public void AddLog(string text)
		{
			this.log.AppendLine(text);
			if (this.echo)
			{
				Debug.Log("[" + this.name + "] " + text);
			}
		}

		public void AddLine()
		{
			this.AddLog("----");
		}

		public void AddKey(string key, object value)
		{
			this.AddLog(key + ": " + value);
		}
	}
}
