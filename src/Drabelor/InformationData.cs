/*
 * Declares the notice service and its two enums. SetInformation takes the raw server array, and
 * UserInformation yields a CommandBase.
 */
#pragma warning disable 1591
using Drabelor.Views;
using VELBEVEX.Network;
using RSG;
using System;
using System.Collections.Generic;

namespace Drabelor
{
    public interface IInformation
    {
        List<InformationData> InformationList { get; set; }

        void SetInformation(UserInformation.ResponseBody.BasicData.InformationData[] datas);

        UniRx.IObservable<CommandBase> UserInformation();

        void CreateDummyData();
    }

    /// <summary> お知らせ状態 </summary>
    public enum InformationViewState
    {
        /// <summary>
        /// Both enums start at 1, so Off is 2 and Important is 6, and 0 matches no member.
        /// </summary>
        On = 1, // 表示
        Off,    // 非表示
    }

    /// <summary> お知らせ区分 </summary>
    public enum InformationType
    {
        Information = 1,    // お知らせ
        Bug,                // 不具合
        Event,              // イベント
        Campaign,           //キャンペーンバナー
        Maintenance,        //メンテ
        Important,          //重要

    }
}
