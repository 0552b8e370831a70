using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    ///    <summary>
    ///    表示非表示を制御するインターフェイス
    ///    </summary>
    public interface IHideable
    {
        /// <summary>
        /// Declares a single switch that hides or shows the object.
        /// </summary>
        void Hide(bool hiding);
    }
}
