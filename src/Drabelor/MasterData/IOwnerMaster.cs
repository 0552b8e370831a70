using System;
using UniRx;
using Turf;
using Drabelor.UserData;

namespace Drabelor.MasterData
{
    /// <summary>
    /// オーナーマスターデータを提供するインターフェイスです
    /// </summary>
    public interface IOwnerMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDのオーナーのマスターパラメータを取得する
        /// </summary>
        /// <param name="ownerId"></param>
        /// <returns></returns>
        OwnerParam GetOwner(int ownerId);
    }
}
