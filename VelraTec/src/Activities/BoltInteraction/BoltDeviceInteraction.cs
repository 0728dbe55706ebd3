using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.Serialize;
using Newtonsoft.Json;
using LORDENIX.Payments.Configuration;
using VelraTec.Configuration;

namespace VelraTec.Activities.BoltInteraction
{
    /// <summary>
    /// Interacts with the Bolt Device
    /// to Request a Payment
    /// </summary>
    /// <typeparam name="T">
    /// Any Request type that inherits
    /// <see cref="BaseBoltRequest"/>
    /// </typeparam>
    /// <typeparam name="U">
    /// Any Response type that inherits
    /// <see cref="BaseBoltResponse"/>
    /// </typeparam>
    public class BoltDeviceInteraction<T, U> where T : BaseBoltRequest where U : BaseBoltResponse, new()
    {
        private string requestUriString;

        /// <summary>
        /// Any object that inherits from <see cref="BaseBoltRequest"/>
        /// </summary>
        protected T Request { get; private set; }

        /// <summary>
        /// Should return the Version Number, in the following format,
        /// including the prefixing "/"
        /// "/v1.1"
        /// or
        /// "/v1.14"
        /// See the API Reference for more information
        /// </summary>
        protected virtual string ApiVersionNumberUriPart { get; }

        /// <summary>
        /// Contains the Merchant Properties required
        /// to connect to the Bolt Device
        /// </summary>
        protected MerchantProperties MerchantProperties { get; private set; }
        
        /// <summary>
        /// Sets the Request Variable
        /// </summary>
        /// <param name="request"></param>
        public BoltDeviceInteraction(T request)
        {
            Request = request;
        }

        public BoltDeviceInteraction(T request, MerchantProperties merchantProperties)
        {
            Request = request;
            MerchantProperties = merchantProperties;
        }

        /// <summary>
        /// Performs a Web request to the
        /// Bolt Device and Transfers the request to the
        /// device and waits for a Response to be received.
        /// </summary>
        /// <returns><see cref="U"/></returns>
        public U PerformDeviceInteraction()
        {
            return PerformWebRequest().Result;
        }

        /// <summary>
        /// Performs a Web POST request to the
        /// Bolt Device and Transfers the request to the
        /// device and waits for a Response to be received.
        /// </summary>
        /// <returns><see cref="U"/></returns>
        public async Task<U> PerformWebRequest()
        {
            //Terminal base URL (the configured one when the merchant gives none), version, then the verb
            requestUriString = (MerchantProperties?.BoltDeviceInteractionBaseUrl ?? APIKeyConfiguration.Instance.BoltCardPointeURL) + ApiVersionNumberUriPart + Request.ActionVerb;

            //Serialized JSON Object
            var serializer = new PropertyRenameAndIgnoreSerializer();
            var content = new StringContent(serializer.SerializeObject(Request), Encoding.UTF8, "application/json");

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(requestUriString);
                client.DefaultRequestHeaders.Add("Accept", "application/json");

                //Request and Wait for a Response
                var response = await client.PostAsync("", content).ConfigureAwait(false);
                var responseJson = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<U>(responseJson);
            }
        }
    }
}
