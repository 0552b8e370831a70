/*
 * Plain data holder for another user. Every member is a settable auto-property with no logic,
 * grouped by the interface it implements.
 */
namespace Drabelor.UserData
{
    /// <summary>
    /// Another user as friend lists and race member lists show them.
    /// </summary>
    public class Friend : IFriend
    {
        // IFriend
        public int ClubId { get; set; }
        /// <summary>
        /// Nothing is checked or derived here, so null strings and any int values are kept exactly
        /// as given.
        /// </summary>
        public string ClubName { get; set; }
        public bool IsFriend { get; set; }
        public int Win { get; set; }
        public bool New { get; set; }
        public bool IsClubSilks { get; set; }
        public bool IsClubHorseLooks { get; set; }
        // IUserBase
        public string UserId { get; set; }
        /// <summary>
        /// UserListItemView reads Name and Level straight from here. This class does no formatting.
        /// </summary>
        public string Name { get; set; }
        public string Comment { get; set; }
        public Turf.Progress Progress { get; set; }
        public int Level { get; set; }
        public int Rank { get; set; }
        public int FarmLevel { get; set; }
        public int StallLevel { get; set; }
        public int MareStallLevel { get; set; }
        public int ClubPost { get; set; }
        public int WearPattern { get; set; }
        public int SleevePattern { get; set; }
        public int WearBaseColor { get; set; }
        public int WearPatternColor { get; set; }
        public int SleeveBaseColor { get; set; }
        public int SleevePatternColor { get; set; }
        public bool WaitsForInvitation { get; set; }
        public string TransferId { get; set; }
    }
}
