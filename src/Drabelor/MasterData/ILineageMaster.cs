using System;
using UniRx;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 血統系統マスターデータを提供するインターフェイスです
    /// </summary>
    public interface ILineageMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDの血統系統のマスターパラメータを取得する
        /// </summary>
        /// <param name="lineageId"></param>
        /// <returns></returns>
        string GetLineage(int lineageId);
    }
}
