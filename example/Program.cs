using System;
using System.Collections.Generic;
using System.Linq;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- (job) [input.json]
    /// </summary>
    public static class Program
    {
        private static readonly Dictionary<string, Action<string[]>> Jobs = new Dictionary<string, Action<string[]>>
        {
            { "foreign-race", ForeignRaceJob.Run },
            { "unixtime", UnixTimeJob.Run },
        };

        public static int Main(string[] args)
        {
            Action<string[]> job;
            if (args.Length == 0 || !Jobs.TryGetValue(args[0], out job))
            {
                Console.WriteLine("usage: dotnet run --project example -- <job> [input.json]");
                Console.WriteLine("jobs: " + string.Join(", ", Jobs.Keys.ToArray()));
                return 2;
            }
            job(args.Skip(1).ToArray());
            return 0;
        }
    }
}
