using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan
{
    /// <summary>
    /// Unlike EMVData, no property has a JsonProperty attribute, so Json.NET maps these by property
    /// name, matching case-insensitively. Renaming a property changes which JSON field fills it.
    /// CVM may be empty when the sale used no chip-and-PIN, so callers should treat empty and null
    /// alike.
    /// </summary>
    public class CayanApplicationData
    {
        /// <summary>
        /// The AID returned by the card after the completion of the EMV transaction.
        /// </summary>
        public string AID { get; set; }

        /// <summary>
        /// The Terminal Verification Result.The TVR indicates to the bank whether certain EMV actions were performed by the terminal.
        /// </summary>
        public string TVR { get; set; }

        /// <summary>
        /// The Issuer Application Data as returned by the card.
        /// </summary>
        public string IAD { get; set; }

        /// <summary>
        /// The Transaction Set Indicator for the transaction as exchanged between the card and the terminal
        /// </summary>
        public string TSI { get; set; }

        /// <summary>
        /// The Application Response Cryptogram is returned by a card and is a cryptographic computation for offline and online transactions based on a number of parameters, including the transaction amount and card data among others.
        /// </summary>
        public string ARC { get; set; }

        /// <summary>
        /// This value should be populated with the CVM results from terminal to indicate to the end issuer what kind of CVM was used during the transaction. If EMV was not used for the transaction or not a Chip and PIN Transaction, then this value should be empty
        /// </summary>
        public string CVM { get; set; }

    }
}
