/*
 * A Unity view that shows a race horse's number and name in two serialized Text fields. It sits
 * behind interfaces that expose only write-only setters and the GameObject.
 */
#pragma warning disable 1591

using TMPro;
using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    public interface IUserHorseAndJockeyInfoView : IJockeyInfoView, IHorseInfoView, IGameObject
    {
        int PoppularityRank { set; }
    }

    public interface IHorseInfoView : IGameObject
    {
        RaceHorseParam Horse { set; }
        int HorseNumber { set; }
    }

    public interface IJockeyInfoView : IGameObject
    {
        JockeyParam Jockey { set; }
    }

    /// <summary>
    /// 競走馬: number and name.
    /// </summary>
    public class HorseInfoView : MonoBehaviour, IHorseInfoView
    {
        [SerializeField]
        private Text horseNumber;
        [SerializeField]
        private Text horseName;

        public RaceHorseParam Horse
        {
            // Only Name is read from the RaceHorseParam; a null value throws
            // NullReferenceException.
            set { this.horseName.text = value.Name; }
        }

        public int HorseNumber
        {
            // The number is shown with ToString, so 7 appears as 7 with no padding.
            set { this.horseNumber.text = value.ToString(); }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }
}
