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
        AnyNterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Any C-term")]
        AnyCterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Protein N-term")]
        ProteinNterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("Protein C-term")]
        ProteinCterm,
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
    }
}
