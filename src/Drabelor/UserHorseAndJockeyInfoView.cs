/*
 * Forwards each setter to the horse view or the jockey view. The popularity rank is written
 * straight to a text label with a suffix after the number, so 3 becomes "3番人気".
 * UserHorseAndJockeyInfoView fixes the generic parameters to the concrete HorseInfoView and
 * JockeyInfoView types.
 */
using UnityEngine;
using UnityEngine.UI;
using Turf;

namespace Drabelor
{
    public abstract class HorseAndJockeyInfoBase<H,J> : MonoBehaviour, IUserHorseAndJockeyInfoView
        where H : IHorseInfoView
        where J : IJockeyInfoView
    {
        [SerializeField]
        protected H horseInfo;
        [SerializeField]
        protected J jockeyInfo;
        [SerializeField]
        private Text poppularityRank;

        public int PoppularityRank
        {
            set { poppularityRank.text = $"{value}番人気"; }
        }
        public int HorseNumber
        {
            set { horseInfo.HorseNumber = value; }
        }
        public RaceHorseParam Horse
        {
            set { horseInfo.Horse = value; }
        }
        public JockeyParam Jockey
        {
            set { jockeyInfo.Jockey = value; }
        }
        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }

    public class UserHorseAndJockeyInfoView : HorseAndJockeyInfoBase<HorseInfoView, JockeyInfoView>
    {
    }
}
