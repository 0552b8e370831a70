/*
 * Debug here offers Log and Assert, which ignore their arguments and do nothing.
 */
namespace HorseRacing
{
    public sealed class Debug
    {
        public static void Log(object message)
        {
        }

        public static void Assert(bool condition)
        {
        }
    }
}
