/*
 * Consent answers numbered upward from No = 0 to NotFound = 3.
 */
namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums
{
    public enum ConsentState
    {
        No = 0,
        Yes,
        Unknown,
        NotFound,
    }
}
