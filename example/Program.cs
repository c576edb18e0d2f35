/*
 * Declares the options this example program accepts, each bound to a property through its Option
 * attribute. It reads them with CommandLineParser and prints each value, then prints the whole set
 * back as a command line. It returns exit code 1 when the parser gives no options or reports any
 * error, and 0 otherwise.
 */
using System;
using Cmd;

namespace Example
{
    public enum Format { Text, Csv }

    /// <summary>
    /// The options of this example.
    /// </summary>
    public class ExampleOptions : OptionSet
    {
        /// <summary>
        /// Reachable as -o or -out; when neither is given, the property holds out.txt.
        /// </summary>
        [Option("o", "The file to write to.", Alias = "out", Name = "file", DefaultValue = "out.txt")]
        public string Output { get; set; }

        [Option("v", "Prints what is done.")]
        public bool Verbose { get; set; }

        [Option("n", "How many times to repeat.")]
        public int Count { get; set; }

        [Option("f", "The output format: Text or Csv.")]
        public Format Format { get; set; }

        protected override string[] GetUsageScenarios()
        {
            // Sample command lines returned for the usage text; the second uses the alias with '='
            // and a lowercase enum name.
            return new[] { "-o:result.txt -n:3 -v", "--out=result.csv -f:csv" };
        }
    }

    class Program
    {
        static int Main()
        {
            var options = CommandLineParser<ExampleOptions>.GetOptions();
            // null: help was shown
            if (options == null || options.GetErrors().Count > 0)
                return 1;

            Console.WriteLine("Output:  {0}", options.Output);
            Console.WriteLine("Verbose: {0}", options.Verbose);
            Console.WriteLine("Count:   {0}", options.Count);
            Console.WriteLine("Format:  {0}", options.Format);
            // ToString rebuilds a command line from the parsed values.
            Console.WriteLine("As a command line: {0}", options);
            return 0;
        }
    }
}
