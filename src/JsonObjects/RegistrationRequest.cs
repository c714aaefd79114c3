/*
 * Carries registration details that are serialized to JSON for the service, with each property
 * written under the name given in its JsonProperty attribute.
 */
using Newtonsoft.Json;
namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.JsonObjects
{
    /// <summary>
    /// This class serialize and deserializes reistration request Json objects.
    /// </summary>
    public sealed class RegistrationRequest
    {
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
        [JsonProperty(PropertyName = "emailConsent")]
        public string EmailConsent { get; set; }
        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Properties left unset stay null, and the default serializer settings write them as null
        /// rather than omitting them.
        /// </summary>
        public RegistrationRequest()
        {
            //Empty constructor
        }
    }
}
