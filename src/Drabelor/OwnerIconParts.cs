/*
 * Numbers the silk parts from 1: two patterns, then two bases.
 */
#pragma warning disable 1591

namespace Drabelor
{
    /// <summary> 勝負服の柄パーツ </summary>
    public enum OwnerIconParts
    {
        WearPattern = 1,
        SleevePattern,
        WearBase,
        SleeveBase,
    }
}
