/*
 * Runs the running-style picker. Initialize wires a row of toggles to a pending choice, and
 * OnSubmit copies that choice into the UserSelectStyle property that other views observe. OnCancel
 * puts the toggles back to the committed value. Toggle position i always stands for the style
 * whose numeric value is i + 1, both in the toggles and in the recommendation markers. The comment
 * text changes with each click, so the user can tell whether the pending style matches Recommend.
 */
using System.Collections.Generic;
using System.Linq;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using LinqUtil;
using Drabelor.Sound;

namespace Drabelor
{
    public class RunningStyleBoxView : MonoBehaviour, IRunningStyleBoxView
    {
        [SerializeField]
        private List<Toggle> runningStyleToggle;
        [SerializeField]
        private List<Image> recommendedRunningStyles;
        private Transform userNum;
        [SerializeField]
        private Text comment;

        private RunningStyle recommend;
        private RunningStyle selectedStyle;

        public ReactiveProperty<RunningStyle> UserSelectStyle { get; private set; }

        /// <summary>
        /// Write-only. Image k is lit only for the style whose value is k + 1, so a value outside
        /// 1..Count lights no marker. It also stores the value that updateComment compares clicks
        /// against.
        /// </summary>
        public RunningStyle Recommend
        {
            set
            {
                recommend = value;
                foreach (int i in Enumerable.Range(0, recommendedRunningStyles.Count))
                {
                    recommendedRunningStyles[i].enabled = i + 1 == (int)value;
                }
            }
        }

        void Start()
        {

        }

        void clickSound()
        {
            SoundManager.PlayButtonSe();
        }

        /// <summary>
        /// With no argument it shows the neutral prompt. OnEnable uses this form each time the box
        /// is shown.
        /// </summary>
        void updateComment(RunningStyle senpo = RunningStyle.NONE)
        {
            if (senpo == RunningStyle.NONE)
            {
                comment.text = "戦法を変更しますか？";
            }
            else if (senpo == recommend)
            {
                comment.text =
                    senpo.ToStr() + "ですね。" + "\n" +
                    "この馬にはこの戦法が" + "\n" +
                    "一番あっていると思います。";
            }
            else
            {
                comment.text =
                    "わかりました。" + "\n" +
                    senpo.ToStr() + "で挑みたいと思います。" + "\n" +
                    "よろしいですか？";
            }
        }

        /// <summary>
        /// Clears the whole group through the first toggle's group, then turns on the one toggle
        /// matching the style. This needs a non-empty list whose first toggle belongs to a
        /// ToggleGroup.
        /// </summary>
        void SetUserRunningStyle(RunningStyle style)
        {
            runningStyleToggle.First().group.SetAllTogglesOff();
            foreach (int i in Enumerable.Range(0, runningStyleToggle.Count))
            {
                runningStyleToggle[i].isOn = i + 1 == (int)style;
            }
        }

        bool isInit = false;

        /// <summary>
        /// The isInit guard keeps repeat calls from creating a second property and subscribing
        /// twice. UserSelectStyle is null until this runs, so OnSubmit, OnCancel and outside
        /// subscribers depend on it being called first.
        /// </summary>
        public void Initialize()
        {
            if (isInit)
            {
                return;
            }
            isInit = true;
            UserSelectStyle = new ReactiveProperty<RunningStyle>(RunningStyle.R3);
            // A UniRx ReactiveProperty emits its current value on subscribe, so the toggles show
            // R3 at once.
            UserSelectStyle.Subscribe(SetUserRunningStyle).AddTo(this);
            runningStyleToggle.AsIndexObservable().Subscribe(index => {
                clickSound();
                updateComment((RunningStyle)(index + 1));
                // A click only records a pending style. Nothing outside changes until OnSubmit.
                selectedStyle = (RunningStyle)(index + 1);
            }).AddTo(this);

            if (!TutorialManager.Instance.Ends())
            {
                // Waits for the first frame in which the child popup animation is active and has
                // stopped playing. It then marks the tutorial step ready once.
                var anim = transform.GetChild(0).gameObject.GetComponent<PopupAnimation>();
                anim.UpdateAsObservable().Where(_ => anim.IsActive && !anim.IsPlaying).Take(1).Subscribe(_ =>
                {
                    TutorialManager.Instance.Ready("RunningStyleChangeButton");
                }).AddTo(this);
            }
        }

        public void OnEnable()
        {
            updateComment();
        }

        public void OnSubmit()
        {
            clickSound();
            // If no toggle has been clicked since Initialize, selectedStyle still holds the
            // field's default enum value.
            UserSelectStyle.Value = selectedStyle;
        }

        public void OnCancel()
        {
            clickSound();
            SetUserRunningStyle(UserSelectStyle.Value);
        }
    }
}
