using Newtonsoft.Json;

namespace VelraTec.Activities.Support.Serialize
{
    /// <summary>
    /// Writes a request as JSON under the names its JsonProperty attributes give, leaving out its
    /// JsonIgnore members.
    /// </summary>
    public class PropertyRenameAndIgnoreSerializer
    {
        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
