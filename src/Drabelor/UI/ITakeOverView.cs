/*
 * Transfer-setup view: write-only flags switch its panels on or off, Initialize receives the
 * transfer ID, and the password and confirmation strings are read back, with CheckPassword giving
 * a bool verdict.
 */
using UnityEngine.UI;
using UniRx;
using TMPro;

namespace Drabelor.UI
{
    public interface ITakeOverView
    {
        bool Top { set; }

        bool Precaution { set; }

        bool OutSide { set; }

        bool OutSideBack { set; }

        bool TakeOverSetParent { set; }

        bool TakeOverSet { set; }

        bool TakeOverSetResult { set; }

        string PasswordInput { get; }

        string PasswordCheckInput { get; }


        void Initialize(string id);

        /// <summary>
        /// PW設定ボタンが押された時の処理
        /// </summary>
        void SetPassword();

        /// <summary>
        /// 引き継ぎPasswordの確認
        /// </summary>
        bool CheckPassword();
    }
}
