/*
 * Declares a special mating master with a settable data list, built by Initialize.
 */
using System.Collections.Generic;
using static VELBEVEX.Network.UserAssets.ResponseBody.BasicData;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 特殊配合マスター用
    /// </summary>
    public interface ISpesialMatingMaster
    {
        List<SpesialMatingData> Datas { get; set; }

        /// <summary>
        /// Takes SpecialMatingMasterData records, while the list holds SpesialMatingData.
        /// </summary>
        void Initialize(SpecialMatingMasterData[] dataList);
    }
}
