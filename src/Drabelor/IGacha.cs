/*
 * Declares the gacha service: settable cached gacha data, plus UniRx calls to fetch data, draw,
 * read rates and reset a box gacha.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System;
using VELBEVEX.Network;
using UniRx;

namespace Drabelor
{
    public interface IGacha
    {
        List<GachaParam> GachaDatas { get; set; }

        List<Horse> LotteryHorses { get; set; }
        List<int> EpisodeLevels { get; set; }
        GachaTableParam GachaTableData { get; set; }

        bool IsSkip { get; set; }

        IObservable<CommandBase> GetGachaData();

        IObservable<CommandBase> DoGacha(int gachaId, int count);
        /// <summary>
        /// The second draw overload takes the whole GachaParam and a button id instead of a gacha
        /// id and a count.
        /// </summary>
        IObservable<CommandBase> DoGacha(GachaParam param, int selectButtonId);
        IObservable<CommandBase> GetRateInventory(int gachaId);
        IObservable<CommandBase> ResetBoxGacha(int gachaId);
    }
}
