using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using Newtonsoft.Json;


namespace VelraTec.Activities.CardConnectInteraction
{
    using VelraTec.Activities.Support.Helpers.Connections.CardConnect;
    using System.Linq;

    /// <summary>
    /// Posts request T as form-encoded fields to the path named by its ActionVerb and parses
    /// the JSON reply into U.
    /// </summary>
    public class CardConnectInteraction<T, U> where T : BaseCardConnectRequest where U : BaseCardConnectResponse, new()
    {
        #region Private Properties

        #endregion

        #region Flow Control

        /// <summary>
        /// Blocks on the async call. ConfigureAwait(false) inside keeps the continuations off the
        /// caller's context.
        /// </summary>
        internal U ExecuteTransaction()
        {
            return ExecuteTransactionAsync().Result;
        }

        private async Task<U> ExecuteTransactionAsync()
        {
            string responseContent;

            U responseObject;

            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The helper turns the request's properties into form fields, and the body is
                    // sent as UTF-8.
                    var content = new StringContent(Helpers.ObjectPropertiesToQueryParameters(Request), Encoding.UTF8, "application/x-www-form-urlencoded");

                    // No separator is added between the endpoint and the action indicator.
                    var httpResponseMessage = await httpClient.PostAsync(ConnectionHelper.ApiEndpointUri + Request.ActionVerb, content)
                        .ConfigureAwait(continueOnCapturedContext: false);

                    responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                    responseObject = JsonConvert.DeserializeObject<U>(responseContent);

                    responseObject.IsSuccessStatusCode = httpResponseMessage.IsSuccessStatusCode;
                    // This is true only when the reply's headers include one named exactly
                    // "DidError" whose first value is the string "True". A missing header or any
                    // other value, such as "true", gives false. HttpClient files such a header
                    // under the message's headers, not its content's, so both are searched.
                    responseObject.DidError = httpResponseMessage.Headers.Concat(httpResponseMessage.Content.Headers)
                                                .Where(header => header.Key is "DidError")
                                                .Select(header => header.Value)
                                                .SingleOrDefault()
                                                ?.FirstOrDefault() is "True";
                }
            }
            catch (Exception exception)
            {
                // Any failure comes back as a response object with the exception text, never as a
                // thrown exception.
                responseObject = new U
                    {
                        IsSuccessStatusCode = false,
                        errormessage = exception.ToString()
                    };
            }

            return responseObject;
        }
        #endregion
        #region Properties and Indexers

        /// <summary>
        /// The <see cref="Request"/> to which this <see cref="CardConnectInteraction{T,U}"/>
        /// is associated
        /// </summary>
        protected T Request { get; private set; }

        /// <summary>
        /// The <see cref="VelraTec.Activities.Support.DTO.Eft.Bolt.MerchantProperties"/> to which the interaction is associated
        /// </summary>
        protected MerchantProperties MerchantProperties { get; private set; }

        #endregion

        #region Construction and Finalization
        internal CardConnectInteraction(T request, MerchantProperties merchantProperties)
        {
            Request = request;
            MerchantProperties = merchantProperties;
        }
        #endregion
    }
}
