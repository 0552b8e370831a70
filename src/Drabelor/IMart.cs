/*
 * Declares the mart service: four settable properties that hold server response bodies for small
 * horses and broodmares, and UniRx calls to list and trade them.
 */
#pragma warning disable 1591
using VELBEVEX.Network;
using System;

namespace Drabelor
{
    /// <summary>
    /// The default isHolding = true on GetMartListBroodmare is compiled into each call site that
    /// omits it, so changing it needs those callers rebuilt.
    /// </summary>
    public interface IMart
    {
        /// <summary>所持小馬リスト</summary>
        MartListSmallHorse.ResponseBody.BasicData MartListSmallHorseData { get; set; }

        /// <summary>小馬リスト</summary>
        MartGetSmallHorse.ResponseBody.BasicData MartGetSmallHorseData { get; set; }

        /// <summary>所有牝馬リスト</summary>
        MartListBroodmare.ResponseBody.BasicData MartListBroodmareData { get; set; }

        /// <summary>牝馬データ</summary>
        MartGetBroodmare.ResponseBody.BasicData MartGetBroodmareData { get; set; }

        /// <summary>小馬リスト</summary>
        UniRx.IObservable<CommandBase> GetBroker();

        /// <summary>小馬取引</summary>
        UniRx.IObservable<CommandBase> GetBrokerHorse(Horse horse, bool isBuy);

        /// <summary>牝馬リスト</summary>
        UniRx.IObservable<CommandBase> GetMartListBroodmare(bool isUpdate, bool isHolding = true);

        /// <summary>牝馬取引</summary>
        UniRx.IObservable<CommandBase> GetBroodmare(Horse horse);
    }
}
