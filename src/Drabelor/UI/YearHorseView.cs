/*
 * Displays a horse name and year count; Play turns on the effect object once, one second later,
 * with the timer disposed if this view is destroyed first, and End hides the next button.
 */
using UnityEngine;
using System;
using TMPro;
using UniRx;

namespace Drabelor.UI
{
    public class YearHorseView : MonoBehaviour
    {
        [SerializeField]
        TextMeshProUGUI horseNameText = null;
        [SerializeField]
        TextMeshProUGUI yearText = null;
        [SerializeField]
        GameObject effectObj = null;
        [SerializeField]
        GameObject nextButton = null;

        public void SetData(string name, int year)
        {
            horseNameText.text = name;
            yearText.text = year.ToString();
        }

        public void Play()
        {
            Observable.Interval(TimeSpan.FromMilliseconds(1000)).First().Subscribe(_ =>
            {
                effectObj.SetActive(true);
            }).AddTo(this);
        }

        public void End()
        {
            nextButton.SetActive(false);
        }
    }
}
