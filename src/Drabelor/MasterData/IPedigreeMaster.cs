using System;
using UniRx;
using Turf;
using Drabelor.UserData;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 血統マスタのIF
    /// </summary>
    public interface IPedigreeMaster
    {
        /// <summary>
        /// ロードする
        /// </summary>
        /// <returns>ロード処理の戻り値</returns>
        IObservable<Unit> Load();
        /// <summary>
        /// 血統テーブルを取得
        /// </summary>
        /// <param name="pedigreeId">血統ID</param>
        /// <returns>血統テーブル</returns>
        PedigreeTable GetPedigree(int pedigreeId);
    }
}
