/*
 * A list of command-line options that can find one by its command, property name or alias.
 */
using System.Linq;
using System.Collections.Generic;

namespace Cmd
{
    public class CommandLineOptionCollection : List<CommandLineOption>
    {
        public CommandLineOption GetOption(string command)
        {
            // Returns the first match in list order, or null when nothing matches.
            return this.Where(item =>  item.Command == command
                || item.PropertyName == command || item.Alias == command).FirstOrDefault();
        }
    }
}
