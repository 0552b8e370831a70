#pragma warning disable 1591

using System.Collections.Generic;
using LC.Drabelor.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using Turf;
using TMPro;
using Random = UnityEngine.Random;

namespace Drabelor
{
    public interface IRaceCardEntryView
    {
        void Write(int horseNum, RaceHorseParam horse, JockeyParam jockey, Rating[] ratings);
        RunningStyle RunningStyle { set; }
        int HorseNumber { set; }
        string HorseName { set; }
        string JockeyName { set; }
        float Odds { set; }
        int PopularityRank { set; }
        IList<Rating> Ratings { set; }
        Gender Gender { set; }
        int Age { set; }
        int Weight { set; }
        int DiffWeight { set; }
        bool IsFavorite { set; }
        /// <summary>
        /// IsActive is the only readable member; the rest are write-only.
        /// </summary>
        bool IsActive { get; set; }
    }


    public interface IRaceCardView : IList<IRaceCardEntryView>
    {
        bool IsActive { get; set; }
        void Initialize();
        /// <summary>
        /// ratings is a jagged array with one Rating[] per horse, matching the Rating[] that Write
        /// takes.
        /// </summary>
        void WriteRaceCard(IList<RaceHorseParam> horses, IList<JockeyParam> jockeies, Rating[][] ratings);
    }
}
