/*
 * Declares the login bonus list, a dummy-data getter, a setter from server data and the bonus
 * kinds, with warning CS0108 disabled.
 */
#pragma warning disable 0108
using System.Collections.Generic;

namespace Drabelor
{
    public interface ILoginBonus
    {
        List<LoginBonusData> LoginBonusList { get; }

        LoginBonusData GetLoginBonusDummyData();
        void SetLoginBonus(VELBEVEX.Network.UserHome.ResponseBody.BasicData.LoginBonusData[] loginBonusDatas);
    }


    /// <summary> ログインボーナスの種類一覧 </summary> 
    public enum LoginBonusType
    {
        /// <summary>
        /// The kinds are numbered 1 to 4, so 0 matches no kind.
        /// </summary>
        NomalLoginBonus = 1,   // 通常ログインボーナス
        BeginnerLoginBonus,    // 新規ログインボーナス
        EventLoginBonus,    // イベントログインボーナス
        AnniversaryLoginBonus,    // 周年記念ログインボーナス
    }
}
