using System;
using System.Linq;
using System.Reflection;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- (job) [input.json]. A job is a class here with a Name
    /// constant, an About constant and Run(string[] args).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var jobs = typeof(Program).Assembly.GetTypes()
                .Where(t => t.GetField("Name") != null && t.GetMethod("Run", new[] { typeof(string[]) }) != null)
                .OrderBy(t => (string)t.GetField("Name").GetValue(null))
                .ToArray();
            var job = args.Length == 0 ? null : jobs.FirstOrDefault(t => (string)t.GetField("Name").GetValue(null) == args[0]);
            if (job == null)
            {
                Console.WriteLine("usage: dotnet run --project example -- <job> [input.json]");
                foreach (var t in jobs)
                {
                    Console.WriteLine("  " + t.GetField("Name").GetValue(null) + ": " + t.GetField("About").GetValue(null));
                }
                return 2;
            }
            job.GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            return 0;
        }
    }
}
