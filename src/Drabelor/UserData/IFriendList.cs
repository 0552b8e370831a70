using System.Collections.Generic;
using VELBEVEX.Network;
using UniRx;

namespace Drabelor.UserData
{
    /// <summary>
    /// None of these commands take arguments, so the friend or request they act on is not passed in
    /// these calls.
    /// </summary>
    public interface IFriendList
    {
        /// <summary>
        /// Holds the concrete Friend type, not IFriend.
        /// </summary>
        List<Friend> Friends { get; set; }

        /// <summary>
        /// 友達検索の結果をセット
        /// </summary>
        IObservable<CommandBase> Search();

        /// <summary>
        /// 友達登録解除
        /// </summary>
        IObservable<CommandBase> FriendRelease();

        /// <summary>
        /// 友達にメッセージを送る
        /// </summary>
        IObservable<CommandBase> SendMessage();

        /// <summary>
        /// 送ってきたリクエスト拒否
        /// </summary>
        IObservable<CommandBase> RequestRejection();

        /// <summary>
        /// 送られてきた友達申請に同意
        /// </summary>
        IObservable<CommandBase> RequestApproval();

        /// <summary>
        /// 友達申請をキャンセル
        /// </summary>
        IObservable<CommandBase> RequestCancel();

        /// <summary>
        /// 友達申請を送信
        /// </summary>
        IObservable<CommandBase> FriendRequest();
    }
}
