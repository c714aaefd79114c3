using Newtonsoft.Json;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.JsonObjects
{
    /// <summary>
    /// This class serialize and deserializes registration response Json objects.
    /// </summary>
    public sealed class RegistrationResponse
    {
        [JsonProperty(PropertyName = "result")]
        public int Result { get { return result; } set { result = value; } }
        /// <summary>
        /// Defaults to 99 so a reply lacking "result" deserializes as
        /// RegistrationTransmission.Unknown.
        /// </summary>
        private int result = 99;

        public RegistrationResponse()
        {
            //Empty Constructor
        }
    }
}
