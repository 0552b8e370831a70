/*
 * Binds three toggle groups for course, run and strength to reactive properties. Toggle list
 * position n-1 maps to enum value n, so each list must follow its enum's order starting at 1.
 * Initialize replaces the properties, sets the toggles and polls each group for changes. A
 * recommendation stored by SetTrainerSelect switches the trainer's talk text whenever the current
 * toggles match it or stop matching.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Turf.Training;

namespace Drabelor.UI
{
    public class TrainingSelectView : MonoBehaviour, ITrainingSelectView
    {
        [SerializeField]
        private Text charaTalk;
        // それぞれのToggleGroup

        // --Toggle--
        [SerializeField]
        private ToggleGroup courseSelect;
        [SerializeField]
        private ToggleGroup runSelect;
        [SerializeField]
        private ToggleGroup strengthSelect;
        
        [SerializeField]
        private List<Toggle> courseItems;
        [SerializeField]
        private List<Toggle> runItems;
        [SerializeField]
        private List<Toggle> strengthItems;

        [SerializeField]
        private GameObject runMask;
        [SerializeField]
        private GameObject strengthMask;

        [SerializeField]
        private Button trainingButton;

        // Reactive

        private ReactiveProperty<Course>course = new ReactiveProperty<Course>(Course.Turf);
        /// <summary>
        /// These return whichever instance is current. Initialize disposes and replaces the
        /// instances, so callers must fetch the properties again after it.
        /// </summary>
        public IReactiveProperty<Course> CourseSelect
        {
            get { return this.course; }
        }
        private ReactiveProperty<Run> run = new ReactiveProperty<Run>(Run.Single);
        public IReactiveProperty<Run> RunSelect
        {
            get { return this.run; }
        }
        private ReactiveProperty<Strength> strength = new ReactiveProperty<Strength>(Strength.Breezing);
        public IReactiveProperty<Strength> StrengthSelect
        {
            get { return this.strength; }
        }

        private Course recommendCourse;
        private Run recommendRun;
        private Strength recommendStrength;
        private bool isRecommended = false;
        

        public void Initialize(Course course, Run run, Strength strength)
        {
            this.course.Dispose();
            this.run.Dispose();
            this.strength.Dispose();
            this.course = new ReactiveProperty<Course>(course);
            this.run = new ReactiveProperty<Run>(run);
            this.strength = new ReactiveProperty<Strength>(strength);
            isRecommended = false;
            charaTalk.text = "どの調教を行うか指示をお願いします。";

            // The toggles are set before the watchers are attached.
            SetSelect(course, run, strength);

            // ObserveEveryValueChanged polls every frame and emits when the first active toggle
            // changes. Nulls seen while a group is cleared are skipped. For example, the third
            // course toggle has index 2, which becomes Course value 3.
            this.ObserveEveryValueChanged(_ => courseSelect.ActiveToggles().FirstOrDefault())
                .Where(i => i != null)
                .Subscribe(i =>
                {
                    CourseSelect.Value = (Course)(courseItems.IndexOf(i) + 1);
                    // Gate and Pool show masks over the run and strength choices.
                    runMask.SetActive(CourseSelect.Value == Course.Gate || CourseSelect.Value == Course.Pool);
                    strengthMask.SetActive(CourseSelect.Value == Course.Gate || CourseSelect.Value == Course.Pool);
                    PutRecomendTalk();
                });
            this.ObserveEveryValueChanged(_ => runSelect.ActiveToggles().FirstOrDefault())
                .Where(i => i != null)
                .Subscribe(i =>
                {
                    RunSelect.Value = (Run)(runItems.IndexOf(i) + 1);
                    PutRecomendTalk();
                });
            this.ObserveEveryValueChanged(_ => strengthSelect.ActiveToggles().FirstOrDefault())
                .Where(i => i != null)
                .Subscribe(i =>
                {
                    StrengthSelect.Value = (Strength)(strengthItems.IndexOf(i) + 1);
                    PutRecomendTalk();
                });
        }

        /// <summary>
        /// 選択されている調教メニューを指定された状態に設定する
        /// </summary>
        public void SetSelect(Course course, Run run, Strength strength)
        {
            // Each group is cleared before one toggle is set. An enum value of 0, or one past the
            // list length, makes the index go out of range.
            courseSelect.SetAllTogglesOff();
            courseItems[(int)course - 1].isOn = true;
            runSelect.SetAllTogglesOff();
            runItems[(int)run - 1].isOn = true;
            strengthSelect.SetAllTogglesOff();
            strengthItems[(int)strength - 1].isOn = true;
        }

        /// <summary>
        /// トレーナーのおすすめコメントが表示されているときに呼ばれる
        /// </summary>
        public void SetTrainerSelect(Course course, Run run, Strength strength)
        {
            // Stores the recommended combination so PutRecomendTalk can compare later toggle
            // changes against it.
            isRecommended = true;
            recommendCourse = course;
            recommendRun = run;
            recommendStrength = strength;
            SetSelect(course, run, strength);
        }

        private bool isRecommend()
        {
            isRecommended = true;
            // The result is true only when all three recommended toggles are on at once.
            if (courseItems[(int)recommendCourse - 1].isOn
                && runItems[(int)recommendRun - 1].isOn
                && strengthItems[(int)recommendStrength - 1].isOn)
            {
                return true;
            }
            return false;
        }

        void Awake()
        {
            // デバッグからの起動の時はコースに初期値を入れる
            if(course == null)
            {
                Initialize(Course.Turf, Run.Single, Strength.Breezing);
            }
        }

        private void PutRecomendTalk()
        {
            // Until a recommendation is stored, the talk text stays as Initialize set it.
            if (isRecommended)
            {
                if (isRecommend())
                {
                    charaTalk.text = "今ならこの調教がおすすめですね。";
                }else
                {
                    charaTalk.text = "どの調教を行うか指示をお願いします。";
                }
            }
        }
    }
}
