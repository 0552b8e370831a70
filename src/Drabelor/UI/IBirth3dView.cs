using System;
using System.Collections;
using System.Collections.Generic;
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Birth3dViewのインターフェイス
    /// </summary>
    public interface IBirth3dView
    {
        /// <summary>
        /// 競走馬を生成する
        /// </summary>
        /// <param name="observer">onNext:　生成した馬のGameObject</param>
        /// <param name="horse">生成する競走馬のパラメータ</param>
        System.Collections.IEnumerator CreateHorses(IObserver<GameObject> observer, RaceHorseParam horse);
    }
}
