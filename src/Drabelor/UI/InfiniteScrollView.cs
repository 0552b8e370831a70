/*
 * Builds a list by cloning a hidden template under the template's own parent. SetData only
 * appends, so Initialize has to run between fills or the old rows stay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// A scrolled list of cells cloned from a template; SetData fills cell i through the
    /// callback.
    /// </summary>
    public class InfiniteScrollView : MonoBehaviour
    {
        [SerializeField]
        private GameObject itemTemplate;

        private readonly List<GameObject> items = new List<GameObject>();

        public void Initialize()
        {
            // Hiding the template makes only the clones show. The template is never added to
            // items, so Initialize does not destroy it.
            this.itemTemplate.SetActive(false);
            foreach (var item in this.items)
            {
                Destroy(item);
            }
            this.items.Clear();
        }

        public void SetData(int count, Action<Transform, int> onUpdateItem)
        {
            for (int i = 0; i < count; i++)
            {
                var item = Instantiate(this.itemTemplate, this.itemTemplate.transform.parent, false);
                item.SetActive(true);
                this.items.Add(item);
                onUpdateItem(item.transform, i);
            }
        }
    }
}
