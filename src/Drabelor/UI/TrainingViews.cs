using System.Collections;
using System.Collections.Generic;
using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// The cut-in played when an ability goes up.
    /// </summary>
    public class TrainingEffectView : MonoBehaviour
    {
        [SerializeField]
        private Image image;
        [SerializeField]
        private Animator animator;

        public Sprite Image
        {
            set { this.image.sprite = value; }
        }

        public void DoEffect()
        {
            this.animator.SetTrigger("DoEffect");
        }
    }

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

    /// <summary>
    /// The horses on the training course, made from the template one per frame; the 3D model and
    /// its motion are the engine's.
    /// </summary>
    public class HorseObject : MonoBehaviour
    {
        [SerializeField]
        private GameObject horseTemplate;

        private readonly List<GameObject> horses = new List<GameObject>();

        public IEnumerator CreateTrainingHorses(RaceHorseParam[] horseParams)
        {
            foreach (var param in horseParams)
            {
                var horse = Instantiate(this.horseTemplate, this.transform);
                horse.name = param.Name;
                horse.SetActive(true);
                this.horses.Add(horse);
                yield return null;
            }
        }
    }
}
