using System.Collections.Generic;
using Drabelor.UserData;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    ///    仔一覧のViewのインターフェイス
    /// </summary>
    public interface IHorseProgenyView
    {
        /// <summary>
        /// 初期化
        /// </summary>
        void Initialize();


        /// <summary>
        /// 仔一覧リストの作成
        /// </summary>
        /// <param name="progenys">仔の情報</param>
        /// <param name="keys">競走馬ID</param>
        void CreateList(Dictionary<int, Progeny> progenys, List<int> keys);
    }
}
