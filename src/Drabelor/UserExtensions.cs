using Drabelor.UserData;
using Turf;

namespace Drabelor
{
    public static class UserExtensions
    {
        /// <summary>
        /// True when the user has at least the given AP.
        /// </summary>
        public static bool CanUseAP(this IUser user, int actionPoint)
        {
            return user.ActionPoint >= actionPoint;
        }

        public static OwnerParam GetOwnerParam(this IUser user)
        {
            return user.OwnerParam;
        }

        /// <summary>
        /// Puts the user's tack on the horse and gives the horse back.
        /// </summary>
        public static RaceHorseParam ApplyHorseLooks(this IUser user, RaceHorseParam horse)
        {
            horse.Blinker = user.Blinker;
            horse.Cheek = user.Cheek;
            horse.Hood = user.Hood;
            horse.Earmuff = user.Earmuff;
            horse.Pacifier = user.Pacifier;
            horse.ShadowRoll = user.ShadowRoll;
            horse.BandageF = user.BandageF;
            horse.BandageR = user.BandageR;
            return horse;
        }

        /// <summary>
        /// The club as an owner: its name and silks.
        /// </summary>
        public static OwnerParam GetOwnerParam(this IClub club)
        {
            return new OwnerParam
            {
                Id = club.Id,
                Name = club.ClubName,
                WearPattern = club.WearPattern,
                SleevePattern = club.SleevePattern,
                WearBaseColor = club.WearBaseColor,
                WearPatternColor = club.WearPatternColor,
                SleeveBaseColor = club.SleeveBaseColor,
                SleevePatternColor = club.SleevePatternColor,
            };
        }

        /// <summary>
        /// Puts the club's tack on the horse and gives the horse back.
        /// </summary>
        public static RaceHorseParam ApplyHorseLooks(this IClub club, RaceHorseParam horse)
        {
            horse.Blinker = club.Blinker;
            horse.Cheek = club.Cheek;
            horse.Hood = club.Hood;
            horse.Earmuff = club.Earmuff;
            horse.Pacifier = club.Pacifier;
            horse.ShadowRoll = club.ShadowRoll;
            horse.BandageF = club.BandageF;
            horse.BandageR = club.BandageR;
            return horse;
        }
    }
}
