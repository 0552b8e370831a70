/*
 * Evaluation marks from DoubleCircle at 1 to Blank at 5, marked serializable.
 */
using UnityEngine;

namespace Turf
{
	//評価記号
	[System.Serializable]
	public enum Rating
	{
		DoubleCircle = 1,
		Cirlce = 2,
		BlackTriangle = 3,
		Triangle = 4,
		Blank = 5
	}
}
