using Turf;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// The preview in the "RacingSilks3D" scene. The model and camera are the engine's; this keeps
    /// what it shows and tells the log.
    /// </summary>
    public class RacingSilks3dView : MonoBehaviour, IRacingSilks3dView
    {
        public bool IsZoomed { get; private set; }

        /// <summary>
        /// The camera moves (and the log tells) only when the zoom changes.
        /// </summary>
        public void ZoomBandage(bool zoom)
        {
            if (zoom != this.IsZoomed)
            {
                this.IsZoomed = zoom;
                Debug.Log("RacingSilks3dView: zoom " + (zoom ? "in on the bandages" : "out"));
            }
        }

        public void Set(OwnerParam owner, RaceHorseParam horse)
        {
            Debug.Log(string.Format("RacingSilks3dView: {0}'s silks {1}/{2}; tack shadow roll {3}, blinker {4}, hood {5}, ear muff {6}, noseband {7}, cheek {8}, bandage {9}/{10}",
                owner.Name, owner.WearPattern, owner.SleevePattern, horse.ShadowRoll, horse.Blinker, horse.Hood, horse.Earmuff, horse.Pacifier, horse.Cheek, horse.BandageF, horse.BandageR));
        }
    }
}
