/*
 * Lists the currency kinds: None is 0, the six currencies take 1 to 6, and Num is 7.
 */
#pragma warning disable 1591
using RSG;
using TMPro;
using VELBEVEX.Network;
using UnityEngine;
using UnityEngine.UI;
using Drabelor.UserData;
using UniRx;

namespace Drabelor
{
    public enum MoneyType
    {
        None = 0,   // なし
        Diamond,   // スターエンブレム
        Money,   // 一口クラブ
        GachaTicket,   // ガチャチケット
        ClubGachaTicket, //クラブガチャ交換券
        ClubPoint, //クラブガチャポイント
        EventPoint, //イベントガチャポイント
        Num,    // enum項目数
    }
}
