/*
 * Holds, as an editable asset, the tables that link race facts to voice clips. They cover horse
 * names in two forms, race titles, distances, courses, time parts, horse numbers, margins and
 * positions. Each entry pairs its key fields with a VoiceFile giving a clip name and its length.
 * Nothing here looks entries up; the lists are serialized data only.
 */
using HorseRacing;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Turf.Announcer
{
    [CreateAssetMenu(menuName = "ScriptableObject/Announcer/VoiceFiles")]
    [Serializable]
    public class VoiceFiles : ScriptableObject
    {
        public enum TimeUnit
        {
            /// <summary>
            /// Starting at 1 makes s equal 2 and f equal 3, so the default value 0 is none of the
            /// units.
            /// </summary>
            m = 1,
            s,
            f
        }

        [Serializable]
        public struct VoiceFile
        {
            public string Name;
            public float Length;
        }

        [Serializable]
        public struct VoiceHorse
        {
            public int MHorseId;
            public VoiceFile A;
            /// <summary>
            /// Two clips per horse ID, A and B.
            /// </summary>
            public VoiceFile B;
        }
        [Serializable]
        public struct VoiceRace
        {
            /// <summary>
            /// Race and OnlineRace both use this shape: a race ID, grade and age condition keyed to
            /// one clip.
            /// </summary>
            public int RaceId;
            public Grade Grade;
            public AgeCondition AgeCond;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceDistance
        {
            public Ground Ground;
            public int Distance;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceCource
        {
            public Course Course;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceTime
        {
            /// <summary>
            /// A time clip is found by number and unit together, since the same number can have one
            /// clip per unit.
            /// </summary>
            public int Number;
            public TimeUnit Unit;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceHorseNumber
        {
            public int Number;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceBashin
        {
            public int Number;
            public VoiceFile File;
        }
        [Serializable]
        public struct VoiceBante
        {
            public int Number;
            public VoiceFile File;
        }

        public List<VoiceHorse> Horse;
        public List<VoiceRace> Race;
        public List<VoiceRace> OnlineRace;
        public List<VoiceDistance> Distance;
        /// <summary>
        /// The type VoiceCource is named as it stands and holds one clip for each Course value.
        /// </summary>
        public List<VoiceCource> Course;
        public List<VoiceTime> Time;
        public List<VoiceHorseNumber> HorseNumber;
        public List<VoiceBashin> Bashin;
        public List<VoiceBante> Bante;
    }
}
