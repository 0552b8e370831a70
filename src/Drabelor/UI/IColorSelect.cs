using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;


namespace Drabelor.UI
{
    /// <summary>
    /// カラーを選択するかのview 
    /// </summary>
    public interface IColorSelect
    {
        /// <summary>
        /// 全部のカラー
        /// </summary>
        IList<Color> AllColor { get; }

        /// <summary>
        /// 選択されたカラー
        /// </summary>
        IReadOnlyReactiveProperty<Color> OnSelectColor { get; }

        /// <summary>
        /// 選択されたカラーのカラーId 
        /// </summary>
        IReactiveProperty<int> OnSelectColorId { get; }        
    }
}
