using System;
using UniRx;
using Turf;
using Drabelor.UserData;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 競走馬マスターデータを提供するインターフェイスです
    /// </summary>
    public interface IHorseMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDの競走馬のマスターパラメータを取得する
        /// </summary>
        /// <param name="horseMasterId"></param>
        /// <returns></returns>
        RaceHorseParam GetHorseParam(int horseMasterId);
    }
}
