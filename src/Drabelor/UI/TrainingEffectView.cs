using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// The cut-in played when an ability goes up.
    /// </summary>
    public class TrainingEffectView : MonoBehaviour
    {
        [SerializeField]
        private Image image;
        [SerializeField]
        private Animator animator;

        public Sprite Image
        {
            set { this.image.sprite = value; }
        }

        public void DoEffect()
        {
            this.animator.SetTrigger("DoEffect");
        }
    }
}
