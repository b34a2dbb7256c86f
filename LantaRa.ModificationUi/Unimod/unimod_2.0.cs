using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace Unimod {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public enum position_t {
        
        Anywhere,
        
        [System.Xml.Serialization.XmlEnumAttribute("Any N-term")]
        AnyNTerm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Any C-term")]
        AnyCTerm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Protein N-term")]
        ProteinNTerm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Protein C-term")]
        ProteinCTerm,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public enum xref_source_t {
        
        [System.Xml.Serialization.XmlEnumAttribute("-")]
        Item,
        
        [System.Xml.Serialization.XmlEnumAttribute("PubMed PMID")]
        PubMedPMID,
        
        [System.Xml.Serialization.XmlEnumAttribute("CAS Registry")]
        CASRegistry,
        
        CarbBank,
        
        RESID,
        
        [System.Xml.Serialization.XmlEnumAttribute("Swiss-Prot")]
        SwissProt,
        
        Prosite,
        
        Entrez,
        
        Book,
        
        Journal,
        
        [System.Xml.Serialization.XmlEnumAttribute("Misc. URL")]
        MiscURL,
        
        FindMod,
        
        Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public enum classification_t {
        
        [System.Xml.Serialization.XmlEnumAttribute("-")]
        Item,
        
        [System.Xml.Serialization.XmlEnumAttribute("Post-translational")]
        Posttranslational,
        
        [System.Xml.Serialization.XmlEnumAttribute("Co-translational")]
        Cotranslational,
        
        [System.Xml.Serialization.XmlEnumAttribute("Pre-translational")]
        Pretranslational,
        
        [System.Xml.Serialization.XmlEnumAttribute("Chemical derivative")]
        Chemicalderivative,
        
        Artefact,
        
        [System.Xml.Serialization.XmlEnumAttribute("N-linked glycosylation")]
        Nlinkedglycosylation,
        
        [System.Xml.Serialization.XmlEnumAttribute("O-linked glycosylation")]
        Olinkedglycosylation,
        
        [System.Xml.Serialization.XmlEnumAttribute("Other glycosylation")]
        Otherglycosylation,
        
        [System.Xml.Serialization.XmlEnumAttribute("Synth. pep. protect. gp.")]
        Synthpepprotectgp,
        
        [System.Xml.Serialization.XmlEnumAttribute("Isotopic label")]
        Isotopiclabel,
        
        [System.Xml.Serialization.XmlEnumAttribute("Non-standard residue")]
        Nonstandardresidue,
        
        Multiple,
        
        Other,
        
        [System.Xml.Serialization.XmlEnumAttribute("AA substitution")]
        AAsubstitution,
        
        SiteCarrying,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    [System.Xml.Serialization.XmlRootAttribute("unimod", Namespace="http://www.unimod.org/xmlns/schema/unimod_2", IsNullable=false)]
    public partial class unimod_t {
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public unimod_t() {
            this.modifications = new System.Collections.Generic.List<mod_t>();
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("mod", IsNullable=false)]
        public System.Collections.Generic.List<mod_t> modifications { get; set; }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(unimod_t));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            Serializer.Serialize(writer, this);
            return writer.ToString();
        }
        
        public static bool Deserialize(string input, out unimod_t obj) {
            obj = default(unimod_t);
            try {
                obj = ((unimod_t)(Serializer.Deserialize(new System.IO.StringReader(input))));
                return true;
            }
            catch (System.Exception) {
                return false;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public partial class mod_t {
        
        public mod_t() {
            this.specificity = new System.Collections.Generic.List<specificity_t>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("specificity")]
        public System.Collections.Generic.List<specificity_t> specificity { get; set; }
        
        public composition_t delta { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public partial class composition_t {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double mono_mass { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mono_massSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.unimod.org/xmlns/schema/unimod_2")]
    public partial class specificity_t {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string site { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public position_t position { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public classification_t classification { get; set; }
    }
}
