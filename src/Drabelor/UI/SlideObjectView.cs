using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Shows the objects under its content one at a time, moving on to the next every interval.
    /// </summary>
    public class SlideObjectView : MonoBehaviour
    {
        [SerializeField]
        private Transform content;
        [SerializeField]
        private float interval = 5f;

        private List<GameObject> objs = new List<GameObject>();
        private int current;
        private float shownAt;

        /// <summary>
        /// Takes the active objects under the content as the ones to show, the first one first.
        /// </summary>
        public void SetObjs()
        {
            this.objs = this.content.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToList();
            this.current = 0;
            this.show();
        }

        void Update()
        {
            if (this.objs.Count > 1 && Time.time - this.shownAt >= this.interval)
            {
                this.current = (this.current + 1) % this.objs.Count;
                this.show();
            }
        }

        private void show()
        {
            this.shownAt = Time.time;
            for (int i = 0; i < this.objs.Count; i++)
            {
                this.objs[i].SetActive(i == this.current);
            }
        }
    }
}
