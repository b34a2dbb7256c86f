// Stand-in for the workflow host's node parameters: the parameter types a node declares as
// fields, and the attributes whose defaults the host gives them when it makes the node.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Thermo.Magellan.BL.DomainObjects;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.Processing.Parameters.Attributes;
using Thermo.Magellan.Proteomics;

namespace Thermo.Magellan.Processing.Parameters
{
    public abstract class Parameter
    {
        /// <summary>
        /// Sets the value from its text, as a parameter's default or a workflow file words it.
        /// </summary>
        public abstract void SetValueFromString(string text);

        protected internal virtual void Initialize(ParameterAttribute attribute)
        {
            if (attribute.DefaultValue != null)
                SetValueFromString(attribute.DefaultValue);
        }
    }

    public class StringParameter : Parameter
    {
        public string Value { get; set; }

        public override void SetValueFromString(string text)
        {
            Value = text;
        }
    }

    public class MultilineStringParameter : StringParameter
    {
    }

    public class BooleanParameter : Parameter
    {
        public bool Value { get; set; }

        public override void SetValueFromString(string text)
        {
            Value = bool.Parse(text);
        }
    }

    public class IntegerParameter : Parameter
    {
        public int Value { get; set; }

        public override void SetValueFromString(string text)
        {
            Value = int.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    public class SimpleSelectionParameter<T> : Parameter
    {
        public T Value { get; set; }

        public List<T> Items { get; } = new List<T>();

        public override void SetValueFromString(string text)
        {
            Value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        protected internal override void Initialize(ParameterAttribute attribute)
        {
            var selection = attribute as StringSelectionParameterAttribute;
            if (selection?.SelectionValues != null)
                Items.AddRange(selection.SelectionValues.Select(v => (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture)));
            base.Initialize(attribute);
        }
    }

    /// <summary>
    /// The value is one of the host's FASTA files; its text is the file's path.
    /// </summary>
    public class FastaFileParameter : Parameter
    {
        public FastaFile Value { get; set; }

        public override void SetValueFromString(string text)
        {
            Value = new FastaFile { VirtualFileName = Path.GetFileName(text), PhysicalFileName = Path.GetFullPath(text) };
        }
    }

    /// <summary>
    /// A cleavage reagent with its specificity, worded as "Trypsin (Full)" or "Trypsin (Semi(C-Term))".
    /// </summary>
    public class EnzymeParameter : Parameter
    {
        /// <summary>
        /// The host's cleavage reagents, which its administration keeps.
        /// </summary>
        public static readonly List<Enzyme> CleavageReagents = new List<Enzyme>
        {
            new Enzyme { Name = "Trypsin", CleavageSites = "KR", Offset = 1 },
            new Enzyme { Name = "Lys-C", CleavageSites = "K", Offset = 1 },
            new Enzyme { Name = "Chymotrypsin", CleavageSites = "FLWY", Offset = 1 },
            new Enzyme { Name = "Asp-N", CleavageSites = "D", Offset = 0 },
        };

        private static readonly Dictionary<string, CleavageSpecificity> SpecificityWords = new Dictionary<string, CleavageSpecificity>
        {
            { "Semi(C-Term)", CleavageSpecificity.SemiC },
            { "Semi(N-Term)", CleavageSpecificity.SemiN },
        };

        public Enzyme Enzyme { get; set; }

        public CleavageSpecificity CleavageSpecificity { get; set; }

        public override void SetValueFromString(string text)
        {
            var open = text.IndexOf(" (", StringComparison.Ordinal);
            if (open < 0 || !text.EndsWith(")"))
                throw new FormatException("Enzyme expected as \"Name (Specificity)\": " + text);
            var name = text.Substring(0, open);
            var word = text.Substring(open + 2, text.Length - open - 3);
            Enzyme = CleavageReagents.FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("Unknown cleavage reagent: " + name);
            CleavageSpecificity = SpecificityWords.TryGetValue(word, out var specificity) ? specificity : (CleavageSpecificity)Enum.Parse(typeof(CleavageSpecificity), word);
        }
    }

    /// <summary>
    /// A tolerance worded as "10 ppm" or "0.5 Da".
    /// </summary>
    public class MassToleranceParameter : Parameter
    {
        public MassTolerance Value { get; set; }

        public override void SetValueFromString(string text)
        {
            var parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Value = new MassTolerance(double.Parse(parts[0], CultureInfo.InvariantCulture), (MassToleranceUnit)Enum.Parse(typeof(MassToleranceUnit), parts[1], true));
        }
    }
}

namespace Thermo.Magellan.Processing.Parameters.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class ParameterAttribute : Attribute
    {
        public string Category { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
        public string IntendedPurpose { get; set; }
        public bool ValueRequired { get; set; }
        public int Position { get; set; }
        public bool IsHidden { get; set; }
        public bool IsAdvanced { get; set; }
        public bool IsConfig { get; set; }
    }

    public class StringParameterAttribute : ParameterAttribute
    {
    }

    public class MultilineStringParameterAttribute : ParameterAttribute
    {
        public string FileExtension { get; set; }
        public string FileExtensionDescription { get; set; }
        /// <summary>
        /// The identifier of the editor extension that the workflow editor opens for this parameter.
        /// </summary>
        public string EditorGuid { get; set; }
    }

    public class BooleanParameterAttribute : ParameterAttribute
    {
    }

    public class IntegerParameterAttribute : ParameterAttribute
    {
        public string MinimumValue { get; set; }
    }

    public class StringSelectionParameterAttribute : ParameterAttribute
    {
        public string[] SelectionValues { get; set; }
        public bool Sorted { get; set; }
    }

    public class FastaFileParameterAttribute : ParameterAttribute
    {
    }

    public class EnzymeParameterAttribute : ParameterAttribute
    {
    }
}
