using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Cmd.TypeConverters;
using Cmd.Internal;


namespace Cmd
{
    /// <summary>
    /// Represents a parser for <see cref="OptionSet"/>.
    /// </summary>
    /// <typeparam name="T">An OptionSet.</typeparam>
    public partial class CommandLineParser<T> where T : OptionSet
    {
        /// <summary>
        /// This is shared by every parse for the same T. Every loop below reads it, so it must be
        /// filled before SetOptionSet runs.
        /// </summary>
        private static PropertyInfo[] _props;

        /// <summary>
        /// The private constructor stops instances from being created. Parsing goes through the
        /// static members only.
        /// </summary>
        private CommandLineParser()
        { }


        /// <summary>
        /// Parses the accessor string and returns the options.
        /// </summary>
        public static T GetOptions()
        { return GetOptions(null); }

        /// <summary>
        /// Parses the given command and returns the options, or null when help was asked for.
        /// </summary>
        /// <param name="command">The command line, starting with the program's name. Null takes
        /// the current process's own command line.</param>
        public static T GetOptions(string command)
        {
            // load the properties and create the options object
            _props = typeof(T).GetProperties();
            T commandLineOptions = (T)Activator.CreateInstance(typeof(T));

            if (!SetOptionSet(command ?? Environment.CommandLine, commandLineOptions))
            {
                // help was asked for, show it and tell the caller to stop
                DisplayHeader(commandLineOptions);
                commandLineOptions.ShowHelp(GetAllOptionAttributes());
                return null;
            }

            // add the options that were not given but have a default value
            var defaults = GetMissingOptionsWithDefaultValue(commandLineOptions);
            if (defaults != null)
                commandLineOptions._innerList.AddRange(defaults);

            // user's own validation
            string[] messages;
            commandLineOptions._isValid = commandLineOptions.Validate(out messages);
            if (messages != null)
                commandLineOptions._errors.AddRange(messages);

            if (!commandLineOptions._isValid)
            {
                DisplayHeader(commandLineOptions);
                commandLineOptions.ShowHelp(GetAllOptionAttributes());
            }

            return commandLineOptions;
        }

        /// <summary>
        /// Each assembly-info line is printed on its own line, followed by one blank line that
        /// separates the header from later output.
        /// </summary>
        private static void DisplayHeader(OptionSet options)
        {
            foreach (string line in options.GetAssemblyInfo())
                System.Console.WriteLine(line);
            System.Console.WriteLine();
        }

        #region Parser worker methods

        /// <summary>
        /// This returns false only when help was asked for. Every other failure returns true, with
        /// the messages kept in the _errors list of the options object.
        /// </summary>
        private static bool SetOptionSet(string command, T commandLineOptions)
        {
            // parse raw arguments
            var rawArguments = RawParser.ParseRawArguments(command);
            // Help is checked before anything else, so other arguments on the same line are not
            // reported as errors.
            var rawCommandValues = RawParser.ParseRawValues(rawArguments);

            // if '?', '/?', '/help', 'help' or '-help' where entered, show help screen and quit
            if (rawCommandValues.Count(item => item.Key == "?" || item.Key == "help") > 0)
                return false;

            // load the properties
            TypeConverterHelpers.RefreshConverters(commandLineOptions);

            // The index moves forward only when nothing is matched. On a match the entry is
            // removed, and the next entry shifts into the same index.
            int rawIndex;
            for (rawIndex = 0; rawIndex < rawCommandValues.Count; )
            {
                // Each matched key is taken out of rawCommandValues. What is left afterwards is
                // handled as grouped single-letter switches.
                CommandLineOption cmdLineOpt =  GetOption(rawCommandValues.ElementAt(rawIndex), commandLineOptions);
                if (cmdLineOpt != null)
                {
                    commandLineOptions._innerList.Add(cmdLineOpt);
                    rawCommandValues.Remove(rawCommandValues.ElementAt(rawIndex));
                }
                else
                    ++rawIndex;
            }

            // handle "stick-to" style options e.g. -abc.
            if (rawCommandValues.Count > 0)
            {
                // Each leftover key is split into single letters. For "-abc" to be accepted, every
                // one of a, b and c must match an option.
                rawIndex = 0; 
                int matchedChars = 0;
                while (rawIndex < rawCommandValues.Count)
                {
                    matchedChars = 0;
                    var cmdValue = rawCommandValues.ElementAt(rawIndex);
                    var cmdChars = cmdValue.Key.ToCharArray();
                    foreach (var cmd in cmdChars)
                    {
                        var item = new KeyValuePair<string, string>(cmd.ToString(), null);
                        var cmdLineOpt = GetOption(item, commandLineOptions);
                        if (cmdLineOpt != null)
                        {
                            commandLineOptions._innerList.Add(cmdLineOpt);
                            matchedChars++;
                        }
                    }
                    // A partial match still adds the letters that did match to _innerList, and it
                    // also records an "Invalid option" error.
                    if (matchedChars == cmdChars.Length)
                        rawCommandValues.Remove(rawCommandValues.ElementAt(rawIndex));
                    else
                    {
                        // not a valid option, store value in errors
                        commandLineOptions._errors.Add(string.Format("Invalid option: {0}", rawCommandValues.ElementAt(rawIndex).Key));
                        ++rawIndex;
                    }
                }
            }

            // get all the Groups of options
            commandLineOptions._groups = GetAllOptionGroups();

            // at this point the innerList has all the parsed options

            // 2) determine the group of options being used
            if (commandLineOptions._errors.Count == 0)
            {
                // This holds every group that has at least one parsed option, plus the default
                // group, whether or not any of its options were given.
                var usedGrps = commandLineOptions._groups
                    .Where(grp => commandLineOptions._innerList.Exists(iCmd => iCmd.Groups.Contains(grp.Name))
                               || grp.Name == "__Default__")
                    .ToList();
                // The line is accepted only when exactly one named group is in use, or when only
                // the default group is present. If two named groups are both used, it is rejected.
                var notOneNamedGrp = usedGrps != null && usedGrps.Count(grp => grp.Name != "__Default__") != 1;
                var onlyDefault = usedGrps != null && usedGrps.Count == 1 && usedGrps.Exists(grp => grp.Name == "__Default__");
                if (usedGrps == null || (notOneNamedGrp && !onlyDefault))
                    commandLineOptions._errors.Add("Invalid parameters!");
                else
                {
                    // if there was only the default group found, don't set an active group
                    if (!onlyDefault)
                    {
                        // looks like something other than the default group was found
                        var notDefaultGrp = usedGrps.FirstOrDefault(grp => grp.Name != "__Default__");
                        // This branch is reached when no named group is in use. Any required
                        // option declared anywhere then makes the arguments invalid.
                        if (notDefaultGrp == null)
                        {
                            // looks like only the default was found, check whether any group has required options
                            var reqGrp = commandLineOptions._groups.Exists(grp => grp.Options.FirstOrDefault(opt => opt.Required) != null);
                            if (reqGrp)
                                commandLineOptions._errors.Add("Invalid parameters!");
                        }
                        else
                        {
                            // otherwise, set the ActiveOptionGroup
                            commandLineOptions._activeGroup = notDefaultGrp.Name;
                        }
                    }
                }
            }

            // 3) if there are missing required options, add an error
            //    this has to occur after determining the group of work being done
            if (commandLineOptions._errors.Count == 0)
            {
                // The required check runs after the active group is set, because the group-level
                // required flag depends on that group.
                foreach (PropertyInfo prop in _props)
                {
                    if (prop.IsDefined(typeof(OptionAttribute), true))
                    {
                        OptionAttribute opt = GetOptionAttribute(prop);
                        if (opt != null)
                        {
                            // if command line option is defined as required.. it must exist
                            if (opt.Required && !commandLineOptions._innerList.Exists(item => item.Command == opt.Command))
                                commandLineOptions._errors.Add(string.Format("Option '-{0}' is required and not defined!", opt.Command));
                            else if (GetOptionGroupAttributes(prop).Exists(grpAtt => grpAtt.Name == commandLineOptions._activeGroup))
                            {
                                // if the active option group holds a required flag, then the option must exists
                                bool required = commandLineOptions._groups.Exists(grp => grp.Name == commandLineOptions._activeGroup && grp._options.Exists(optItem => opt.Command == optItem.Option.Command && optItem.Required));
                                if (required
                                    && !commandLineOptions._innerList.Exists(item => item.Command == opt.Command))
                                    commandLineOptions._errors.Add(string.Format("Option '-{0}' is required and not defined!", opt.Command));
                            }
                        }
                    }
                }
            }

            // Any errors are left in _errors for the caller to read. True here only means help was
            // not requested.
            return true;
        }

        #region Parsing helpers

        /// <summary>
        /// Gets the option with all properties defined (looks up property, creates CommandLineOption, sets value, etc.)
        /// </summary>
        private static CommandLineOption GetOption(KeyValuePair<string, string> rawValue, OptionSet commandLineOptions)
        {
            // go through each property, if it has the OptionAttribute, create an CommandLineOption object

            CommandLineOption opt = null;
            // The loop does not stop at the first match. If more than one property matches the
            // key, the last one wins, and each match writes its own property.
            foreach (PropertyInfo prop in _props)
            {
                if (prop.IsDefined(typeof(OptionAttribute), true))
                {
                    OptionAttribute optAtt = GetOptionAttribute(prop);
                    if (optAtt != null && !string.IsNullOrWhiteSpace(rawValue.Key))
                    {
                        if (optAtt.Command == rawValue.Key || optAtt.Alias == rawValue.Key)
                        {
                            // The key is compared with both Command and Alias, but the option
                            // created always uses Command. That is what the duplicate check
                            // compares.
                            // create a new option
                            opt = new CommandLineOption(optAtt.Command);

                            // get the raw command value
                            object rawDataValue = null;

                            // if there is no value, use the default or set a flag to 'true'
                            if (String.IsNullOrEmpty(rawValue.Value))
                            {
                                // has a value been specified in the Option, use it
                                rawDataValue = optAtt.DefaultValue;

                                // if a default has not been specified and the property being set is a flag (bool), set it automatically to 'true'
                                if (rawDataValue == null && prop.PropertyType == typeof(bool))
                                    rawDataValue = true;
                            }
                            else
                            {
                                // A conversion failure is recorded as an error, and the property
                                // is then set to null. For a value-type property, that SetValue
                                // call can itself throw.
                                try
                                {
                                    // convert value
                                    rawDataValue = (rawValue.Value).FromString(prop.PropertyType);
                                }
                                catch (Exception ex)
                                {
                                    commandLineOptions._errors.Add(string.Format("Cannot parse parameter '-{0}': {1}", optAtt.Command, ex.Message));
                                }
                            }

                            // set value to current command line option
                            prop.SetValue(commandLineOptions, rawDataValue, null);

                            // set the value back to our new object
                            opt.Value = rawDataValue;

                            // set optional properties
                            opt.Alias = optAtt.Alias;
                            opt.Type = prop.PropertyType;

                            if (commandLineOptions._innerList.Contains(opt, new CommandLineOptionEqComparer()))
                            {
                                // The property has already been assigned before this duplicate
                                // check runs. A repeated option still overwrites the value, and
                                // then reports an error.
                                commandLineOptions._errors.Add(string.Format("Option {0} already exists.", opt));
                                return null;
                            }

                            // continue with property specific bits
                            opt.IsDefined = !string.IsNullOrWhiteSpace(rawValue.Key);
                            opt.PropertyName = prop.Name;
                            opt.Name = optAtt.Name;
                            opt.Description = optAtt.Description;
                            opt.Required = optAtt.Required;
                            opt.Groups.AddRange(GetOptionGroupAttributes(prop).Select<OptionGroupAttribute, string>(grpAtt => grpAtt.Name));
                        }
                    }
                }
            }

            // This returns null when the key is blank or matches no option property.
            return opt;
        }

        /// <summary>
        /// Gets all of the options in our of the OptionSet that do no have a value set and their default has been set
        /// </summary>
        private static List<CommandLineOption> GetMissingOptionsWithDefaultValue(OptionSet commandLineOptions)
        {
            // go through each property again looking for missing properties
            List<CommandLineOption> list = new List<CommandLineOption>();
            // Only options that are missing from _innerList and have a DefaultValue are added.
            // Options without a default stay unset.
            foreach (PropertyInfo prop in _props)
            {
                if (prop.IsDefined(typeof(OptionAttribute), true))
                {
                    OptionAttribute opt = GetOptionAttribute(prop);
                    if (opt != null)
                    {
                        // if an Option doesn't already exists and the default value is set, add it
                        if (opt.DefaultValue != null && !commandLineOptions._innerList.Exists(item => item.Command == opt.Command))
                        {
                            // create a new option
                            CommandLineOption cmdLineOpt = new CommandLineOption(opt.Name);

                            // get the raw command value
                            object rawDataValue = opt.DefaultValue;

                            // set value to current command line option
                            prop.SetValue(commandLineOptions, rawDataValue, null);

                            // set the value back to our new object
                            cmdLineOpt.Alias = opt.Alias;
                            cmdLineOpt.Command = opt.Command;

                            // This returns null instead of a partial list as soon as any duplicate
                            // turns up.
                            if (commandLineOptions._innerList.Contains(cmdLineOpt, new CommandLineOptionEqComparer()))
                            {
                                commandLineOptions._errors.Add(string.Format("Option {0} already exists.", cmdLineOpt));
                                return null;
                            }

                            cmdLineOpt.Value = rawDataValue;
                            // IsDefined is false here, so a value that came from a default can be
                            // told apart from one typed on the command line.
                            cmdLineOpt.IsDefined = false;

                            // continue with property specific bits
                            cmdLineOpt.PropertyName = prop.Name;
                            cmdLineOpt.Name = opt.Name;
                            cmdLineOpt.Description = opt.Description;
                            cmdLineOpt.Required = opt.Required;
                            cmdLineOpt.Type = prop.PropertyType;
                            cmdLineOpt.Groups.AddRange(GetOptionGroupAttributes(prop).Select<OptionGroupAttribute, string>(grpAtt => grpAtt.Name));

                            // add it to the list
                            list.Add(cmdLineOpt);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a unique list of defined option groups
        /// </summary>
        private static UniqueCollection<OptionGroup> GetAllOptionGroups()
        {
            UniqueCollection<OptionGroup> list = new UniqueCollection<OptionGroup>();
            // An option with no group attribute goes into "__Default__". An option with several
            // group attributes is listed in each of those groups.
            foreach (PropertyInfo prop in _props)
            {
                if (prop.IsDefined(typeof(OptionAttribute), true))
                {
                    OptionAttribute opt = GetOptionAttribute(prop);
                    if (opt != null)
                    {
                        List<OptionGroupAttribute> grpList = GetOptionGroupAttributes(prop);
                        if (grpList.Count == 0)
                        {
                            OptionGroup optGrp = list.Where(item => item.Name == "__Default__").FirstOrDefault();
                            if (optGrp == null)
                            {
                                optGrp = new OptionGroup("__Default__");
                                list.Add(optGrp);
                            }

                            optGrp._options.Add(new OptionGroupItem(opt));
                        }
                        else
                        {
                            foreach (OptionGroupAttribute att in grpList)
                            {
                                OptionGroup optGrp = list.Where(item => item.Name == att.Name).FirstOrDefault();
                                if (optGrp == null)
                                {
                                    optGrp = new OptionGroup(att.Name);
                                    list.Add(optGrp);
                                }

                                // The Required flag comes from the group attribute, not the option
                                // attribute, so the same option can be required in one group and
                                // optional in another.
                                optGrp._options.Add(new OptionGroupItem(opt, att._required));
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets all Option Groups - caution, this can have duplicate OptionGroupAttributes in the resulting collection
        /// </summary>
        private static List<OptionGroupAttribute> GetOptionGroupAttributes(PropertyInfo property)
        {
            List<OptionGroupAttribute> list = new List<OptionGroupAttribute>();
            if (!property.IsDefined(typeof(OptionAttribute), true))
                return list;

            object[] attributes = property.GetCustomAttributes(true);
            if (attributes == null)
                return list;

            foreach (object attr in attributes)
            {
                // The type must match exactly, so subclasses of OptionGroupAttribute are ignored.
                if (attr.GetType() == typeof(OptionGroupAttribute))
                    list.Add(attr as OptionGroupAttribute);
            }

            return list;
        }

        /// <summary>
        /// Gets all Option attributes - this skips the index options at the end
        /// </summary>
        private static OptionAttribute[] GetAllOptionAttributes()
        {
            // go through each property, if it has the OptionAttribute, collect it, return when all properties are found
            List<OptionAttribute> list = new List<OptionAttribute>();
            foreach (PropertyInfo prop in _props)
            {
                if (prop.IsDefined(typeof(OptionAttribute), true))
                {
                    OptionAttribute opt = GetOptionAttribute(prop);
                    // Only the first attribute seen for each Command is kept. Later properties
                    // that reuse the same Command are dropped.
                    if (opt != null && !list.Exists(item => item.Command == opt.Command))
                        list.Add(opt);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Gets an option attribute that corressponds to the property
        /// </summary>
        private static OptionAttribute GetOptionAttribute(PropertyInfo property)
        {
            object[] attributes = property.GetCustomAttributes(true);
            if (attributes == null)
                return null;

            foreach (object attr in attributes)
            {
                // The type must match exactly, so a derived OptionAttribute is not found and that
                // property is skipped.
                if (attr.GetType() == typeof(OptionAttribute))
                    return attr as OptionAttribute;
            }

            return null;
        }

        #endregion

        #endregion

    }
}
