/*
 * Shows post-race rewards. The prize money ticks up into the balance while a level gauge animates
 * from the current to the target parameter. An online race uses the rank-point gauge and any other
 * race uses the user experience gauge. Submit stays disabled until both the money tween and the
 * gauge animation report completion, or until the tween alone finishes when the parameter does not
 * move.
 */
using Drabelor.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;
using UniRx.Triggers;
using Drabelor.Server;
using Drabelor.Sound;
using LinqUtil;
using TimeSpanExtentions;

namespace Drabelor.UI
{
    public class ExpAndPrizePopup : TextDialog
    {
        [SerializeField]
        private Text gotMoney;
        [SerializeField]
        private Text hasMoney;
        [SerializeField]
        private UserExpGauge userExpGauge;
        [SerializeField]
        private RankPtMarkerGauge onlineGauge;
        [SerializeField]
        private Text beforeAp;
        [SerializeField]
        private Text afterAp;

        private bool isOnlineRace;
        int nowAddMoney;

        /// <summary>
        /// Shows the balance as it was before the prize plus the part counted so far. With
        /// totalMoney 10000, gotPrize 2500 and nowAdd 1000, it shows 8500 held and 1000 gained.
        /// </summary>
        void UpdateMoney(long totalMoney, int gotPrize, int nowAdd)
        {
            hasMoney.text = EnumExtensions.MoneyToString(totalMoney - gotPrize + nowAdd);
            gotMoney.text = EnumExtensions.MoneyToString(nowAdd);
            nowAddMoney = nowAdd;
        }

        RangesBasedLevelGaugeBase GetAndActivateGauge()
        {
            userExpGauge.gameObject.SetActive(!isOnlineRace);
            onlineGauge.gameObject.SetActive(isOnlineRace);

            RangesBasedLevelGaugeBase gauge;
            if (isOnlineRace)
            {
                gauge = onlineGauge;
            }
            else
            {
                gauge = userExpGauge;
            }

            return gauge;
        }

        public void SetLevelUpAP(int beforeAP, int afterAP)
        {
            beforeAp.text = beforeAP.ToString();
            afterAp.text = afterAP.ToString();
        }

        public void Show(long totalMoney, int gotPrize,IList<int> levelToParam, int firstLevel,int nowParam, int targetParam, bool isOnlineRace)
        {
            this.isOnlineRace = isOnlineRace;
            // Uses whatever nowAddMoney holds, which is 0 until a tween has written to it.
            UpdateMoney(totalMoney, gotPrize,nowAddMoney);
            var se = SoundManager.Instance.LoadSE("se31").AddTo(this);

            var gauge = GetAndActivateGauge();
            // Re-applies the level ranges every frame until Open() emits. Once it completes, the
            // sound effect is hooked to later level changes, skipping the current level.
            this.UpdateAsObservable().TakeUntil(Open()).Where(_ => gauge != null).Subscribe(_ =>
            {
                gauge.FirstLevel = firstLevel;
                // Consecutive pairs make the ranges, so [0, 100, 250] gives (0,100) and (100,250).
                // A list of n levels yields n - 1 ranges.
                gauge.Initialize(levelToParam.Zip(levelToParam.Skip(1), (min, max) => FloatRange.Create(min, max)).ToArray(), nowParam, 0, float.MaxValue);
            }, () =>
            {
                gauge.Level.SkipLatestValueOnSubscribe().Subscribe(_ => se.Play());
            });

            SubmitButton.interactable = false;
            Observable.Timer(1f.Seconds()).ContinueWith(
                _ =>
                {
                    gauge.OnStopAnimation.Subscribe(__ => { Debug.Log("onstop!"); });
                    gauge.Parameter = targetParam;

                    // When the target equals the current parameter, the gauge does not animate and
                    // so would never signal a stop. A ready-made unit stands in so WhenAll can
                    // still finish.
                    var gaugeTask = targetParam == nowParam ? Observable.ReturnUnit() : gauge.OnStopAnimation.Take(1);

                    // The tween length grows with the square root of the prize. A prize of 10000
                    // takes 0.2 + 100 / 100 = 1.2 s.
                    return Observable.WhenAll
                      (
                          DOTween.To(() => nowAddMoney, val=> UpdateMoney(totalMoney,gotPrize,val), gotPrize, 0.2f + Mathf.Sqrt(gotPrize) / 100f).OnCompleteAsObservable().Do(__ => { Debug.Log("complete money tween!"); }),
                          gaugeTask.Do(__ => { Debug.Log("complete gauge animation!"); })
                      );
                }
            ).Subscribe(_ => SubmitButton.interactable = true);
        }
    }
}
