/*
 * Declares a readable and writable Unity Color for items that set a color.
 */
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// Color設定用インターフェース
    /// </summary>
    interface IColorItem
    {
        Color Color { get; set; }
    }
}
