/*
 * Reports how far into the race the final straight and the 3-4 corner begin, for the course and
 * ground in RaceManager.RaceParam. Two tables hold one row per course and ground, with one
 * distance column for each InOut value. The row is matched by comparing the race's enum values
 * cast to int, and RaceParam.InOut chooses the column. When no row matches, or InOut is some other
 * value, each method returns its fixed default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Turf.Common;
using HorseRacing;

namespace Turf.Announcer
{
    [CreateAssetMenu(menuName = "ScriptableObject/Announcer/Courses")]
    [Serializable]
    public class Courses : ScriptableObject
    {
        /// <summary>
        /// コースの距離情報
        /// </summary>
        [Serializable]
        public struct Position
        {
            /// <summary>
            /// Course and Ground hold enum values as int, because the lookups compare them against
            /// RaceParam values cast to int.
            /// </summary>
            public int Course;
            public int Ground;
            public int None;
            public int In;
            public int Out;
        }

        public List<Position> Laststraight;
        public List<Position> Corner34;

        /// <summary>
        /// 直線残距離
        /// </summary>
        public int GetRemainHomeStretch()
        {
            int ret;
            // 500 is returned when no row matches the course and ground, or when InOut is not
            // None, In or Out.
            ret = 500;
            var cRace = (int)RaceManager.RaceParam.Course;
            var gRace = (int)RaceManager.RaceParam.Ground;

            // The query is lazy, so Any and each First re-run the filter; with duplicate rows,
            // only the first matching row is ever used.
            var pos = Laststraight.Where(a => (a.Course == cRace) && (a.Ground == gRace));

            if (pos.Any())
            {
                switch (RaceManager.RaceParam.InOut)
                {
                    case InOut.None:
                        return pos.First().None;
                    case InOut.In:
                        return pos.First().In;
                    case InOut.Out:
                        return pos.First().Out;
                    // Any other InOut value leaves the switch and falls through to the default.
                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 3-4コーナー残距離
        /// </summary>
        public int GetRemain34Corner()
        {
            int ret;
            // Same lookup as GetRemainHomeStretch but on Corner34, with 700 as the fallback.
            ret = 700;
            var cRace = (int)RaceManager.RaceParam.Course;
            var gRace = (int)RaceManager.RaceParam.Ground;

            var pos = Corner34.Where(a => (a.Course == cRace) && (a.Ground == gRace));
            if (pos.Any())
            {
                switch (RaceManager.RaceParam.InOut)
                {
                    case InOut.None:
                        return pos.First().None;
                    case InOut.In:
                        return pos.First().In;
                    case InOut.Out:
                        return pos.First().Out;
                    default:
                        break;
                }
            }
            return ret;
        }
    }
}
