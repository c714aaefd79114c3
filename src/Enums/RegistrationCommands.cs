namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums
{
    /// <summary>
    /// Command to be run in Custom Capability
    /// </summary>
    public enum RegistrationCommands
    {
        /// <summary>
        /// Register command
        /// </summary>
        RegisterWithParameters = 0,

        /// <summary>
        /// Register Without Parameters command
        /// </summary>
        RegisterWithoutParameters = 1,

        /// <summary>
        /// Value 2 is unused; the explicit numbers are the ids the service expects, not ordinal
        /// positions.
        /// </summary>
        RegisterMcAfee = 3,
        GetMcAfeeConsentFromOobeFile = 4,
    }
   
}
