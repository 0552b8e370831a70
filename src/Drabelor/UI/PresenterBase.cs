using System;
using System.Linq;
using Drabelor.UserData;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Drabelor.UI
{
    /// <summary>
    /// Base of the screens: the game's services, and input for the screen turned off and on
    /// through its CanvasGroup.
    /// </summary>
    public class PresenterBase : MonoBehaviour
    {
        protected IUser User { get { return GameController.Instance.User; } }
        protected IClub Club { get { return GameController.Instance.Club; } }
        protected IOnlineRace OnlineRace { get { return GameController.Instance.OnlineRace; } }
        protected IOnlineHorses OnlineHorses { get { return GameController.Instance.OnlineHorses; } }
        protected IRaceHorses RaceHorses { get { return GameController.Instance.RaceHorses; } }
        protected Training ForTraining { get { return GameController.Instance.ForTraining; } }
        protected IInterSceneData InterSceneData { get { return GameController.Instance.InterSceneData; } }
        protected IConversationController Conversation { get { return SingletonMonoBehaviour<ConversationController>.Instance; } }
        protected IHeaderController Header { get { return SingletonMonoBehaviour<HeaderController>.Instance; } }

        protected IOutHorseList<Horse> CurrentHorses
        {
            get { return GameController.Instance.CurrentHorses; }
            set { GameController.Instance.CurrentHorses = value; }
        }

        private CanvasGroup canvasGroup
        {
            get { return this.GetComponent<CanvasGroup>() ?? this.gameObject.AddComponent<CanvasGroup>(); }
        }

        protected void DisableInteraction()
        {
            this.canvasGroup.interactable = false;
            this.canvasGroup.blocksRaycasts = false;
        }

        protected void EnableInteraction()
        {
            this.canvasGroup.interactable = true;
            this.canvasGroup.blocksRaycasts = true;
        }

        /// <summary>
        /// Turns input on or off outside the screen as well: the header's buttons.
        /// </summary>
        protected void SetEnableInteraction(bool value)
        {
            this.Header.EnableInteraction(value);
        }

        /// <summary>
        /// Loads the 3D scene additively unless it is loaded already, and gives it once it is there.
        /// </summary>
        protected IObservable<UnityEngine.SceneManagement.Scene> AddUnique3dScene(string sceneName)
        {
            var loaded = SceneManager.GetSceneByName(sceneName);
            if (loaded.IsValid())
            {
                return Observable.Return(loaded);
            }
            var subject = new AsyncSubject<UnityEngine.SceneManagement.Scene>();
            SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive).completed += _ =>
            {
                subject.OnNext(SceneManager.GetSceneByName(sceneName));
                subject.OnCompleted();
            };
            return subject;
        }

        /// <summary>
        /// Readies the game state for a screen started on its own, as when debugging. The state is
        /// held by GameController for every scene, so this emits at once.
        /// </summary>
        protected IObservable<Unit> DebugInit()
        {
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// Opens the AP shortage screen over this one.
        /// </summary>
        protected void LoadShortageAP()
        {
            SceneManager.LoadSceneAsync("ShortageAP", LoadSceneMode.Additive);
        }
    }
}
