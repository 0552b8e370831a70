using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Turf
{
	/// <summary>
	/// Sprites by id, as set up in the asset.
	/// </summary>
	[CreateAssetMenu(menuName = "ScriptableObject/IdToSpriteSetting")]
	public class IdToSpriteSetting : ScriptableObject
	{
		[Serializable]
		public class Pair
		{
			public int Id;
			public Sprite Sprite;
		}

		[SerializeField]
		private List<Pair> sprites = new List<Pair>();

		public Dictionary<int, Sprite> Dict
		{
			get { return sprites.ToDictionary(p => p.Id, p => p.Sprite); }
		}

		/// <summary>
		/// Sets the image to the sprite for the id; false, leaving the image, when there is none.
		/// </summary>
		public bool TrySetSprite(Image image, int id)
		{
			Sprite sprite;
			if (!Dict.TryGetValue(id, out sprite))
			{
				return false;
			}
			image.sprite = sprite;
			return true;
		}
	}
}
