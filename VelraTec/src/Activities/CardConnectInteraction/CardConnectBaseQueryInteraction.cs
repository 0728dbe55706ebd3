/*
 * Sends a GET query to the CardConnect web service and turns its JSON reply into a T. PerformQuery
 * blocks on PerformQueryAsync. That method builds the address from the endpoint, the ActionVerb, a
 * slash and BuildUriParameters. It then parses the body and copies the HTTP success flag onto the
 * result. A subclass passes its verb and MerchantProperties to the constructor and may override
 * BuildUriParameters. Any exception during the call yields a T marked as failed rather than
 * propagating.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.Helpers.Connections.CardConnect;
using VelraTec.Data.RMS;
using Newtonsoft.Json;


namespace VelraTec.Activities.CardConnectInteraction
{
    /// <summary>
    /// Base class for the query interactions of the CardConnect web service
    /// </summary>
    /// <typeparam name="T">A derivative of <see cref="BaseWebResponse" /></typeparam>
    public abstract class CardConnectBaseQueryInteraction<T> where T : BaseWebResponse, new()
    {
        #region Constants
        protected const string UriPartSeparator = "/";
        #endregion

        #region Private Properties
        #endregion

        #region Flow Control

        public T PerformQuery()
        {
            // Blocks until the query finishes. The awaits inside use ConfigureAwait(false), so
            // their continuations do not need the caller's synchronization context, and blocking
            // here does not wait on itself.
            return PerformQueryAsync().Result;
        }

        protected virtual string BuildUriParameters()
        {
            // For merchant id M1 and key K1 this gives M1/K1.
            return string.Format("{0}{1}{2}", MerchantProperties.MerchantId, UriPartSeparator, MerchantProperties.MerchantKey);
        }

        private async Task<T> PerformQueryAsync()
        {
            string responseContent;

            T responseObject;

            try
            {
                using (var httpClient = new HttpClient())
                {
                    var httpResponseMessage = await httpClient
                        .GetAsync(ConnectionHelper.ApiEndpointUri + ActionVerb + UriPartSeparator + BuildUriParameters())
                        .ConfigureAwait(continueOnCapturedContext: false);

                    responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                    // A body that comes with an error status is still parsed. An empty or literal
                    // null body gives null here, so the next line throws and the catch below
                    // reports it.
                    responseObject = JsonConvert.DeserializeObject<T>(responseContent);

                    responseObject.IsSuccessStatusCode = httpResponseMessage.IsSuccessStatusCode;
                }
            }
            catch (Exception e)
            {
                responseObject = new T
                    {
                        IsSuccessStatusCode = false,
                        errormessage = e.ToString()
                    };
            }

            return responseObject;
        }
        #endregion
        #region Properties and Indexers

        protected string ActionVerb { get; private set; }

        protected MerchantProperties MerchantProperties { get; private set; }

        #endregion

        protected CardConnectBaseQueryInteraction(string actionVerb, MerchantProperties merchantProperties)
        {
            ActionVerb = actionVerb;

            MerchantProperties = merchantProperties;
        }
    }
}
