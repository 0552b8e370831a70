/*
 * Top menu controller: LoadTopMenu pairs with the IsLoaded flag, SetSortingOrder takes an int
 * order, and calendar state is set through EnableInteraction and SetExecute. OnForwardWeeks
 * handlers are plain Action delegates with no arguments.
 */
using System;
using UnityEngine;

namespace Drabelor.UI
{
    public interface ITopMenuController
    {
        bool IsLoaded { get; }

        void LoadTopMenu();

        void SetSortingOrder(int value);

        /// <summary>
        /// TopPageに出ているボタンの表示更新
        /// </summary>
        void DisplayUpdate();

        /// <summary>
        /// カレンダーボタンの有効/無効設定
        /// </summary>
        void EnableInteraction(bool value);

        /// <summary>
        /// カレンダーの実行処理中かを設定する.
        /// </summary>
        void SetExecute(bool value);

        /// <summary>
        /// TopPageでの「次の週へボタン」を押した時の処理
        /// </summary>
        event Action OnForwardWeeks;
    }
}
