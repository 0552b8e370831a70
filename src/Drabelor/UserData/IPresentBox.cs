/*
 * Present box contract: SetPresentList takes the response's present array, PresentList exposes the
 * held entries, PresentInventory and ReceivePresent return network command observables, and two
 * flags report receive outcomes.
 */
using System.Collections.Generic;
using VELBEVEX.Network;
using UniRx;

namespace Drabelor.UserData
{
    public interface IPresentBox
    {
        List<PresentBoxData> PresentList { get; }

        /// <summary>
        /// 送られて来たプレゼント一覧をセット
        /// </summary>
        void SetPresentList(PresentInventory.ResponseBody.BasicData.PresentData[] presentList);

        IObservable<CommandBase> ReceivePresent(int presentId, int presentType);

        IObservable<CommandBase> PresentInventory();

        bool IsSuccessfullyReceived { get; }

        bool IsSmallhorseReceived { get; }
    }
}
