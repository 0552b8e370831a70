using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// 血統の1項目のビューのインターフェイスです
    /// </summary>
    public interface IBloodView
    {
        /// <summary>
        /// 血統情報
        /// </summary>
        Turf.Pedigree Blood { set; }

        /// <summary>
        /// 馬名の色
        /// </summary>
        Color HorseNameColor { set; }

        /// <summary>
        /// 系統の色
        /// </summary>
        Color LineageColor { set; }
    }
}
