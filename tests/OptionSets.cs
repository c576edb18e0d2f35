/*
 * Option sets used by the parser tests. BasicOptions covers the value forms the tests fill: a
 * string with alias and default, flags, a number, an enum, arrays, lists, nullable elements, and a
 * Pair read through PairConverter. StrictOptions adds a required option and a Validate override.
 * GroupOptions splits its options into Import and Export groups, with Verbose in neither.
 */
using System;
using System.Collections.Generic;
using Cmd;

namespace Cmd.Tests
{
    public enum Color { Red, Green }

    public class Pair
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>Reads "2x3" as a <see cref="Pair"/>.</summary>
    public class PairConverter : BaseTypeConverter<Pair>
    {
        /// <summary>
        /// Splits on 'x', so "2x3" gives X = 2 and Y = 3; a value without 'x' makes parts[1] throw,
        /// and a non-number makes int.Parse throw.
        /// </summary>
        public override Pair ConvertFromString(string value)
        {
            var parts = value.Split('x');
            return new Pair { X = int.Parse(parts[0]), Y = int.Parse(parts[1]) };
        }

        public override string ConvertToString(object value)
        {
            var pair = (Pair)value;
            // Writes the same form back, so the Pair (2, 3) becomes "2x3" and ToString output
            // parses again.
            return pair.X + "x" + pair.Y;
        }
    }

    public class BasicOptions : OptionSet
    {
        [Option("o", "The file to write to.", Alias = "out", Name = "file", DefaultValue = "out.txt")]
        public string Output { get; set; }

        [Option("v", "Verbose.")]
        public bool Verbose { get; set; }

        [Option("n", "A number.")]
        public int Number { get; set; }

        [Option("a", "Flag a.")]
        public bool A { get; set; }

        [Option("b", "Flag b.")]
        public bool B { get; set; }

        [Option("c", "Flag c.")]
        public bool C { get; set; }

        [Option("m", "A color.")]
        public Color Color { get; set; }

        [Option("i", "Numbers.")]
        public int[] Items { get; set; }

        [Option("l", "A list.")]
        public List<int> List { get; set; }

        [Option("k", "Numbers that may be missing.")]
        public int?[] MaybeItems { get; set; }

        [Option("j", "A list of numbers that may be missing.")]
        public List<int?> MaybeList { get; set; }

        [Option("p", "A pair.")]
        public Pair Pair { get; set; }

        /// <summary>
        /// Handing PairConverter to the parser lets the Pair property be read and written.
        /// </summary>
        public override Cmd.TypeConverters.ITypeConverter[] GetCustomConverters()
        {
            return new[] { new PairConverter() };
        }
    }

    public class StrictOptions : OptionSet
    {
        [Option("r", "A required name.", Required = true)]
        public string Name { get; set; }

        [Option("n", "A count.")]
        public int Count { get; set; }

        /// <summary>
        /// Adds a message only for a negative Count, so -n:-1 yields one message and false. The
        /// base messages are discarded by out _, but a false base result still makes validation
        /// fail.
        /// </summary>
        public override bool Validate(out string[] errorMesages)
        {
            errorMesages = Count < 0 ? new[] { "Count must not be negative." } : null;
            return base.Validate(out _) && errorMesages == null;
        }
    }

    public class GroupOptions : OptionSet
    {
        [Option("v", "Verbose.")]
        public bool Verbose { get; set; }

        /// <summary>
        /// Required only when the Import group is chosen: -f alone selects Import and then -i is
        /// reported missing.
        /// </summary>
        [Option("i", "Input file.")]
        [OptionGroup("Import", Required = true)]
        public string Input { get; set; }

        [Option("f", "Format.")]
        [OptionGroup("Import")]
        public string Format { get; set; }

        [Option("x", "Export file.")]
        [OptionGroup("Export")]
        public string Export { get; set; }
    }
}
