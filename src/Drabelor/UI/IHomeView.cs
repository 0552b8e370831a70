using System;
using System.Collections.Generic;
using UniRx;
using Drabelor.MasterData;
using Drabelor.Home;
using HomeAlba = Drabelor.Home.Home;
using Messages = Drabelor.MasterData.Messages;


namespace Drabelor.UI
{
    /// <summary>
    /// Home screen view. SetStallLevel, SetMareStallLevel and SeasonChange take an asset path and
    /// return an observable. Callers should wait for it before relying on the loaded stable or
    /// season assets. Most members are write-only setters, so the presenter keeps its own copy of
    /// any value it needs again. Call DisableScroll when a cache-out occurs.
    /// </summary>
    public interface IHomeView
    {

        /// <summary>
        /// IDの設定
        /// </summary>
        /// <param name="id">the ID</param>
        void SetUserId(string id);

        /// <summary>
        /// ユーザーネームの設定
        /// </summary>
        /// <param name="name">UserName</param>
        void SetUserName(string name);

        /// <summary>
        /// リンク
        /// </summary>
        /// <param name="rootObjs">お馬さん</param>
        void SetLinked(UnityEngine.GameObject[] rootObjs);

        /// <summary>
        /// 厩舎の作成
        /// </summary>
        /// <param name="assetPath">厩舎のレベル</param>
        IObservable<Unit> SetStallLevel(string assetPath);

        /// <summary>
        /// 繁殖牝馬の作成
        /// </summary>
        /// <param name="assetPath">繁殖牝馬の厩舎のレベル</param>
        IObservable<Unit> SetMareStallLevel(string assetPath);

        /// <summary>
        /// ビュー作成
        /// </summary>
        /// <param name="mareHorseCount">保有している繁殖牝馬の数</param>
        /// <param name="smallHorseCount">保有競走馬数</param>
        /// <param name="bannerParams">告知バナーのパス</param>
        /// <param name="storyBadge">ストーリーバッジ</param>
        void Initialize(int mareHorseCount, int smallHorseCount, List<BannerParam> bannerParams, bool storyBadge);

        /// <summary>
        /// 期の交代
        /// </summary>
        /// <param name="path">新しい期のファイルパス</param>
        IObservable<Unit> SeasonChange(string path);

        /// <summary>
        /// 売却Activeの制御
        /// </summary>
        /// <param name="active">売却の有効状態</param>
        void SetActiveBroodmareSale(bool active);

        /// <summary>
        /// オフィスキャラクターの表示状態設定
        /// </summary>
        bool HomeOfficeChara { set; }
        
        /// <summary>
        /// イベントボタンの表示/非表示
        /// </summary>
        bool EventButtonVisible { set; }
        
        /// <summary>
        /// イベントボタンのクリックイベント
        /// </summary>
        IObservable<Unit> OnEventClick { get; }

        /// <summary>
        /// スクロールを無効に
        /// キャッシュアウト発生時に使用する
        /// </summary>
        void DisableScroll();
    }
}
