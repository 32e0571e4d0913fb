using System;

namespace Player
{
    /// <summary>
    /// dotnet run --project player -- [SCENE]: loads build index 0 or the scene named, then runs the
    /// commands read from standard input, one a line, until quit or the end of input, and ends the run.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Runner runner = new Runner(Console.Out);
            runner.Start(args.Length > 0 ? string.Join(" ", args) : null);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!runner.Execute(line)) break;
            }
            runner.Stop();
            return 0;
        }
    }
}
