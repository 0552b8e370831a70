/*
 * Naming view contract: two-way reactive properties hold the typed name, the base name and where
 * that base name is placed, and observables signal save-base-name, random-name and submit
 * requests. Both Set methods return the view itself, so calls can be chained.
 */
using System;
using Drabelor.UserData;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    public interface ISmallHorseNamingView
    {
        IReactiveProperty<string> InputName { get; }

        IReactiveProperty<string> InputBaseName { get; }

        IReactiveProperty<BaseNameUsage> BaseNameHolderPlace { get; }

        IObservable<Unit> SaveBaseName { get; }

        IObservable<Unit> RandomName { get; }

        IObservable<Unit> Submit { get; }

        /// <summary>
        /// 基礎名の表示/非表示設定
        /// </summary>
        /// <param name="isActive"></param>
        ISmallHorseNamingView SetActiveBaseNameFiled(bool isActive);

        /// <summary>
        /// サブミットボタンの表示/非表示設定
        /// </summary>
        /// <param name="isActive"></param>
        ISmallHorseNamingView SetActiveSubmitButton(bool isActive);
    }
}
