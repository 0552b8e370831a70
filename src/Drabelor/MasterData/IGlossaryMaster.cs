using System;
using UniRx;
using static VELBEVEX.Network.Common;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 用語集マスターデータを提供するインターフェイスです
    /// </summary>
    public interface IGlossaryMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 全ての用語集マスターデータを取得する
        /// </summary>
        GlossaryMasterData.GlossaryMasterDictionary GetGlossaryAll();
    }
}
