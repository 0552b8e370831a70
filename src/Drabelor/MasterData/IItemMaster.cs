using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using static VELBEVEX.Network.Item;

namespace Drabelor.MasterData
{
    /// <summary>
    /// アイテムマスターデータを提供するインターフェイスです
    /// </summary>
    public interface IItemMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDのアイテムを取得する
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Item GetItem(int itemId);

        /// <summary>
        /// 全アイテムを返す
        /// </summary>
        IDictionary<int, Item> Dict { get; }
    }
}
