using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A reward item: its name and how many.
    /// </summary>
    public class WpRewardItemView : MonoBehaviour
    {
        [SerializeField]
        private Text itemName;
        [SerializeField]
        private Text num;

        public void Initialize(int id, int type, string name, int num)
        {
            this.itemName.text = name;
            this.num.text = "x" + num;
        }
    }
}
