/*
 * An online rank, held as a mutable struct of a rank letter and points.
 */
#pragma warning disable 1591

namespace Drabelor
{
    /// <summary> オンラインのランク情報 </summary>
    public struct OnlineRank
    {
        public RankType Rank;
        public int RankPt;

        public enum RankType
        {
            /// <summary>
            /// G is 1, so default(OnlineRank).Rank is 0, which matches no letter.
            /// </summary>
            G = 1,
            F,
            E,
            D,
            C,
            B,
            A,
            S,
            Splus,
            S2plus,
        }
    }
}
