/*
 * Plays the training run scene. Start runs as a coroutine that freezes the horse-path animation
 * and the camera, shows the trainer's comment, places the start gate and builds the horses. It
 * then fades in and arms a one-time transition to the result screen, schedules running sounds for
 * the chosen course, and only then lets the animation and camera move. Because Unity waits on the
 * yield at horse creation, the scene stays frozen until the horses exist. PlayRunningSE owns the
 * timing of each running sound.
 */
using UnityEngine;
using System.Collections;
using Turf;
using Turf.Training;
using Course = Turf.Training.Course;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using Drabelor.Sound;

namespace Drabelor.UI
{
    public class TrainingPresenter : PresenterBase
    {
        [SerializeField]
        private HorseObject horseObjects;
        [SerializeField]
        private GameObject startGate;
        [SerializeField]
        private Animation horsePosAnim;
        [SerializeField]
        private Animator cameraAnimator;
        [SerializeField]
        private GameObject horsePos;
        [SerializeField]
        private Transform jockeyPopObj;
        [SerializeField]
        private TrainingClubEffectView clubEffectView;
		[SerializeField]
		private Text trainersComment;
        
        public IEnumerator Start()
        {
            // The animation is stopped and the camera speed is zeroed here. Both stay frozen until
            // the end of Start, so nothing moves while horses load or while locateGate samples the
            // path.
            if (horsePosAnim != null)
            {
                horsePosAnim.Stop();
            }
            if (cameraAnimator != null)
            {
                cameraAnimator.speed = 0;
            }
            
            if (!string.IsNullOrEmpty(ForTraining.TrainersComment) && trainersComment != null)
            {
                trainersComment.text = ForTraining.TrainersComment;
            }
            
            this.DisableInteraction();

            // locateGate dereferences all three objects, so the gate is placed only when each is
            // assigned.
            if (startGate != null && horsePosAnim != null && horsePos != null)
            {
                locateGate();
            }


            clubEffectView.Initialize(Club);

            // A parallel run gets two horses. Index 0 is always the player's current horse and
            // index 1 a generated sample partner; a single run builds only index 0.
            var horseNum = ForTraining.Run == Run.Parallel ? 2 : 1;
            var horseParams = new RaceHorseParam[horseNum];
            for (int i = 0; i < horseNum; i++)
            {
                if(i == 0) {
                    horseParams[i] = RaceHorses.CurrentHorseParam;
                }else {
                    horseParams[i] = RaceHorseParam.CreateSampleHorse();
                }
                
            }

            // Waiting here keeps the fade-in and sounds from starting before the horses are
            // spawned.
            yield return StartCoroutine(horseObjects.CreateTrainingHorses(horseParams));

            ScreenFader.FadeIn().OnComplete(() =>
            {
                EnableInteraction();
            });

            // The timeout counts from after horse creation. The first frame with no fade in
            // progress and either a Fire1 press or more than 10 seconds elapsed triggers the
            // result fade. Take(1) keeps it to a single transition, and the subscription ends with
            // this GameObject.
            var startTime = Time.time;
            this.UpdateAsObservable()
                .Where(_ => !ScreenFader.IsFading && (Input.GetButtonDown("Fire1") || (Time.time - startTime) > 10))
                .Take(1)
                .Subscribe(_ =>
                {
                    ScreenFader.FadeOut("TrainingResult");
                })
                .AddTo(gameObject);

            // ジョッキーのポップ
            JockeyPopSetup();

            // Both values are milliseconds handed to PlayRunningSE. A course missing from the
            // switch keeps 0 and 0.
            var delay = 0;
            var stop = 0;
            // 現状だと走った感を出す為に馬の走りに応じた音を鳴らしている
            if (horsePos != null && ForTraining.Course != Course.Gate && ForTraining.Course != Course.Pool) {
                switch (ForTraining.Course) {
                    // 芝、ダートは開始から5秒で再生し続けるように
                    // ウッドチップは芝、ダートと同じ
                    case Course.Turf:
                    case Course.Dirt: 
                    case Course.Woodchips:
                        delay = 0;
                        stop = 5000;
                        break;
                    // 坂路は10秒で再生し続けるように
                    case Course.Slope:
                        delay = 0;
                        stop = 10000;
                        break;
                }
                // One sound is started per horse, so a parallel run layers two looping copies.
                for (int i = 0; i < horseNum; i++) {
                    PlayRunningSE(delay, stop);
                }
            } else if (ForTraining.Course == Course.Gate) {
                // ゲート調教の時は馬が駆け足を始めてから再生し続けるように
                delay = 2000;
                // With 2000 and 4000 the sound starts two seconds in and plays for two seconds.
                stop = 4000;
                PlayRunningSE(delay, stop);
            }else {
                // This branch runs for Pool, and also for any non-Gate course when horsePos is
                // unassigned. It plays se11 looping with no stop timer; the sound's lifetime is
                // tied to this component.
                SoundManager.LoadSEAsync("se11")
                    .Subscribe(sound => {
                        sound.SetLoop(true)
                            .AddTo(this)
                            .Play ();
                    });
            }

            if (horsePosAnim != null)
            {
                horsePosAnim.Play();
            }
            if (cameraAnimator != null)
            {
                cameraAnimator.speed = 1;
            }
        }
        
        
        void locateGate()
        {
            // Plays the clip and rewinds every state to 0, then Sample applies that pose, so
            // horsePos sits at its starting transform. The gate is placed 7.68 units along world z
            // from there with matching rotation, and Stop leaves the clip rewound.
            startGate.SetActive(true);
            horsePosAnim.Play();
            foreach(AnimationState state in horsePosAnim)
            {
                state.time = 0f;
            }
            horsePosAnim.Sample();
            startGate.transform.position = horsePos.transform.position + new Vector3(0, 0, 7.68f);
            startGate.transform.rotation = horsePos.transform.rotation;
            horsePosAnim.Stop();
        }
        
        void JockeyPopSetup()
        {
            // The zero-duration scale tween means the jockey pops from invisible to full size two
            // seconds after setup.
            jockeyPopObj.localScale = Vector3.zero;
            Sequence seq = DOTween.Sequence();
            seq.Append(jockeyPopObj.DOScale(1, 0).SetEase(Ease.InOutQuad).SetDelay(2));
        }

        //再生開始までの時間、停止するまでの時間を引数に
        public void PlayRunningSE(int delay, int stop) {
            // Both timers count from this call, not from playback start. The sound starts looping
            // after delay ms and stops at stop ms, so Turf plays from 0 to 5000 ms. Interval
            // followed by First acts as a single timer, and all parts are tied to this component.
            var se = SoundManager.LoadSE("se39").AddTo(this);
            Observable.Interval(System.TimeSpan.FromMilliseconds(delay))
                .First()
                .Subscribe (_ => {
                    se.AddTo(this).SetLoop(true).Play();
                }).AddTo(this);

            Observable.Interval(System.TimeSpan.FromMilliseconds(stop))
                .First()
                .Subscribe(_ => {
                    se.AddTo(this).Stop();
                }).AddTo(this);
        }
    }
}
