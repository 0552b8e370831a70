/*
 * Friend record built on IUserBase, adding club, friendship, win and new-flag fields.
 */
namespace Drabelor.UserData
{
    public interface IFriend : IUserBase
    {
        int ClubId { get; set; }

        string ClubName { get; set; }

        bool IsFriend { get; set; }

        int Win { get; set; }

        bool New { get; set; }

        bool IsClubSilks { get; set; }

        bool IsClubHorseLooks { get; set; }
    }
}
