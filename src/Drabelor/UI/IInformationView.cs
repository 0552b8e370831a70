using System.Collections.Generic;
using UnityEngine.UI;


namespace Drabelor.UI
{
    /// <summary>
    /// インフォメーションのview
    /// </summary>
    public interface IInformationView
    {
        /// <summary>
        /// ビューの初期化  
        /// </summary>
        void Initialize();

        /// <summary>
        /// インフォメーションリストの作成
        /// </summary>
        /// <param name="informationList">インフォメーションデータ</param>
        void CreateList(List<InformationData> informationList);

        /// <summary>
        /// 各Viewのトグル 
        /// </summary>
        Toggle[] Toggles { get; }
    }
}
