/*
 * Pages horizontally between the children of content. Each child sits screenWidth away from its
 * neighbour, positioned relative to currentScreen. SwitchScreen slides every screen together
 * across the range and keeps the in-between pages visible. SwitchScreenWithSkippingMiddle animates
 * only the current and target pages, then realigns all of them. Start must collect the screens and
 * measure the width before either switch is used. Left and right indicators show whether more
 * pages lie in each direction.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Drabelor.UI;
using UnityEngine;
using UniRx.Async.Triggers;
using UniRx;

namespace Drabelor.UI
{
    [RequireComponent(typeof(RectTransform), typeof(CanvasGroup))]
    public class ScreenSwitcher : PresenterBase
    {
        List<Transform> screens;
        [SerializeField]
        Transform content;
        [SerializeField]
        int currentScreen;
        public int CurrentScreen
        {
            get { return currentScreen; }
        }
        public List<Transform> Screens
        {
            get { return screens; }
        }
        float screenWidth;
        RectTransform rectTransform;

        [SerializeField]
        GameObject leftIndicator;
        [SerializeField]
        GameObject rightIndicator;

        /// <summary>
        /// Each screen gets a relative move joined into one sequence, so all of them slide in
        /// parallel by the same amount.
        /// </summary>
        Sequence MoveX(float diff, float duration)
        {
            var seq = DOTween.Sequence();
            foreach (var screen in screens)
            {
                seq.Join(screen.DOLocalMoveX(diff, duration).SetRelative().SetEase(Ease.InOutSine));
            }
            return seq;
        }

        void ActivateCurrentScreen()
        {
            screens[currentScreen].gameObject.SetActive(true);
            foreach (var s in screens.Take(currentScreen).Concat(screens.Skip(currentScreen + 1)))
            {
                s.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// There is no bounds check here, unlike SwitchScreen. From 1 to 3, pos is +1, so the
        /// target starts one width to the right and the current page exits to the left. Unity's
        /// Mathf.Sign returns 1 for zero.
        /// </summary>
        public Sequence SwitchScreenWithSkippingMiddle(int targetScreen, float duration)
        {
            var seq = DOTween.Sequence();
            var pos = Mathf.Sign(targetScreen - currentScreen);
            screens[targetScreen].localPosition = Vector3.right * screenWidth * pos;
            screens[targetScreen].gameObject.SetActive(true);
            seq.Join(screens[targetScreen].DOLocalMoveX(0, duration));
            seq.Join(screens[currentScreen].DOLocalMoveX(-screenWidth * pos, duration));
            // Once the sequence finishes, AlignScreens resets every page's offset from the new
            // current page and hides the rest.
            seq.AppendCallback(()=> {currentScreen = targetScreen; AlignScreens(); ActivateIndicator();});
            return seq;
        }

        public Sequence SwitchScreen(int targetScreen, float duration)
        {
            // An index equal to the current one or out of range returns an empty sequence and
            // changes nothing.
            if (targetScreen == currentScreen || targetScreen < 0 || screens.Count <= targetScreen)return DOTween.Sequence();
            
            // Input stays off until the slide's OnComplete callback re-enables it.
            DisableInteraction();
            // From 0 to 2, this activates screens 0, 1 and 2 so the middle page is visible while
            // sliding. MoveX then shifts every screen by -2 × screenWidth.
            foreach (var i in Enumerable.Range(Mathf.Min(currentScreen, targetScreen), Mathf.Abs(currentScreen - targetScreen) + 1))
            {
                screens[i].gameObject.SetActive(true);
            }
            return MoveX(screenWidth * (currentScreen - targetScreen), duration).OnComplete(()=> {
                currentScreen = targetScreen;
                ActivateIndicator();
                ActivateCurrentScreen();
                EnableInteraction();
            });
        }

        void ActivateIndicator()
        {
            // Unity's null check on the object lets either indicator be left unassigned.
            if (rightIndicator)
            {
                rightIndicator.SetActive(currentScreen != screens.Count - 1);
            }
            if (leftIndicator)
            {
                leftIndicator.SetActive(currentScreen != 0);
            }
        }

        public void SwitchNext(float duration)
        {
            SwitchScreen(currentScreen + 1, duration);
        }

        public void SwitchPrev(float duration)
        {
            SwitchScreen(currentScreen - 1, duration);
        }

        void AlignScreens()
        {
            foreach (var ind in Enumerable.Range(0, screens.Count))
            {
                // Screen 2 with currentScreen 0 sits at 2 × screenWidth. The pivot is centred so
                // these offsets line up whole pages.
                screens[ind].localPosition = Vector3.right * (ind - currentScreen) * screenWidth;
                screens[ind].GetComponent<RectTransform>().pivot = Vector2.one * 0.5f;
                screens[ind].gameObject.SetActive(currentScreen == ind);
            }
        }

        void Start()
        {
            DOTween.Init();

            // Screen order follows the child order under content.
            screens = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i)).ToList();
            // content must be a RectTransform, otherwise the width lookup below fails.
            rectTransform = content as RectTransform;
            screenWidth = rectTransform.rect.width;
            ActivateCurrentScreen();
            AlignScreens();
            ActivateIndicator();
        }
    }
}
