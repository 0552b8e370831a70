/*
 * Identity and profile fields shared by IUser and IFriend: user and transfer IDs, name, comment,
 * game progress, levels, club membership, silks pattern and colours, and the invitation flag.
 */
namespace Drabelor.UserData
{
    public interface IUserBase
    {
        string UserId { get; set; }

        string Name { get; set; }

        string Comment { get; set; }

        /// <summary>
        /// Progress is written with its full Turf namespace because this file has no using
        /// directives.
        /// </summary>
        Turf.Progress Progress { get; set; }

        int Level { get; set; }

        int Rank { get; set; }

        int FarmLevel { get; set; }

        int StallLevel { get; set; }

        int MareStallLevel { get; set; }

        int ClubPost { get; set; }

        int ClubId { get; set; }

        int WearPattern { get; set; }

        int SleevePattern { get; set; }

        int WearBaseColor { get; set; }

        int WearPatternColor { get; set; }

        int SleeveBaseColor { get; set; }

        int SleevePatternColor { get; set; }

        bool WaitsForInvitation { get; set; }

        string TransferId { get; set; }
    }
}
