using System.IO;
using System.Reflection;
using Utility.Configuration;

namespace HiveSharp.UI.Model {
    public class Options {
        CommandLineOptionProvider _cmdLine;
        IOptionProvider _options;

        public Options(string[] args) {
            _cmdLine = new CommandLineOptionProvider(args);
            _options = new CombinedOptionProvider(_cmdLine);
  
            // check if the arg is a path to a file
            // in this case we assume it is a module to run
            if (args.Length == 1 && File.Exists(args[0])) {
                Module = args[0];
                return;
            }

            // otherwise run the options
            Module = _cmdLine.GetStringOption("--module", "--m");
        }
        
        public string Module { get; private set; }
    }
}
