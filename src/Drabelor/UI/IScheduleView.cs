using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// スケジュールのview
    /// </summary>
    public interface IScheduleView
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        void Initialize();

        /// <summary>
        /// トグル   [どれをトグル先にするか
        /// </summary>
        Toggle[] Toggles { get; }

        /// <summary>
        /// スケジュールのリスト作成
        /// </summary>
        /// <param name="schduleMonthList">スケジュールのデータ</param>
        /// <param name="assetPath">アイテムのパス</param>
        IObservable<Unit> CreateList(List<List<ScheduleData>> schduleMonthList, string assetPath);
    }
}
