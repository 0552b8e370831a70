/*
 * Writes a race's name and a one-line course description into two Text fields through the
 * write-only RaceParam setter. GameObject exposes the view's object through IRaceParamView.
 */
#pragma warning disable 1591

using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// レース: name, course and distance.
    /// </summary>
    public class RaceParamView : MonoBehaviour, IRaceParamView
    {
        [SerializeField]
        private Text raceName;
        [SerializeField]
        private Text course;

        public RaceParam RaceParam
        {
            set
            {
                this.raceName.text = value.Name;
                // Course, then a space, then 芝 for Ground.Turf or ダート for any other ground, then
                // the distance and m; e.g. course A on turf at 1600 gives "A 芝1600m".
                this.course.text = value.Course + " " + (value.Ground == Ground.Turf ? "芝" : "ダート") + value.Distance + "m";
            }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }
}
