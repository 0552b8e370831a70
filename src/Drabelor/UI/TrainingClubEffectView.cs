using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// Shows that the club's facilities add to the training, for a user in a club.
    /// </summary>
    public class TrainingClubEffectView : MonoBehaviour
    {
        [SerializeField]
        private Text clubName;

        public void Initialize(IClub club)
        {
            this.gameObject.SetActive(club.Id != 0);
            this.clubName.text = club.ClubName;
        }
    }
}
