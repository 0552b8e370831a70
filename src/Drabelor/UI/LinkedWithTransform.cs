using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Follows the target's position, scaled by Ratio, each frame: a camera that moves with a
    /// scrolled image.
    /// </summary>
    public class LinkedWithTransform : MonoBehaviour
    {
        public Transform Target { get; set; }

        public float Ratio { get; set; }

        void LateUpdate()
        {
            if (this.Target != null)
            {
                this.transform.position = this.Target.position * this.Ratio;
            }
        }
    }
}
