/*
 * Declares a nicks mating master that holds a list of nicks data filled from an array of network
 * master records.
 */
using System.Collections.Generic;
using static VELBEVEX.Network.UserAssets.ResponseBody.BasicData;

namespace Drabelor.MasterData
{
    /// <summary>
    /// ＮＩＣＫＳ交配マスター用
    /// </summary>
    public interface INicksMaster
    {
        /// <summary>
        /// Settable, so a caller can replace the whole list.
        /// </summary>
        List<NicksData> Datas { get; set; }

        /// <summary>
        /// マスタデータを初期化
        /// </summary>
        /// <param name="dataList"></param>
        void Initialize(NicksMasterData[] dataList);
    }
}
