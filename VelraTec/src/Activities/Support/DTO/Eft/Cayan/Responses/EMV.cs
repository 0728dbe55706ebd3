/*
 * Models the EMV chip-card block of a terminal response for System.Xml.Serialization. Each public
 * property carries an XmlElement attribute that names the child element it is read from and
 * written to. The six properties typed as ApplicationInformation, CardInformation,
 * ApplicationCryptogram, Amount, TerminalInformation and TransactionInformation map to nested
 * elements, each described by its own class. The other twelve properties are plain strings. No
 * constructor is declared, so the compiler supplies the public parameterless one that
 * XmlSerializer needs to create instances.
 */
using System.Xml.Serialization;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan.Responses
{
    /// <summary>
    /// The class is public and its properties have public get and set accessors, which
    /// XmlSerializer requires before it will include a member when both reading and writing.
    /// </summary>
    public class EMV
    {
        private ApplicationInformation applicationInformation;
        private CardInformation cardInformation;
        private ApplicationCryptogram applicationCryptogram;
        private string cvmResults;
        private string issuerApplicationData;
        private string terminalVerificationResults;
        private string unpredictableNumber;
        private Amount amount;
        private string posEntryMode;
        private TerminalInformation terminalInformation;
        private TransactionInformation transactionInformation;
        private string pinStatement;
        private string cryptogramInformationData;
        private string cvmMethod;
        private string issuerActionCodeDefault;
        private string issuerActionCodeDenial;
        private string issuerActionCodeOnline;
        private string authorizationResponseCode;

        /// <summary>
        /// The attribute fixes the element name, so renaming the property leaves the XML unchanged,
        /// while editing the string changes which element is matched. XML names are case-sensitive,
        /// so the text must match the response's element name exactly.
        /// </summary>
        [XmlElement("ApplicationInformation")]
        public ApplicationInformation ApplicationInformation {
            get { return default(ApplicationInformation); }
            set {  }
        }

        [XmlElement("CardInformation")]
        public CardInformation CardInformation {
            get { return default(CardInformation); }
            set {  }
        }

        [XmlElement("ApplicationCryptogram")]
        public ApplicationCryptogram ApplicationCryptogram {
            get { return default(ApplicationCryptogram); }
            set {  }
        }

        /// <summary>
        /// Chip values are typed as string, so the serializer carries the element text across with
        /// no numeric conversion, and no parse error arises from unexpected characters.
        /// </summary>
        [XmlElement("CvmResults")]
        public string CvmResults {
            get { return default(string); }
            set {  }
        }

        [XmlElement("IssuerApplicationData")]
        public string IssuerApplicationData {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TerminalVerificationResults")]
        public string TerminalVerificationResults {
            get { return default(string); }
            set {  }
        }

        [XmlElement("UnpredictableNumber")]
        public string UnpredictableNumber {
            get { return default(string); }
            set {  }
        }

        /// <summary>
        /// Amount is a nested object, not a number, so an Amount element is expected to hold child
        /// elements that the Amount class maps.
        /// </summary>
        [XmlElement("Amount")]
        public Amount Amount {
            get { return default(Amount); }
            set {  }
        }

        [XmlElement("PosEntryMode")]
        public string PosEntryMode {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TerminalInformation")]
        public TerminalInformation TerminalInformation {
            get { return default(TerminalInformation); }
            set {  }
        }

        [XmlElement("TransactionInformation")]
        public TransactionInformation TransactionInformation {
            get { return default(TransactionInformation); }
            set {  }
        }

        /// <summary>
        /// The element name is PINStatement, with a capitalised prefix. Only the attribute string
        /// decides the match, not how the property or field is spelled.
        /// </summary>
        [XmlElement("PINStatement")]
        public string PINStatement {
            get { return default(string); }
            set {  }
        }

        [XmlElement("CryptogramInformationData")]
        public string CryptogramInformationData {
            get { return default(string); }
            set {  }
        }

        [XmlElement("CvmMethod")]
        public string CvmMethod {
            get { return default(string); }
            set {  }
        }

        [XmlElement("IssuerActionCodeDefault")]
        public string IssuerActionCodeDefault {
            get { return default(string); }
            set {  }
        }

        [XmlElement("IssuerActionCodeDenial")]
        public string IssuerActionCodeDenial {
            get { return default(string); }
            set {  }
        }

        [XmlElement("IssuerActionCodeOnline")]
        public string IssuerActionCodeOnline {
            get { return default(string); }
            set {  }
        }

        [XmlElement("AuthorizationResponseCode")]
        public string AuthorizationResponseCode {
            get { return default(string); }
            set {  }
        }
    }
}
