using System;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// An item given to the user: what it is and how many.
    /// </summary>
    [Serializable]
    public class ItemParam
    {
        public int Id;
        public ItemTypeNum Type;
        public string Name;
        public int Num;
    }
}

namespace Drabelor.UI
{
    /// <summary>
    /// An item's icon with its name and count.
    /// </summary>
    public class ItemIconView : MonoBehaviour
    {
        [SerializeField]
        private Text itemName;
        [SerializeField]
        private Text num;

        public void SetItem(ItemParam item)
        {
            this.itemName.text = item.Name;
            this.num.text = "x" + item.Num;
        }
    }
}
