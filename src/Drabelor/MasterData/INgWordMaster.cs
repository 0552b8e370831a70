using System;
using UniRx;
using static VELBEVEX.Network.Common;

namespace Drabelor.MasterData
{
    /// <summary>
    /// NGワードマスターデータを提供するインターフェイスです
    /// </summary>
    public interface INgWordMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 全てのNGワードマスターデータを取得する
        /// </summary>
        NgWordMasterData.NgWordMasterDictionary GetNgWordAll();
    }
}
