using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An empty place (枠) in the list of horses entered, numbered.
    /// </summary>
    public class OnlineHorseFrameItem : MonoBehaviour
    {
        [SerializeField]
        private Text number;

        public int Number
        {
            set { this.number.text = value.ToString(); }
        }
    }
}
