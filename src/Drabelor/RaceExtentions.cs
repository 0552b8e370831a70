using Turf;

namespace Drabelor
{

    /// <summary>
    /// レースに関連する汎用拡張メソッド群
    /// </summary>
    public static class RaceExtentions
    {

        /// <summary>
        /// 馬のIDからユーザ所有の馬のパラメータを取得します
        /// </summary>
        /// <returns>ユーザのモノでないなら null を返す。</returns>
        public static RaceHorseParam GetUserHorseParam(this IRace race)
        {
            // Returns null when the race has no user horse; a null race still throws.
            return race.UserHorse?.HorseParam;
        }
    }
}
