using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Keeps clones of templates for reuse: Spawn gives a free clone of the template (a new one
    /// when none is free) under the parent, and AllDespawn hides every clone and frees it, parked
    /// under the pool's root.
    /// </summary>
    public class PoolManager
    {
        private readonly Transform root;
        private readonly List<KeyValuePair<GameObject, GameObject>> spawned = new List<KeyValuePair<GameObject, GameObject>>();
        private readonly List<KeyValuePair<GameObject, GameObject>> free = new List<KeyValuePair<GameObject, GameObject>>();

        public PoolManager(Transform root)
        {
            this.root = root;
        }

        public GameObject Spawn(GameObject template, Transform parent)
        {
            var index = this.free.FindIndex(p => p.Key == template);
            GameObject clone;
            if (index >= 0)
            {
                clone = this.free[index].Value;
                this.free.RemoveAt(index);
                clone.transform.SetParent(parent, false);
                clone.transform.SetAsLastSibling();
            }
            else
            {
                clone = Object.Instantiate(template, parent, false);
            }
            this.spawned.Add(new KeyValuePair<GameObject, GameObject>(template, clone));
            return clone;
        }

        public void AllDespawn()
        {
            foreach (var pair in this.spawned)
            {
                pair.Value.SetActive(false);
                pair.Value.transform.SetParent(this.root, false);
            }
            this.free.AddRange(this.spawned);
            this.spawned.Clear();
        }
    }
}
