/*
 * Tutorial phases with explicit values from None at 0 to Race at 13, so the stored numbers stay
 * fixed if members are reordered.
 */
using Drabelor.UserData;

namespace Drabelor
{
    public enum TutorialPhase
    {
        None = 0,
        YearsAgo = 1,
        Registration = 2,
        Broodmare = 3,
        Gacha = 4,
        Mating = 5,
        Broker = 6,
        Birth = 7,
        Gacha2 = 8,
        Mating2 = 9,
        Stabling = 10,
        Traingin1 = 11,
        Training2 = 12,
        Race = 13,
    }
}
