using System;

/// <summary>
/// A range of values, as a gauge draws it.
/// </summary>
[Serializable]
public struct FloatRange
{
	public float Min;
	public float Max;

	public static FloatRange Create(float min, float max)
	{
		return new FloatRange { Min = min, Max = max };
	}

	public override string ToString()
	{
		return Min + "-" + Max;
	}
}
