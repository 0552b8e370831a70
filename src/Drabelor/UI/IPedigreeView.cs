using System.Collections;
using System.Collections.Generic;
using Drabelor.UI;
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    ///    <summary>
    ///    IspedigreeViewのインターフェイス
    ///    </summary>
    public interface IPedigreeView
    {
        /// <summary>
        ///    現在構成されている血統全て 仔の項目は除く
        /// </summary>
        IList<IBloodView> All { get; }
    }
}
