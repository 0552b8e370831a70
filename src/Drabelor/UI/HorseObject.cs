using System.Collections;
using System.Collections.Generic;
using Turf;
using UnityEngine;

namespace Drabelor.UI
{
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
