using Drabelor.UserData;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// メンバーの一行のビューのインターフェイスです
    /// </summary>
    interface IOnlineMemberItemView
    {
        /// <summary>
        /// Horseのview
        /// </summary>
        IHorseParametersView HorseView { get; }

        /// <summary>
        /// friendの情報 
        /// </summary>
        Friend User { set; }

        /// <summary>
        /// Dataのセット
        /// </summary>
        void SetMemberData(OnlineRaceMemberData memberData);

        /// <summary>
        /// Write-only like User: nothing reads the value back from the view.
        /// </summary>
        string Anim
        {
            set;
        }
    }
}
