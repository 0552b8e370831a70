using UnityEngine;

namespace Turf
{
	/// <summary>
	/// 枠: which of the eight frames a horse number is in for the field size, and the colour its
	/// number is written in.
	/// </summary>
	[CreateAssetMenu(menuName = "ScriptableObject/FrameColorSetting")]
	public class FrameColorSetting : ScriptableObject
	{
		private const int FrameCount = 8;

		/// <summary>
		/// The number's colour for frames 1 to 8.
		/// </summary>
		[SerializeField]
		private Color[] fontColors =
		{
			Color.black, Color.white, Color.white, Color.white, Color.black, Color.white, Color.black, Color.black,
		};

		/// <summary>
		/// Up to eight runners each have a frame of their own. With more, the later frames take one
		/// horse more: 10 runners put numbers 7-8 in frame 7 and 9-10 in frame 8.
		/// </summary>
		public int GetFrameNo(int horseNumber, int horseNum)
		{
			if (horseNum <= FrameCount)
			{
				return horseNumber;
			}
			int first = 1;
			for (int frame = 1; frame <= FrameCount; frame++)
			{
				int count = horseNum / FrameCount + (frame > FrameCount - horseNum % FrameCount ? 1 : 0);
				if (horseNumber < first + count)
				{
					return frame;
				}
				first += count;
			}
			return FrameCount;
		}

		public Color GetFrameNoFontColor(int horseNumber, int horseNum)
		{
			return fontColors[GetFrameNo(horseNumber, horseNum) - 1];
		}
	}
}
