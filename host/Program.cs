// The start (the engine's part): parses the options, installs the scene table, starts scene "Startup" and runs the
// typed commands from stdin or a script file (see CommandRunner). Exit code 1 when a command failed, 2 on a bad option.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Options options;
            try { options = Options.Parse(args); }
            catch (ArgumentException e) { Console.Error.WriteLine(e.Message); return 2; }
            Scenes.Install(options);
            Scenes.Start();
            var runner = new CommandRunner();
            var input = options.Script != null ? new StreamReader(options.Script) : Console.In;
            for (string line; !runner.Quit && (line = input.ReadLine()) != null;)
            {
                if (options.Script != null && line.Trim().Length > 0 && !line.Trim().StartsWith("#")) Console.WriteLine("> " + line);
                var result = runner.Run(line);
                if (result.Length > 0) Console.WriteLine(result);
            }
            return runner.Failures > 0 ? 1 : 0;
        }
    }
}
