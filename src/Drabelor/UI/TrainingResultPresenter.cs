/*
 * Shows the outcome of a training session. One frame after Start, it reads the training effect and
 * the current horse and briefly removes the effect to capture and display the pre-training values.
 * It then reapplies the effect and, after a delay, tweens weight, condition and distance range to
 * the new values. When an effect template is assigned, it clones one cut-in per sprite and plays
 * them one after another as parameter levels change.
 */
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;
using TimeSpanExtentions;
using Turf;
using Turf.Training;

namespace Drabelor.UI {
    public class TrainingResultPresenter : PresenterBase
    {
        [SerializeField] private float delaySec = 1.0f;
        [SerializeField] private HorseParametersView horseParamView;
        [SerializeField] private TrainingEffectView effectView;
        [SerializeField] private float effectCutinInterval = 0.5f;
        [SerializeField] private System.Collections.Generic.List<Sprite> paramUpEffectImages; // 能力上昇時の炎エフェクト

        // Use this for initialization
        public void Start()
        {
            // Waiting one frame lets other objects finish their Start before the horse is read.
            Observable.TimerFrame(1)
                .Subscribe(__ =>
                {
                    DifferenceHorseParameters trainingEffect = ForTraining.TrainingEffect;
                    RaceHorseParam horse = RaceHorses.CurrentHorseParam;

                    // Unapply must be followed by Apply further on, or the horse would be left
                    // without its training gains. The view is initialized and the before values
                    // are recorded only in this window.
                    trainingEffect.Unapply(horse);

                    int beforeDiffWeight = horse.DiffWeight;
                    int beforeWeight = horse.Weight;
                    int beforeCondition = horse.Condition;

                    // The distance maximum is set before Initialize so the initial range is drawn
                    // against it.
                    horseParamView.DistAdjust.Max = RaceHorses.CurrentHorse.DistanceMaxTop;
                    horseParamView.Initialize(horse, trainingEffect);

                    trainingEffect.Apply(horse);

                    // After delaySec, every tween also lasts delaySec. The condition arrow is
                    // updated only when its tween completes.
                    Observable.Timer(delaySec.Seconds())
                        .Subscribe(_ => {
                            horseParamView.ApplyTrainingEffect(horse);

                            horseParamView.DOWeight(beforeWeight, horse.Weight, delaySec);
                            horseParamView.DODiffWeight(beforeDiffWeight, horse.DiffWeight, delaySec);
                            horseParamView.DOCondition(beforeCondition, horse.Condition, delaySec)
                                .OnComplete(() => horseParamView.ConditionArrow = horse.ConditionDirection);
                            horseParamView.DistAdjust.DORange(
                                FloatRange.Create(horse.DistanceMin, horse.DistanceMax),
                                delaySec
                            );

                            ForTraining.TrainingEffect.DiffDiffWeight = 0;
                        }).AddTo(this);

                    if (effectView == null) {
                        return; // エフェクトを流さずに終了
                    }

                    // レベル変更時にエフェクトを流す
                    var levels = new[] {
                        horseParamView.Speed,
                        horseParamView.Stamina,
                        horseParamView.Guts,
                        horseParamView.Agility,
                        horseParamView.Temper,
                        horseParamView.Gate
                    };
                    // One clone is made per sprite under the template's parent, and the template
                    // is then destroyed. effects[i] is looked up by the index of levels, so the
                    // sprite list needs at least six entries in the same order as Speed through
                    // Gate.
                    var effects = paramUpEffectImages.Select(image => {
                        var eff = Instantiate(effectView, effectView.transform.parent); // SetParentだと呼ばれ順が予測できない
                        eff.Image = image;
                        return eff;
                    }).ToArray();
                    Destroy(effectView.gameObject);
                    // Each level skips its current value, so only later changes emit its index.
                    // Aggregate chains them: each link waits for the previous link to finish,
                    // plays its effect, then waits effectCutinInterval. With 0.5, two changes in
                    // one frame play at 0 s and 0.5 s. Publish and Connect start each link right
                    // away.
                    levels.Select((g, i) => g.Level.SkipLatestValueOnSubscribe().Select(_ => i))
                        .Merge()
                        .Aggregate(Observable.ReturnUnit(), (endPrevEffect, i) => {
                            var obs = endPrevEffect.AsSingleUnitObservable()
                                .Do(_ => effects[i].DoEffect())
                                .SelectMany(_ => Observable.Timer(effectCutinInterval.Seconds()).AsUnitObservable())
                                .Publish();
                            obs.Connect().AddTo(this);
                            return obs;
                        })
                        .SingleOrDefault()
                        .Subscribe()
                        .AddTo(this);
                })
                .AddTo(this);
        }
    }
}
