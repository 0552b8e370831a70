#pragma warning disable 1591

using System;
using RSG;
using UniRx;
using UnityEngine;

namespace Drabelor
{
    /// <summary>
    /// サーバーのユーザーデータに紐づく、チュートリアルのデータ
    /// </summary>
    public interface ITutorial
    {
        /// <summary> 現在の進行状況を取得します </summary>
        IObservable<int> GetProgress();

        /// <summary> 現在の進行状況を更新します </summary>
        IObservable<Unit> UpdateProgress(int progress);
    }
}
