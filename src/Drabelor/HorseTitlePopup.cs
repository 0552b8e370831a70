/*
 * Declares a popup type that adds nothing of its own, so its behaviour comes entirely from
 * TextDialog.
 */
using Drabelor.UI;
using Turf;
using UnityEngine;
using UnityEngine.UI;
using LinqUtil;
using UniRx;
using PurchasingExtension = Drabelor.Purchasing.PurchasingExtension;
using TimeSpanExtentions;
using UniRx.Async.Triggers;
using Drabelor.Server;
using Turf.Net;

namespace Drabelor
{
    public class HorseTitlePopup : TextDialog
    {
    }
}
