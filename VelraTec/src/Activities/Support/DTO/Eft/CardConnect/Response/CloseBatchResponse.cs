/*
 * Holds the batch ID and response code read from a close-batch JSON reply, using the Newtonsoft
 * property names on each field.
 */
using Newtonsoft.Json;

namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Response
{
    /// <summary>
    /// Adds just these two string fields to what BaseWebResponse already carries.
    /// </summary>
    public class CloseBatchResponse : BaseWebResponse
    {
        /// <summary>
        /// batchid
        /// </summary>
        [JsonProperty("batchid")]
        public string BatchId { get; set; }

        /// <summary>
        /// respcode
        /// </summary>
        [JsonProperty("respcode")]
        public string ResponseCode { get; set; }
    }
}
