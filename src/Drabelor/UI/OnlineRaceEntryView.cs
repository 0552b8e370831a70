/*
 * Before-race panel driven by the horse select presenter through setters for its texts, button
 * state and countdown, with the submit button exposed as a stream.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
	public class OnlineRaceEntryView : MonoBehaviour
	{
		[SerializeField]
        Text charaComment;
        [SerializeField]
        Text buttonTextEnable;
        [SerializeField]
        Text buttonTextDisable;
        [SerializeField]
        Text title;
        [SerializeField]
        Text timeTitle;
        [SerializeField]
        OnlineRaceItem raceView;
        [SerializeField]
        Button submitButton;
        [SerializeField]
        Text text;
        [SerializeField]
        CountDownText countDown;

        IObservable<Unit> cachedOnSubmit;

        [SerializeField]
        GameObject closeObjectOnOpen;

        public string Text { get { return text.text; } set { text.text = value; } }

        /// <summary>
        /// 進めるボタン押下時に呼ばれます
        /// </summary>
        public IObservable<Unit> OnSubmit
        {
            get
            {
                // Built once and cached, so every subscriber shares the same click stream instead
                // of creating a new one on each access.
                return cachedOnSubmit ?? (cachedOnSubmit = submitButton.OnClickAsObservableWithFrame(30).AsUnitObservable());
            }
        }

        /// <summary>
        /// キャラのコメント
        /// </summary>
        public string CharaComment
        {
            set
            {
                charaComment.text = value;
            }
        }

        public string ButtonText
        {
            set
            {
                // Both label variants get the same text, so whichever one shows for the button
                // state matches.
                buttonTextDisable.text = buttonTextEnable.text = value;
            }
        }

        public string Title
        {
            set
            {
                title.text = value;
            }
        }

        public bool Interactable
        {
            set
            {
                submitButton.interactable = value;
            }
        }

        /// <summary>
        /// closeObjectOnOpen is hidden while this panel is shown, and shown again when it is
        /// closed.
        /// </summary>
        public void Open(bool isOpen = true)
        {
            this.gameObject.SetActive(isOpen);
            closeObjectOnOpen.SetActive(!isOpen);
        }

        public TimeSpan RemainderTime
        {
            set
            {
                countDown.RemainderTime = value;
            }
        }

        public string TimeTitle
        {
            set
            {
                timeTitle.text = value;
            }
        }

        public bool EnableCowntDown
        {
            set
            {
                // The time title and the countdown object are shown or hidden together by the same
                // value.
                countDown.gameObject.SetActive(timeTitle.enabled = value);
            }
        }
    }
}
