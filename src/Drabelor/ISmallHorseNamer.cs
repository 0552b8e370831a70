/*
 * Generates base names and full names for a small horse by usage and gender. SetSeed returns the
 * namer, so calls can be chained.
 */
#pragma warning disable 1591

namespace Drabelor
{
    public interface ISmallHorseNamer
    {
        string GenerateBaseName(string name, Drabelor.UserData.BaseNameUsage usage, Turf.Gender gender);

        string GenerateName(string baseName, Drabelor.UserData.BaseNameUsage usage, Turf.Gender gender);

        /// <summary> 乱数シードを設定 </summary>
        ISmallHorseNamer SetSeed(int randomSeed);
    }
}
