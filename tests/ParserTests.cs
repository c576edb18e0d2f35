/*
 * xUnit tests for CommandLineParser, run through Parse, which puts this process's own name in
 * front of the arguments as the program and captures everything printed. They cover the option
 * forms, error and help output, Validate messages, converters, round trips through ToString, and
 * option groups. Running them one at a time also matters because Parse swaps the process-wide
 * Console.Out.
 */
using System;
using System.Diagnostics;
using System.IO;
using Cmd;
using Xunit;

// The converter list and the parser's properties are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cmd.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Parses the arguments as a program's command line, and returns what was printed.
        /// </summary>
        internal static T Parse<T>(string arguments, out string output) where T : OptionSet
        {
            // The parser receives a whole command line, so its first word is this program's name,
            // just as in a real invocation.
            var program = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
            var console = Console.Out;
            var writer = new StringWriter();
            // Everything the parser prints is captured for the assertions on error and help text.
            Console.SetOut(writer);
            try
            {
                return CommandLineParser<T>.GetOptions(program + " " + arguments);
            }
            finally
            {
                // Restoring in finally keeps the real console for later tests even when GetOptions
                // throws.
                Console.SetOut(console);
                output = writer.ToString();
            }
        }

        [Fact]
        public void Parsing_FillsOptionsInEveryForm()
        {
            // Covers the double-dash alias with '=' and a quoted value, slash with colon, a single
            // flag, and -abc setting flags a, b and c together.
            var options = Parse<BasicOptions>("--out=\"my file.txt\" /n:5 -v -abc", out _);
            Assert.Empty(options.GetErrors());
            Assert.Equal("my file.txt", options.Output);
            Assert.Equal(5, options.Number);
            Assert.True(options.Verbose);
            Assert.True(options.A && options.B && options.C);

            options = Parse<BasicOptions>("-n=7", out _);
            Assert.Empty(options.GetErrors());
            // With -o absent, the property holds the default out.txt while IsDefined stays false.
            Assert.Equal("out.txt", options.Output);
            Assert.False(options.GetOptions().GetOption("o").IsDefined);
            Assert.False(options.Verbose);

            // the program's path holds a folder with its name, and gives the name in other letters
            var program = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
            // The quoted program path contains a space, a folder named like the program, and the
            // name in upper case, yet only -n=7 is read as an option.
            options = CommandLineParser<BasicOptions>.GetOptions($"\"/tmp/{program} dir/{program.ToUpperInvariant()}.dll\" -n=7");
            Assert.Empty(options.GetErrors());
            Assert.Equal(7, options.Number);
        }

        [Theory]
        [InlineData("-r:x -z", "Invalid option: z")]
        [InlineData("-r:x -n:abc", "Cannot parse parameter '-n': ")]
        [InlineData("-n:1", "Option '-r' is required and not defined!")]
        public void Errors_AreReportedWithTheHelp(string arguments, string error)
        {
            var options = Parse<StrictOptions>(arguments, out var output);
            // Each case yields exactly one error; StartsWith is used because the -n message
            // continues with conversion detail.
            Assert.StartsWith(error, Assert.Single(options.GetErrors()));
            // Errors are printed under a heading, one per line, indented and starred.
            Assert.Contains("The arguments are not valid:" + Environment.NewLine + "  * " + error, output);
        }

        [Theory]
        [InlineData("-l:1 -l:2", "Option l, Value = 2 already exists.")]
        [InlineData("-vv", "Option v, Value = True already exists.")]
        public void RepeatedOption_IsReported(string arguments, string error)
        {
            var options = Parse<BasicOptions>(arguments, out var output);
            Assert.Contains(error, options.GetErrors());
            Assert.Contains("  * " + error, output);
        }

        [Fact]
        public void Help_PrintsHeaderAndOptions()
        {
            // '?' shows the help and yields null even with -v also given, and no error list is
            // printed.
            var options = Parse<BasicOptions>("-v ?", out var output);
            Assert.Null(options);
            var header = string.Join(Environment.NewLine, new BasicOptions().GetAssemblyInfo()) + Environment.NewLine + Environment.NewLine;
            Assert.StartsWith(header + "Options:", output);
            // Option o is listed as -o|-out with its Name "file" as the placeholder, followed by
            // its default on the next line.
            Assert.Matches(@"\n    -o\|-out  file +The file to write to\.\r?\n +Default value is 'out\.txt'\.", output);
            Assert.DoesNotContain("not valid", output);
        }

        [Fact]
        public void Validate_MessagesReachTheErrors()
        {
            var options = Parse<StrictOptions>("-r:x -n:-1", out var output);
            Assert.Equal(new[] { "Count must not be negative." }, options.GetErrors());
            Assert.Contains("  * Count must not be negative.", output);
        }

        [Fact]
        public void Converters_ConvertEnumsCollectionsAndCustomTypes()
        {
            // In -k:1,,3 the empty element becomes null; -m:green matches the enum name Green.
            var options = Parse<BasicOptions>("-m:green -i:1,2,3 -l:4,5 -p:2x3 -k:1,,3 -j:6,7", out _);
            Assert.Empty(options.GetErrors());
            Assert.Equal(Color.Green, options.Color);
            Assert.Equal(new[] { 1, 2, 3 }, options.Items);
            Assert.Equal(new[] { 4, 5 }, options.List);
            Assert.Equal(new int?[] { 1, null, 3 }, options.MaybeItems);
            Assert.Equal(new int?[] { 6, 7 }, options.MaybeList);
            Assert.Equal(2, options.Pair.X);
            Assert.Equal(3, options.Pair.Y);
        }

        [Fact]
        public void ToString_ParsesBackToTheSameValues()
        {
            // The quoted value containing a space must keep its quoting in ToString for the second
            // parse to give the same string.
            var first = Parse<BasicOptions>("-out:\"my file.txt\" -n:5 -v -m:green -i:1,2 -l:3 -p:2x3", out _);
            var second = Parse<BasicOptions>(first.ToString(), out _);
            Assert.Empty(second.GetErrors());
            Assert.Equal(first.ToString(), second.ToString());
            Assert.Equal("my file.txt", second.Output);
            Assert.Equal(5, second.Number);
            Assert.True(second.Verbose);
            Assert.Equal(Color.Green, second.Color);
            Assert.Equal(new[] { 1, 2 }, second.Items);
            Assert.Equal(new[] { 3 }, second.List);
            Assert.Equal(3, second.Pair.Y);
        }

        [Theory]
        [InlineData("-f:csv", "Import", "Option '-i' is required and not defined!")]
        [InlineData("-i:a.txt -f:csv", "Import", null)]
        [InlineData("-v -x:b", "Export", null)]
        [InlineData("-i:a -x:b", null, "Invalid parameters!")]
        public void OptionGroups_SetTheGroupAndCheckItsRequiredOptions(string arguments, string group, string error)
        {
            var options = Parse<GroupOptions>(arguments, out _);
            Assert.Equal(group, options.GetGroup());
            Assert.Equal(error == null ? new string[0] : new[] { error }, options.GetErrors());
        }
    }
}
