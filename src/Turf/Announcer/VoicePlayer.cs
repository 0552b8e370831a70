using System.Collections.Generic;
using UnityEngine;

namespace Turf.Announcer
{
	/// <summary>
	/// Plays the commentary clips one at a time. A clip is known by its index from Add; the clips
	/// are blank placeholders of the length the data gives, since the recordings are not here.
	/// </summary>
	public class VoicePlayer : SingletonMonoBehaviour<VoicePlayer>
	{
		private const int Frequency = 44100;

		private readonly List<AudioClip> clips = new List<AudioClip>();
		private AudioSource source;

		void Awake()
		{
			this.source = this.gameObject.AddComponent<AudioSource>();
		}

		/// <summary>
		/// The index of the named clip, added on first use.
		/// </summary>
		public int Add(string clipName, float length)
		{
			var index = this.clips.FindIndex(c => c.name == clipName);
			if (index < 0)
			{
				this.clips.Add(AudioClip.Create(clipName, (int)(length * Frequency), 1, Frequency, false));
				index = this.clips.Count - 1;
			}
			return index;
		}

		public bool IsPlaying
		{
			get { return this.source.isPlaying; }
		}

		public void Play(int index)
		{
			this.source.clip = this.clips[index];
			this.source.volume = GameOptions.VoiceVolume.Value;
			this.source.Play();
		}

		public float Length(int index)
		{
			return this.clips[index].length;
		}
	}
}
