/*
 * Maps the terminal sub-block nested inside the EMV element, with every property a string tagged
 * with the exact XmlElement name to bind. XmlSerializer fills an instance of this class when it
 * reads the TerminalInformation element of an EMV object.
 */
using System.Xml.Serialization;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan.Responses
{
    public class TerminalInformation
    {
        private string terminalType;
        private string ifdSerialNumber;
        private string terminalCountryCode;
        private string terminalId;
        private string terminalActionCodeDefault;
        private string terminalActionCodeDenial;
        private string terminalActionCodeOnline;

        [XmlElement("TerminalType")]
        public string TerminalType {
            get { return default(string); }
            set {  }
        }

        [XmlElement("IfdSerialNumber")]
        public string IfdSerialNumber {
            get { return default(string); }
            set {  }
        }


        [XmlElement("TerminalCountryCode")]
        public string TerminalCountryCode {
            get { return default(string); }
            set {  }
        }

        /// <summary>
        /// The element is TerminalID, with a capital D. Since the match is case-sensitive, a
        /// response that spells it TerminalId would not bind to this property.
        /// </summary>
        [XmlElement("TerminalID")]
        public string TerminalID {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TerminalActionCodeDefault")]
        public string TerminalActionCodeDefault {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TerminalActionCodeDenial")]
        public string TerminalActionCodeDenial {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TerminalActionCodeOnline")]
        public string TerminalActionCodeOnline {
            get { return default(string); }
            set {  }
        }
    }
}
