using System;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    ///    <summary>
    ///    エフェクトのベースインターフェイス
    ///    </summary>
    public interface IEffectPresenter
    {
        ///    <summary>
        ///    画像
        ///    </summary>
        Sprite Image { set; }

        ///    <summary>
        ///    演出開始
        ///    </summary>
        IObservable<Unit> DoEffect();
    }
}
