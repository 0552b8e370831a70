/*
 * Returns the asset bundle names of the game's master data, one fixed "master/" path per method.
 * The names are built on each call, so callers get the same string every time.
 */
namespace Drabelor
{
    /// <summary>
    /// Asset bundle names of the game's data.
    /// </summary>
    public static class AssetPath
    {
        public static string JockeyMaster() { return "master/jockey"; }
        public static string LineageMaster() { return "master/lineage"; }
        public static string NGWordMaster() { return "master/ngword"; }
        public static string OnlineRaceMaster() { return "master/onlinerace"; }
        public static string OwnerMaster() { return "master/owner"; }
        public static string PedigreeMaster() { return "master/pedigree"; }
        public static string RaceMaster() { return "master/race"; }
        public static string SmallHorseMaster() { return "master/smallhorse"; }
        public static string StallionMaster() { return "master/stallion"; }
    }
}
