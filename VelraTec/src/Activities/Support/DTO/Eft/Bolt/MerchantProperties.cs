/*
 * Holds a merchant's settings for card-terminal and gateway calls, such as keys, identifiers, base
 * URLs and the gateway username and password, with one helper that turns that username and
 * password into Base64 text.
 */
using System;
using System.Text;

namespace VelraTec.Activities.Support.DTO.Eft.Bolt
{
    public class MerchantProperties
    {
        public string BoltApiKey { get; set; }
        public string BoltMerchantId { get; set; }
        
        public string CardConnectBaseUrl { get; set; }
        public string CardConnectPassword { get; set; }
        public string CardConnectUsername { get; set; }
        public string BoltHardwareSerialNumber { get; set; }
        /// <summary>
        /// Defaults to true, so it stays set unless a caller clears it.
        /// </summary>
        public bool IsEmvDebitSupportedByProcessor { get; set; } = true;
        public string BoltDeviceInteractionBaseUrl { get; set; }
        public string MerchantId { get; set; }
        public string MerchantKey { get; set; }
        
        public string CredentialsAsBase64()
        {
            // Joined as username:password. A null part concatenates as empty. For example, "user"
            // and "pass" give "user:pass", which encodes to "dXNlcjpwYXNz".
            string credentials = this.CardConnectUsername + ":" + this.CardConnectPassword;
            // The text becomes UTF-8 bytes before Base64, so non-ASCII characters in either part
            // encode as multi-byte sequences.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
        }
    }
}
