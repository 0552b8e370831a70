using System;
using System.Collections;
using System.Collections.Generic;
using Drabelor.UserData;
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Home3dViewのインターフェイス
    /// 厩舎の見た目、自馬の生成・除却を制御する
    /// </summary>
    public interface IHome3dView
    {
        /// <summary>
        /// 複数頭の競走馬を生成する
        /// </summary>
        /// <param name="observer">生成の通知先</param>
        /// <param name="horses">生成する競走馬のパラメータ配列</param>
        System.Collections.IEnumerator CreateHorses(IObserver<Unit> observer, RaceHorseParam[] horses);
    }
}
