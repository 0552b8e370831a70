using System;
using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// 馬の装着用インターフェイス
    /// </summary>
    public interface IHorseLooksSelectView
    {

        /// <summary>
        /// クラブ馬装着のトグル変更
        /// </summary>
        /// <param name="active">アクティブか</param>
        /// <param name="isOn">オンオフ</param>
        void ChangeClubHorseLooks(bool active, bool isOn);

        /// <summary>
        /// 初回か
        /// </summary>
        bool IsInitialEntry { set; }

        /// <summary>
        /// Viewの初期化が終わったかどうか
        /// </summary>
        bool EndInitialize { get; set; }

        /// <summary>
        /// シャドーロールの色
        /// </summary>
        IReactiveProperty<int> ShadowRoll { get; }

        /// <summary>
        /// ブリンカーの色
        /// </summary>
        IReactiveProperty<int> Blinker { get; }

        /// <summary>
        /// フードの色
        /// </summary>
        IReactiveProperty<int> Hood { get; }

        /// <summary>
        /// イヤーマフの色
        /// </summary>
        IReactiveProperty<int> EarMuff { get; }

        /// <summary>
        /// 鼻革の色
        /// </summary>
        IReactiveProperty<int> Pacifier { get; }
        
        /// <summary>
        /// チークストラップの色
        /// </summary>
        IReactiveProperty<int> Cheek { get; }

        /// <summary>
        /// 脚の色
        /// </summary>
        IReactiveProperty<int> Bandage { get; }

        /// <summary>
        /// キャンセルボタンが押された
        /// </summary>
        IObservable<Unit> OnCancel { get; }

        /// <summary>
        /// 決定ボタンが押された
        /// </summary>
        IObservable<Unit> OnSubmit { get; }

        /// <summary>
        /// ランダムボタンが押された
        /// </summary>
        IObservable<Unit> OnRandom { get; }
    }
}
