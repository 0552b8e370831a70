namespace Drabelor.UI
{
    /// <summary>
    /// グレード情報のView基準
    /// </summary>
    public interface IOwnersGradeInfoView
    {
        /// <summary>
        /// セットする
        /// </summary>
        /// <param name="raceConditions">オーナーレースのグレード情報</param>
        void Set (OwnersRaceGradeInfo raceConditions);
    }
}
