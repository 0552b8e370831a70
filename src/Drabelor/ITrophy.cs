/*
 * Holds trophy records and the offline and online prize and win totals as settable ints, plus a
 * UniRx request that yields a CommandBase.
 */
using System;
using System.Collections.Generic;

namespace Drabelor
{
    /// <summary>
    /// 牧場画面で保持するデータベース
    /// </summary>
    public interface ITrophy
    {
        List<TrophyData> TrophyList { get; set; }
        int OfflinePrize { get; set; }
        int OfflineWinTotal { get; set; }
        int OfflineWinG1 { get; set; }
        int OnlinePrize { get; set; }
        int OnlineWinTotal { get; set; }
        int OnlineWinG1 { get; set; }

        UniRx.IObservable<VELBEVEX.Network.CommandBase> UserTrophy();
    }

}
