using UnityEngine;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// 中央の選択時のレースの詳細情報のインターフェイスです
    /// </summary>
    public interface IOnlineRaceEntryView
    {
        /// <summary>
        /// キャラクターからのコメント
        /// </summary>
        string CharaComment { set; }

        /// <summary>
        /// ボタンのテキスト 
        /// </summary>
        string ButtonText { set; }

        /// <summary>
        /// タイトル 
        /// </summary>
        string Title { set; }

        /// <summary>
        /// RaceViewのビューの取得
        /// </summary>
        IOnlineRaceItemView RaceView { get; }

        /// <summary>
        /// レースのカウントダウンを動かす
        /// </summary>
        bool EnableCowntDown { set; }
    }
}
