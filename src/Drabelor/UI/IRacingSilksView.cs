using System;
using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// 勝負服選択のビューのインターフェイスです
    /// </summary>
    public interface IRacingSilksView
    {
        /// <summary>
        /// クラブ合服装着のトグル変更
        /// </summary>
        /// <param name="active">アクティブ状態</param>
        /// <param name="isOn">オンオフ</param>
        void ChangeClubSilks(bool active, bool isOn);
        
        /// <summary>
        /// 初回か
        /// </summary>
        bool IsInitialEntry { set; }

        /// <summary>
        /// viewの初期化が終わったかどうか
        /// </summary>
        bool EndInitialize { get; set; }

        /// <summary>
        /// ベース色のスクロールView 
        /// </summary>
        IColorSelect BodyColor { get; }

        /// <summary>
        /// スリーブ色のスクロールView
        /// </summary>
        IColorSelect SleeveColor { get; }

        /// <summary>
        /// 腕  ベースの部分 
        /// </summary>
        IColorSelect SleeveBaseColor { get; }

        /// <summary>
        /// ベースのパターン
        /// </summary>
        IColorSelect BodyBaseColor { get; }
        
        /// <summary>
        ///  メイン部分のパターン
        /// </summary>
        IReactiveProperty<int> BodyPatternSelect { get; }

        /// <summary>
        /// スリーブの部分のパターン
        /// </summary>
        IReactiveProperty<int> SleevePatternSelect { get; }

        /// <summary>
        /// ランダム処理
        /// </summary>
        IObservable<Unit> OnRandomBody { get; }

        /// <summary>
        /// ランダム処理
        /// </summary>
        IObservable<Unit> OnRandomSleeve { get; }

        /// <summary>
        /// 保存処理
        /// </summary>
        IObservable<Unit> OnSubmit { get; }

        /// <summary>
        /// キャンセル処理
        /// </summary>
        IObservable<Unit> OnCancel { get; }
    }
}
