/*
 * Shows the yearly horse result: Awake looks up the horse recorded in User.YearHorseResult, makes
 * it current, passes its name and year count to the view, and keeps the object hidden until all
 * textures have loaded, then shows it and plays the view. OnNext hides the next button and starts
 * a conversation event; SceneUnload clears the result, unloads this scene and unsubscribes itself.
 */
using System.Linq;
using HorseRacing;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Drabelor.UI
{
    public class YearHorsePresenter : PresenterBase
    {
        [SerializeField]
        YearHorseView view;

        public void OnNext()
        {
            view.End();

            Conversation.PlayEvent("YearHorse2", true, true);
        }

        public void SceneUnload(Scene scene)
        {
            User.YearHorseResult = null;
            SceneManager.UnloadSceneAsync("YearHorse");
            SceneManager.sceneUnloaded -= SceneUnload;
        }

        void Awake()
        {
            SceneManager.sceneUnloaded += SceneUnload;

            var horse = RaceHorses.Horses.First(h => h.HorseParam.HorseId == User.YearHorseResult.HorseId);

            RaceHorses.SetCurrentHorse(horse);

            CurrentHorses = RaceHorses;

            view.SetData(RaceHorses.CurrentHorseParam.Name, User.Progress.Years);

            TextureLoader.LoadAllChildren(transform);
            gameObject.SetActive(false);

            //表示準備完了したら一度だけ呼び出し
            this.ObserveEveryValueChanged(_ => TextureLoader.LoadingCount).Where(_ => TextureLoader.LoadingCount == 0).First().Subscribe(_ =>
            {
                gameObject.SetActive(true);
                view.Play();
            });
        }
    }
}
