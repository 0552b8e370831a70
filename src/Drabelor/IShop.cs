#pragma warning disable 1591

using System;

namespace Drabelor
{
    using UniRx;
    using VELBEVEX.Network;

    /// <summary>
    /// IClub redeclares every member here, so signature changes must be mirrored there.
    /// </summary>
    public interface IShop
    {
        /// <summary> ショップに登録されている商品の一覧 </summary>
        ShopParam ShopData { get; set; }

        /// <summary> ショップ一覧 </summary>
        IObservable<CommandBase> ShopInventory();

        /// <summary> ショップでアイテムを購入 </summary>
        IObservable<CommandBase> ShopPurchase(int shopItemId, int num);
    }
}
