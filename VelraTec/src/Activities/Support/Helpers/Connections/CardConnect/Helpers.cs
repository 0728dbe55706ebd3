using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelraTec.Activities.Support.Helpers.Connections.CardConnect
{
    public static class Helpers
    {
        /// <summary>
        /// Turns the request into form fields, "name=value" joined by "&amp;". The fields are what
        /// Json.NET writes for the request: JSON names, JsonIgnore members and ShouldSerialize
        /// methods all apply. A null value gives an empty field; an array or object is sent as its
        /// JSON text.
        /// </summary>
        public static string ObjectPropertiesToQueryParameters(object request)
        {
            return string.Join("&", JObject.FromObject(request).Properties().Select(property =>
                Uri.EscapeDataString(property.Name) + "=" + Uri.EscapeDataString(
                    property.Value.Type == JTokenType.Null ? string.Empty
                    : property.Value.Type == JTokenType.String ? (string)property.Value
                    : property.Value.ToString(Formatting.None))));
        }
    }
}
