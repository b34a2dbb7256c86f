// Stand-in for the workflow host's data model: spectra and their filter, tolerances, and the
// domain objects (FASTA files, enzymes, modifications) the host keeps.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Thermo.Magellan.Proteomics;

namespace Thermo.Magellan.MassSpec
{
    public enum MSOrderType
    {
        Ms = 1,
        Ms2 = 2,
    }

    public enum PolarityType
    {
        Positive,
        Negative,
    }

    public enum EqualityConditionOperator
    {
        Is,
        IsNot,
    }

    public class MassCentroid
    {
        public MassCentroid(double position, double intensity)
        {
            Position = position;
            Intensity = intensity;
        }

        public double Position { get; }
        public double Intensity { get; }
    }

    public class SpectrumHeader
    {
        /// <summary>
        /// In minutes.
        /// </summary>
        public List<double> RetentionTimes { get; } = new List<double>();
    }

    public class ScanEvent
    {
        public MSOrderType MSOrder { get; set; }
        public PolarityType Polarity { get; set; }
    }

    public class PrecursorInfo
    {
        public int Charge { get; set; }
        public List<MassCentroid> MonoisotopicPeakCentroids { get; } = new List<MassCentroid>();
    }

    public class MassSpectrum
    {
        public SpectrumHeader Header { get; } = new SpectrumHeader();
        public ScanEvent ScanEvent { get; } = new ScanEvent();
        public PrecursorInfo Precursor { get; } = new PrecursorInfo();
        public List<MassCentroid> PeakCentroids { get; } = new List<MassCentroid>();
    }

    public class MassSpectrumCollection : IEnumerable<MassSpectrum>
    {
        private readonly List<MassSpectrum> _spectra = new List<MassSpectrum>();

        public int Count => _spectra.Count;

        public void Add(MassSpectrum spectrum)
        {
            _spectra.Add(spectrum);
        }

        public IEnumerator<MassSpectrum> GetEnumerator() => _spectra.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Keeps the spectra whose MS order and polarity pass the conditions set; an unset condition passes all.
    /// </summary>
    public class SpectrumFilter
    {
        private EqualityConditionOperator _msOrderOperator;
        private MSOrderType[] _msOrders;
        private EqualityConditionOperator _polarityOperator;
        private PolarityType[] _polarities;

        public void SetMSOrderFilter(EqualityConditionOperator conditionOperator, MSOrderType[] msOrders)
        {
            _msOrderOperator = conditionOperator;
            _msOrders = msOrders;
        }

        public void SetPolarityFilter(EqualityConditionOperator conditionOperator, PolarityType[] polarities)
        {
            _polarityOperator = conditionOperator;
            _polarities = polarities;
        }

        public MassSpectrumCollection FilterSpectra(MassSpectrumCollection spectra)
        {
            var filtered = new MassSpectrumCollection();
            foreach (var spectrum in spectra)
            {
                if (Passes(_msOrderOperator, _msOrders, spectrum.ScanEvent.MSOrder) && Passes(_polarityOperator, _polarities, spectrum.ScanEvent.Polarity))
                    filtered.Add(spectrum);
            }
            return filtered;
        }

        private static bool Passes<T>(EqualityConditionOperator conditionOperator, T[] values, T value)
        {
            if (values == null)
                return true;
            return values.Contains(value) == (conditionOperator == EqualityConditionOperator.Is);
        }
    }

    public enum MassToleranceUnit
    {
        Ppm,
        Da,
    }

    public class MassTolerance
    {
        public MassTolerance(double tolerance, MassToleranceUnit unit)
        {
            Tolerance = tolerance;
            Unit = unit;
        }

        public double Tolerance { get; }
        public MassToleranceUnit Unit { get; }
    }
}

namespace Thermo.Magellan.Proteomics
{
    public enum CleavageSpecificity
    {
        Full,
        None,
        SemiC,
        SemiN,
        Specific,
        Hemi,
        Unspecific,
    }

    public enum AminoAcidModificationPositionType
    {
        Anywhere,
        AnyNTerm,
        AnyCTerm,
        ProtNTerm,
        ProtCTerm,
    }

    public enum AminoAcidModificationClassificationType
    {
        None,
        SiteGroup,
    }
}

namespace Thermo.Magellan.BL.DomainObjects
{
    public class FastaFile
    {
        /// <summary>
        /// The name the host shows for the database.
        /// </summary>
        public string VirtualFileName { get; set; }

        /// <summary>
        /// Where the host keeps the database's sequences.
        /// </summary>
        public string PhysicalFileName { get; set; }
    }

    public class Enzyme
    {
        public string Name { get; set; }
        public string CleavageSites { get; set; }
        /// <summary>
        /// 1 cleaves after the sites (C-terminal), 0 before them (N-terminal).
        /// </summary>
        public int Offset { get; set; }
    }

    public class AminoAcid
    {
        /// <summary>
        /// '\0' for a modification of a terminus rather than a residue.
        /// </summary>
        public char OneLetterCode { get; set; }
    }

    public class AminoAcidModificationTarget
    {
        public AminoAcid AminoAcid { get; set; }
        public AminoAcidModificationClassificationType Classification { get; set; }
    }

    public class AminoAcidModificationDO
    {
        public string Name { get; set; }
        public double DeltaMonoisotopicMass { get; set; }
        public bool IsActive { get; set; }
        public AminoAcidModificationPositionType PositionType { get; set; }
        public List<AminoAcidModificationTarget> ModificationTargets { get; } = new List<AminoAcidModificationTarget>();
    }
}
