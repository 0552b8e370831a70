/*
 * Shows a jockey's name and rank in two Text fields through the write-only Jockey setter.
 * GameObject hands the view's object to callers that hold only IJockeyInfoView.
 */
#pragma warning disable 1591

using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// 騎手: name and rank.
    /// </summary>
    public class JockeyInfoView : MonoBehaviour, IJockeyInfoView
    {
        [SerializeField]
        private Text jockeyName;
        [SerializeField]
        private Text rank;

        public JockeyParam Jockey
        {
            set
            {
                // Passing null throws here, before either field is written.
                this.jockeyName.text = value.Name;
                // The rank is shown as its plain ToString text.
                this.rank.text = value.Rank.ToString();
            }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }
}
