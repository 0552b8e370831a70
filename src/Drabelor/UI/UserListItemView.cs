/*
 * Fills one row from a Friend: the name, the level after "Lv.", and whether the row's button can
 * be pressed.
 */
using Drabelor.UserData;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A user's row: name and level.
    /// </summary>
    public class UserListItemView : MonoBehaviour
    {
        [SerializeField]
        private Text userName;
        [SerializeField]
        private Text level;
        [SerializeField]
        private Button button;

        public void Initialize(Friend user, bool interactable)
        {
            this.userName.text = user.Name;
            this.level.text = "Lv." + user.Level;
            // The button is optional, and a row without one still shows the name and level.
            if (this.button != null)
            {
                this.button.interactable = interactable;
            }
        }
    }
}
