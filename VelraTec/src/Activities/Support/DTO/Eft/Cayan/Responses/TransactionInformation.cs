/*
 * Maps the transaction sub-block nested inside the EMV element. Its three string properties carry
 * XmlElement names, so XmlSerializer binds each one to the same-named child element.
 */
using System.Xml.Serialization;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan.Responses
{
    public class TransactionInformation
    {
        private string transactionType;
        private string transactionCurrencyCode;
        private string transactionStatusInformation;

        [XmlElement("TransactionType")]
        public string TransactionType {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TransactionCurrencyCode")]
        public string TransactionCurrencyCode {
            get { return default(string); }
            set {  }
        }

        [XmlElement("TransactionStatusInformation")]
        public string TransactionStatusInformation {
            get { return default(string); }
            set {  }
        }
    }
}
