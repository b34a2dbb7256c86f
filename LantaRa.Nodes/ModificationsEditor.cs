/*
 * Provides a modal property-grid editor for a modification list parameter. EditValue reads the
 * parameter's text, collects the active amino-acid modifications from the common provider,
 * converts each one into a Unimod mod_t record, and passes both to
 * IOUtils.ConcatenateTextAndModifications. The merged text opens a ByonicModificationSelection
 * dialog, and the dialog's text becomes the result only when the user confirms with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using LantaRa.ModificationUi;
using Thermo.Magellan.BL.DomainObjects;
using System.Globalization;

namespace LantaRa.Nodes
{
    public class ModificationsEditor : UITypeEditor
    {
        private readonly Parameter m_parameter;
        private readonly IApplicationController m_controller;
        private readonly ICommonProvider m_commonProvider;

        public ModificationsEditor(Parameter parameter, IApplicationController applicationController, ICommonProvider commonProvider)
        {
            m_parameter = parameter;
            m_controller = applicationController;
            m_commonProvider = commonProvider;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an instance or an editor service, no dialog opens and the base editor
            // returns the value as received.
            if (context.Instance != null && (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                // The parameter must be a MultilineStringParameter; any other type makes this cast
                // throw.
                string modificationListText = ((MultilineStringParameter)m_parameter).Value;
                string mergedModificationInfos = IOUtils.ConcatenateTextAndModifications(modificationListText, GetActiveModificationsInUnimodObjectModel());
                ByonicModificationSelection form = new ByonicModificationSelection(mergedModificationInfos, true, false, -1, -1);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    value = form.GetText();
                }
                form.Dispose();
            }
            return base.EditValue(context, provider, value);
        }

        private IEnumerable<AminoAcidModificationDO> GetActiveModifications()
        {
            var key = "CommonDataNames/AAModification";
            // Only modifications flagged IsActive reach the dialog. The filter is lazy and runs
            // when the conversion enumerates it.
            return m_commonProvider.ServerDomainObjectCollectionHolder.GetData<AminoAcidModificationDO>(key).Where(m => m.IsActive);
        }

        private List<Unimod.mod_t> GetActiveModificationsInUnimodObjectModel()
        {
            return ConvertModificationsToUnimodObjectModel(GetActiveModifications());
        }

        /// <summary>
        /// Builds one mod_t per modification, with the name as title and the monoisotopic delta
        /// mass, plus one specificity per target. For example, a modification targeting S and T
        /// anywhere yields two specificities, with sites "S" and "T", both at position Anywhere.
        /// </summary>
        private List<Unimod.mod_t> ConvertModificationsToUnimodObjectModel(IEnumerable<AminoAcidModificationDO> modifications)
        {
            List<Unimod.mod_t> unimodList = new List<Unimod.mod_t>();
            foreach (var mod in modifications)
            {
                var unimod = new Unimod.mod_t();
                unimod.title = mod.Name;
                // Follows the xxxSpecified convention of XML-serialized types: the mass counts as
                // set only while this flag is true.
                unimod.delta = new Unimod.composition_t
                {
                    mono_mass = mod.DeltaMonoisotopicMass,
                    mono_massSpecified = true
                };
                foreach (var aa in mod.ModificationTargets)
                {
                    // A target whose one-letter code is the null character gets an empty site
                    // string. Every target of a modification shares that modification's single
                    // position type.
                    var spec = new Unimod.specificity_t()
                    {
                        site = (aa.AminoAcid.OneLetterCode == '\0' ? "" : aa.AminoAcid.OneLetterCode.ToString(CultureInfo.InvariantCulture)),
                        position = ConvertPositionType(mod.PositionType)
                    };
                    // Targets classified as SiteGroup become SiteCarrying; all other targets keep
                    // the specificity's default classification.
                    if (aa.Classification == Thermo.Magellan.Proteomics.AminoAcidModificationClassificationType.SiteGroup)
                    {
                        spec.classification = Unimod.classification_t.SiteCarrying;
                    }
                    unimod.specificity.Add(spec);
                }
                unimodList.Add(unimod);
            }
            return unimodList;
        }

        /// <summary>
        /// Maps the position types one to one; any value not listed falls back to Anywhere.
        /// </summary>
        private Unimod.position_t ConvertPositionType(Thermo.Magellan.Proteomics.AminoAcidModificationPositionType positionType)
        {
            switch (positionType)
            {
                case Thermo.Magellan.Proteomics.AminoAcidModificationPositionType.Anywhere:
                    return Unimod.position_t.Anywhere;
                case Thermo.Magellan.Proteomics.AminoAcidModificationPositionType.AnyNTerm:
                    return Unimod.position_t.AnyNTerm;
                case Thermo.Magellan.Proteomics.AminoAcidModificationPositionType.ProtNTerm:
                    return Unimod.position_t.ProteinNTerm;
                case Thermo.Magellan.Proteomics.AminoAcidModificationPositionType.AnyCTerm:
                    return Unimod.position_t.AnyCTerm;
                case Thermo.Magellan.Proteomics.AminoAcidModificationPositionType.ProtCTerm:
                    return Unimod.position_t.ProteinCTerm;
                default:
                    return Unimod.position_t.Anywhere;
            }
        }
    }
}
