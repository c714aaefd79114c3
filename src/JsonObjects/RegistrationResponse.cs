using Newtonsoft.Json;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;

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
        private int result = (int)RegistrationTransmission.Unknown;

        public RegistrationResponse()
        {
            //Empty Constructor
        }
    }
}
