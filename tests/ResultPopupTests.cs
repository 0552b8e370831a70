/*
 * Drives the after-race result popups through their helper job and checks what each one shows and
 * when. Every test clears the stage, builds a popup, calls Show and then advances the host clock,
 * either until a condition holds or for a fixed span, before reading labels by name. The close is
 * seen through the observable that Show returns, and each test counts how often it fires, so a
 * repeated submit can be shown to close only once. The last test also collects traced sounds and
 * checks when the submit button becomes usable.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor.UI;
using Example;
using UniRx;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J18 the popups after a race.
    /// </summary>
    public class ResultPopupTests
    {
        [Fact]
        public void EventPointOpensFilledCountsUpOverTheSecondAfterASecondAndFiresOnceOnClose()
        {
            Stage.Reset();
            var popup = ResultPopupsJob.EventPoint();
            var closed = 0;
            // With 300 gained out of a 1500 total, the total label starts at 1500 − 300 = 1200 and
            // the next-target label at 200; the subscription only counts closes.
            popup.Show(1, "春のWPレース", "春のWPレース", 300, 1500, 4, 50, 1.5f, 200).Subscribe(_ => closed++);
            // RunUntil returns false if the popup is not active within its limit, so the assert
            // fails instead of reading the labels of a hidden popup.
            Assert.True(Host.RunUntil(() => popup.gameObject.activeSelf, 10));
            Assert.Equal("title \"春のWPレース\", wp \"300\", margin \"クビ\", totalWp \"1200\", nextWp \"200\"",
                ResultPopupsJob.Texts(popup, "title", "wp", "margin", "totalWp", "nextWp"));
            // At 0.9 s the count-up has not begun, so the total still reads its starting 1200.
            Host.Run(0.9f, paced: true);
            Assert.Equal("1200", ResultPopupsJob.Text(popup, "totalWp"));
            Host.Run(0.6f, paced: true);
            // By 1.5 s the count is under way: the value lies strictly between start and end, so
            // neither endpoint passes.
            Assert.InRange(int.Parse(ResultPopupsJob.Text(popup, "totalWp")), 1201, 1499);
            Host.Run(0.6f, paced: true);
            // By 2.1 s the count has reached the full 1500, and the next-target label has dropped
            // to 0.
            Assert.Equal("totalWp \"1500\", nextWp \"0\"", ResultPopupsJob.Texts(popup, "totalWp", "nextWp"));
            Assert.Equal(0, closed);
            // The second submit must not fire the close again, so the count stays at 1.
            popup.SubmitButton.OnSubmit();
            popup.SubmitButton.OnSubmit();
            Assert.Equal(1, closed);
        }

        [Fact]
        public void MarginIsNamedForFirstPlaceOnly()
        {
            Stage.Reset();
            var popup = ResultPopupsJob.EventPoint();
            // This is the same call with place 2 instead of 1, and the margin label then shows a
            // dash.
            popup.Show(2, "t", "e", 10, 20, 99, 0, 1f, 5);
            Host.RunUntil(() => popup.gameObject.activeSelf, 10);
            Assert.Equal("-", ResultPopupsJob.Text(popup, "margin"));
        }

        [Fact]
        public void EventRewardListsEachItemThenOpensAndFiresOnceOnClose()
        {
            Stage.Reset();
            var popup = ResultPopupsJob.EventReward();
            var closed = 0;
            var reward = new EventReward_ { eventName = "春", wp = 1500 };
            reward.items.Add(new EventRewardItem_ { name = "にんじん", num = 3 });
            reward.items.Add(new EventRewardItem_ { name = "蹄鉄", num = 1 });
            popup.Show(reward).Subscribe(_ => closed++);
            // The reward popup lists its items before it counts as open and still, so the wait
            // needs both IsActive and not IsPlaying.
            Assert.True(Host.RunUntil(() => popup.IsActive && !popup.IsPlaying, 30));
            Assert.Equal("title \"春\", wp \"1500\"", ResultPopupsJob.Texts(popup, "title", "wp"));
            // Each item view's labels are read in child order, and that order must match the order
            // in which the items were added.
            var items = popup.GetComponentsInChildren<WpRewardItemView>().Select(i => ResultPopupsJob.Texts(i, "Name", "Num"));
            Assert.Equal(new[] { "Name \"にんじん\", Num \"x3\"", "Name \"蹄鉄\", Num \"x1\"" }, items);
            popup.SubmitButton.OnSubmit();
            Assert.Equal(1, closed);
        }

        [Fact]
        public void ExpAndPrizeSubmitWaitsForTheMoneyAndAChangingGauge()
        {
            Stage.Reset();
            var sounds = new List<string>();
            Host.Traced += sounds.Add;
            var popup = ResultPopupsJob.ExpAndPrize();
            // The hasMoney label starts at 12400 − 400 = 12000, shown as 1億2000万G, and counts up
            // to 12400.
            popup.Show(12400, 400, new[] { 0, 100, 250, 450 }, 3, 80, 300, false);
            popup.SetLevelUpAP(20, 25);
            Host.RunUntil(() => popup.IsActive && !popup.IsPlaying, 30);
            // The last Show argument decides which gauge sits under the popup: false gives a
            // user-exp gauge here, and true gives a rank-point gauge below.
            var gauge = popup.GetComponentInChildren<RangesBasedLevelGaugeBase>();
            Assert.IsType<UserExpGauge>(gauge);
            // Level ranges pair neighbouring bounds, so four bounds give three ranges.
            Assert.Equal("0-100 100-250 250-450", string.Join(" ", gauge.LevelRanges));
            Assert.Equal(3, gauge.Level.Value);
            Assert.Equal("hasMoney \"1億2000万G\", beforeAp \"20\", afterAp \"25\"", ResultPopupsJob.Texts(popup, "hasMoney", "beforeAp", "afterAp"));

            // The money is counted by 1.4 s, the gauge by 2 s.
            Host.Run(1.3f);
            Assert.Equal("gotMoney \"400万G\", hasMoney \"1億2400万G\"", ResultPopupsJob.Texts(popup, "gotMoney", "hasMoney"));
            // The money labels already show their final sums, yet submit stays off while the gauge
            // is still moving.
            Assert.False(popup.SubmitButton.interactable);
            Host.Run(0.6f);
            Assert.True(popup.SubmitButton.interactable);
            Assert.Equal(5, gauge.Level.Value);
            // The level-up sound is traced twice while the level climbs from 3 to 5.
            Assert.Equal(2, sounds.Count(s => s == "sound se31"));

            // An unchanged gauge is not waited on: submit comes with the money, at 1.7 s.
            Stage.Reset();
            popup = ResultPopupsJob.ExpAndPrize();
            // Exp is 120 both before and after, so the gauge has nothing to animate.
            popup.Show(32500, 2500, new[] { 0, 500 }, 1, 120, 120, true);
            Host.Run(1.65f);
            // Submit is still off at 1.65 s and is on after another 0.1 s.
            Assert.False(popup.SubmitButton.interactable);
            Assert.IsType<RankPtMarkerGauge>(popup.GetComponentInChildren<RangesBasedLevelGaugeBase>());
            Host.Run(0.1f);
            Assert.True(popup.SubmitButton.interactable);
        }
    }
}
