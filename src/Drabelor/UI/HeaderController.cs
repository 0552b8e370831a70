/*
 * Fills the header's texts from GameController's current user when UpdateDisplay is called, and
 * turns its buttons on or off together. Nothing refreshes on its own, so the header shows a change
 * of money or AP only after the next UpdateDisplay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// The header over the screens: the user's money and AP, and its buttons.
    /// </summary>
    public class HeaderController : SingletonMonoBehaviour<HeaderController>, IHeaderController
    {
        /// <summary>
        /// Any of these references may be left empty in a scene, and the methods then skip that
        /// part.
        /// </summary>
        [SerializeField]
        private Text money;
        [SerializeField]
        private Text actionPoint;
        [SerializeField]
        private CanvasGroup buttons;

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Shows the user's money and AP as they are now.
        /// </summary>
        public void UpdateDisplay()
        {
            var user = GameController.Instance.User;
            if (this.money != null)
            {
                // Money goes through Turf's MoneyToString instead of ToString, so its format is
                // whatever that helper gives.
                this.money.text = Turf.EnumExtensions.EnumExtensions.MoneyToString(user.Money);
            }
            if (this.actionPoint != null)
            {
                // Shown as current over max, so 12 and 30 give "12/30".
                this.actionPoint.text = user.ActionPoint + "/" + user.ActionPointMax;
            }
        }

        public void EnableInteraction(bool value)
        {
            if (this.buttons != null)
            {
                // CanvasGroup.interactable blocks every selectable under the group at once and
                // leaves them visible.
                this.buttons.interactable = value;
            }
        }

        public void LoadHeader()
        {
            throw new System.NotSupportedException();
        }

        public void SetActive(bool value)
        {
            throw new System.NotSupportedException();
        }

        public void SetSortingOrder(int value)
        {
            throw new System.NotSupportedException();
        }

        public void HideInformation()
        {
            throw new System.NotSupportedException();
        }

        public void DisplayInformation()
        {
            throw new System.NotSupportedException();
        }

        public void AddInformationMessageList(List<string> messages)
        {
            throw new System.NotSupportedException();
        }

        public void AddInformationMessage(string message)
        {
            throw new System.NotSupportedException();
        }
    }
}
