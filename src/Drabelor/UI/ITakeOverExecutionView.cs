/*
 * Exposes the entered transfer ID and password for account takeover.
 */
using UnityEngine.UI;
using UniRx;
using TMPro;

namespace Drabelor.UI
{
    public interface ITakeOverExecutionView
    {
        string TransferIdInput { get; }

        string PasswordInput { get; }

        void Initialize();
    }
}
