using Newtonsoft.Json;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.JsonObjects
{
    /// <summary>
    /// This class serialize and deserializes consent state Json objects.
    /// </summary>
    public sealed class ConsentStateResponse
    {
        [JsonProperty(PropertyName = "result")]
        public int Result { get { return result; } set { result = value; } }
        /// <summary>
        /// Defaults to 2 so a reply lacking "result" deserializes as ConsentState.Unknown.
        /// </summary>
        private int result = (int)ConsentState.Unknown;

        public ConsentStateResponse()
        {
            //Empty constructor
        }
    }
}
