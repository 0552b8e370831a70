using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An online horse's details over the screen until it is closed.
    /// </summary>
    public class OnlineHorseDetailPresenter : MonoBehaviour
    {
        [SerializeField]
        private OnlineHorseParametersView view;
        [SerializeField]
        private Button closeButton;

        /// <summary>
        /// Shows the horse; emits once when the details are closed.
        /// </summary>
        public IObservable<Unit> Open(OnlineHorse horse)
        {
            this.gameObject.SetActive(true);
            this.view.Initialize(horse);
            return this.closeButton.OnClickAsObservable().Take(1).Do(_ => this.gameObject.SetActive(false));
        }
    }
}
