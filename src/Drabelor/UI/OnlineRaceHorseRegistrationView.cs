/*
 * Builds the participant list for an online race: horse rows and empty numbered frame rows are
 * cloned from hidden prefab items under one parent, with a count shown as numerator over
 * denominator. items holds every cloned row; horseViews holds only horse rows, for lookup by
 * online horse id.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Drabelor.UI
{
    public class OnlineRaceHorseRegistrationView : MonoBehaviour, IOnlineRaceHorseRegistrationView
    {
        [SerializeField]
        GameObject horseItem;               //参加馬アイテム
        [SerializeField]
        GameObject frameItem;               //参加馬枠アイテム
        [SerializeField]
        GameObject contentsRoot;            //アイテムの親
        [SerializeField]
        Text numerator;                     //分子
        [SerializeField]
        Text denominator;                   //分母
        
        List<HorseListItemView> horseViews = new List<HorseListItemView>();
        List<GameObject> items = new List<GameObject>();

        private void Start()
        {
            //プレハブのアイテムを非表示
            horseItem.SetActive(false);
            frameItem.SetActive(false);
        }

        public void AddHorse(OnlineHorse horse, int number)
        {
            GameObject obj = Instantiate(horseItem);
            obj.SetActive(true);
            obj.transform.SetParent(contentsRoot.transform);
            // Resets scale after reparenting, since SetParent keeps the world transform and would
            // otherwise adjust the local scale to match the new parent.
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            //参加馬情報のアイテム
            HorseListItemView itemView = obj.GetComponent<HorseListItemView>();
            horseViews.Add(itemView);
            items.Add(obj);

            //オンライン馬ID
            itemView.Id = horse.OnlineHorseId;
            Debug.Log("OnlineHorseId: " + itemView.Id);

            //オンライン専用馬パラメータVIEW
            var param = obj.GetComponent<OnlineHorseParametersView>();
            param.Initialize(horse);
            param.Number = number;

            //プレハブアイテムは非表示にしとく
            horseItem.SetActive(false);
        }

        public void DeleteHorse(OnlineHorse horse)
        {
            // Removes the first row whose id matches and stops; the break is required because
            // changing horseViews inside foreach would throw on the next step. Unknown horses
            // change nothing.
            foreach(var itemView in horseViews)
            {
                if(itemView.Id == horse.OnlineHorseId)
                {
                    // Detached first because Destroy takes effect only after the current frame, so
                    // the row leaves the layout at once.
                    itemView.gameObject.transform.SetParent(null);
                    Destroy(itemView.gameObject);
                    horseViews.Remove(itemView);
                    items.Remove(itemView.gameObject);
                    break;
                }
            }
        }

        public void ClearHorse()
        {
            //最後尾から削除
            for (int i = items.Count - 1; 0 <= i; --i)
            {
                // Walks from the end so each removal leaves earlier indexes valid; frame rows are
                // in items too, so they are removed as well.
                var obj = items[i];
                items.Remove(obj);

                obj.transform.SetParent(null);
                Destroy(obj);
            }
            horseViews.Clear();
        }

        public void AddFrame(int from, int to)
        {
            // Bounds are inclusive: from 5 to 8 adds four frames numbered 5 to 8, and from greater
            // than to adds none.
            for(int i = from; i <= to; ++i)
            {
                GameObject obj = Instantiate(frameItem);
                obj.SetActive(true);
                items.Add(obj);
                obj.transform.SetParent(contentsRoot.transform);
                obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                var itemView = obj.GetComponent<OnlineHorseFrameItem>();
                itemView.Number = i;
            }
            //プレハブアイテムは非表示にしとく
            frameItem.SetActive(false);
        }

        public void SetHorseNum(int numerator, int denominator)
        {
            this.numerator.text = numerator.ToString();
            this.denominator.text = denominator.ToString();
        }
    }
}
