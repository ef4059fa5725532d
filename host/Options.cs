// The start (the engine's part): the host's settings, from the command line.
using System;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Settings for one host run; each field keeps its initializer default unless an option on the
    /// command line sets it.
    /// </summary>
    public sealed class Options
    {
        public string Server;                       // --server <url>: the server stand-in's URL
        /// <summary>
        /// The default is a fixed folder under the system temp path, so runs without --data share
        /// the same folder.
        /// </summary>
        public string Data = Path.Combine(Path.GetTempPath(), "game-host-data");   // --data <folder>
        public RuntimePlatform Platform = RuntimePlatform.Android;                 // --platform android|ios|<RuntimePlatform>
        public string Script;                       // --script <file>: commands from a file instead of stdin
        public bool Debug;                          // --debug: Debug.isDebugBuild
        public string Env = "Release";              // --env <BuildEnvironment>: Startup's serverCd

        public static Options Parse(string[] args)
        {
            var o = new Options();
            // Arguments are read left to right, so when an option is repeated its last value wins.
            for (int i = 0; i < args.Length; i++)
            {
                // Next moves i forward, so the loop skips the value it takes; an option given last
                // with no value throws ArgumentException, which Main turns into exit code 2.
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(args[i] + " needs a value");
                switch (args[i])
                {
                    case "--server": o.Server = Next(); break;
                    case "--data": o.Data = Next(); break;
                    case "--platform": o.Platform = ParsePlatform(Next()); break;
                    case "--script": o.Script = Next(); break;
                    case "--env": o.Env = Next(); break;
                    case "--debug": o.Debug = true; break;
                    // Any other token throws, including a bare value, so there are no positional
                    // arguments.
                    default: throw new ArgumentException("unknown option " + args[i] + " (options: --server <url> --data <folder> --platform <name> --script <file> --env <environment> --debug)");
                }
            }
            return o;
        }

        /// <summary>
        /// The name is matched without regard to case: "android", "ios" and "iphone" are shortcuts,
        /// and anything else must name a RuntimePlatform member, e.g. "windowsplayer" gives
        /// WindowsPlayer; an unknown name makes Enum.Parse throw ArgumentException.
        /// </summary>
        static RuntimePlatform ParsePlatform(string name) => name.ToLowerInvariant() switch
        {
            "android" => RuntimePlatform.Android,
            "ios" or "iphone" => RuntimePlatform.IPhonePlayer,
            _ => Enum.Parse<RuntimePlatform>(name, true),
        };
    }
}
