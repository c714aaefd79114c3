/*
 * Holds the status codes the registration service can return and maps each failure code to a short
 * message. RpcDataAccess compares a reply's status with HpHsaSuccess and looks up any other status
 * in ErrorMessages.
 */
using System.Collections.Generic;
using Ixvevo.Bridge.Client.Error;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums
{
    public sealed class RegistrationErrors
    {
        /// <summary>
        /// These must stay above ErrorMessages because static initializers run in order. If they
        /// moved below it, all three keys would still be 0 and the duplicate key would throw.
        /// </summary>
        public static int HpHsaSuccess = ErrorParser.ServiceApplicationErrorCode(0);
        public static int FunctionNotFoundError = ErrorParser.ServiceApplicationErrorCode(1);
        public static int InternalError = ErrorParser.ServiceApplicationErrorCode(2);
        public static int JsonParserError = ErrorParser.ServiceApplicationErrorCode(3);

        /// <summary>
        /// Any status not listed here is reported by RpcDataAccess as HsaClientException with its code.
        /// </summary>
        public static Dictionary<int, string> ErrorMessages = new Dictionary<int, string>()
        {
            { RegistrationErrors.FunctionNotFoundError, "function is not supported" },
            { RegistrationErrors.InternalError, "internal service error" },
            { RegistrationErrors.JsonParserError, "json parser error" }
        };
    }
}
