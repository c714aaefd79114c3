using System;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.DataAccess;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.JsonObjects;
using System.Runtime.Versioning;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK
{
    /// <summary>
    /// Any functionality related to Registration process will be presented in this file.
    /// It has four functions: RegisterAsync (with and without parameters), GetMcAfeeConsentFromOobeFile and RegisterMcAfee.
    /// Check each function documentation for more information about each one.
    /// </summary>
    public sealed class RegistrationHelper
    {
        /// <summary>
        /// Every command goes through this seam, so a test double passed to the internal
        /// constructor replaces the RPC transport entirely.
        /// </summary>
        private IDataAccess dataAccess; 

        /// <summary>
        /// Class default constructor. 
        /// Initialize a DataAccess object.
        /// </summary>
        public RegistrationHelper()
        {
            this.dataAccess = new RpcDataAccess();
        }

        #region methods

        ///<summary>
        /// Register consumer.<br/>
        /// Return the RegistrationTransmission reported by the Custom Capability.
        ///</summary>
        public async Task<RegistrationTransmission> RegisterAsync()
        {
            // This overload sends an empty JSON object as its payload, so the service receives no
            // consumer fields at all.
            string responseMessage = await this.dataAccess.RunCommandAsync(RegistrationCommands.RegisterWithoutParameters, "{}");
            // A blank reply yields RegistrationTransmission.Unknown rather than an exception.
            return this.GetTransmission(responseMessage);
        }

        ///<summary>
        /// Get consent response saved in local machine in oobe file.<br/>
        /// Return ConsentState.Unknown when the response is empty.
        ///</summary>
        public async Task<ConsentState> GetMcAfeeConsentFromOobeFile()
        {
            // A blank reply maps to ConsentState.Unknown; a reply without a "result" key maps to
            // the ConsentStateResponse default, which is also Unknown.
            string responseMessage = await this.dataAccess.RunCommandAsync(RegistrationCommands.GetMcAfeeConsentFromOobeFile, "{}");
            return this.GetConsentState(responseMessage);
        }

        /// <summary>
        /// Register consumer.<br/>
        /// Return RegistrationTransmission.WebServiceAckedAndAccepted, RegistrationTransmission.WebServiceAckedButReportedProblem or
        /// RegistrationTransmission.ConnectivityProblem.
        /// </summary>
        /// <param name="firstName">User first name</param>
        /// <param name="lastName">User last name</param>
        /// <param name="email">User email</param>
        /// <param name="emailConsent">User consent to send promotional emails</param>
        /// <param name="countryCode">Country code</param>
        public async Task<RegistrationTransmission> RegisterAsync(string firstName, string lastName, string email, string emailConsent, string countryCode)
        {
            // First of all we need to build the json file to send to the Custom Capability.
            RegistrationRequest request = new RegistrationRequest()
            {
                FirstName = firstName,
                LastName = lastName,
                Email = email,
                EmailConsent = emailConsent,
                CountryCode = countryCode
            };
            // Fields left null, such as names in RegisterMcAfee, are still written as JSON nulls
            // because no null-handling setting is passed.
            string requestJson = JsonConvert.SerializeObject(request);
            string responseMessage = await this.dataAccess.RunCommandAsync(RegistrationCommands.RegisterWithParameters, requestJson);
            return this.GetTransmission(responseMessage);
        }

        /// <summary>
        /// Register Mcafee with email.<br/>
        /// Return RegistrationTransmission.WebServiceAckedAndAccepted, RegistrationTransmission.WebServiceAckedButReportedProblem or
        /// RegistrationTransmission.ConnectivityProblem.
        /// </summary>
        /// <param name="email">User email</param>
        public async Task<RegistrationTransmission> RegisterMcAfee(string email)
        {
            // First of all we need to build the json file to send to the Custom Capability.
            RegistrationRequest request = new RegistrationRequest()
            {        
                Email = email,
            };
            string requestJson = JsonConvert.SerializeObject(request);
            string responseMessage = await this.dataAccess.RunCommandAsync(RegistrationCommands.RegisterMcAfee, requestJson);
            return this.GetTransmission(responseMessage);
        }
        
        #endregion

        #region constructor tests

        /// <summary>
        /// Used by tests to inject a fake IDataAccess; no null check is made, so a null here fails
        /// on the first command.
        /// </summary>
        internal RegistrationHelper(IDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Transform response from Custom Capability from Json object to RegistrationTransmission.
        /// </summary>
        /// <param name="responseMessage">Message from Custom Capability</param>
        /// <returns>Summary of message as an TransmissionResult object.</returns>
        private RegistrationTransmission GetTransmission(string responseMessage)
        {
            RegistrationTransmission registrationTransmission = RegistrationTransmission.Unknown;
            // Trim throws on a null reply, so callers rely on the data access returning an empty
            // string instead of null.
            if (!responseMessage.Trim().Equals(string.Empty))
            {
                RegistrationResponse response = JsonConvert.DeserializeObject<RegistrationResponse>(responseMessage);
                // The cast itself never fails for any int, so the IsDefined check below is what
                // rejects unsupported codes.
                registrationTransmission = (RegistrationTransmission)response.Result;
                // For example, a result of 4 casts cleanly but is not a defined member, so it
                // throws; 99 is defined and passes as Unknown.
                if (!Enum.IsDefined(typeof(RegistrationTransmission), registrationTransmission))
                {
                    throw new InvalidOperationException(string.Format("value {0} is not supported by the client.", response.Result));
                }
            }
            // Unknown is returned both for a blank reply and for a reply carrying 99 or no
            // "result" key.
            return registrationTransmission;
        }


        /// <summary>
        /// Transform response from Custom Capability from Json object to ConsentState.
        /// </summary>
        /// <param name="responseMessage">Message from Custom Capability</param>
        /// <returns>Summary of message as an ConsentState object.</returns>
        private ConsentState GetConsentState(string responseMessage)
        {

            ConsentState consentState = ConsentState.Unknown;
            if (!responseMessage.Trim().Equals(string.Empty))
            {
                ConsentStateResponse response = JsonConvert.DeserializeObject<ConsentStateResponse>(responseMessage);
                // For example, "result": 3 becomes NotFound, while a missing key keeps the default
                // 2, which is Unknown.
                consentState = (ConsentState)response.Result;
                // Values outside 0 to 3 are rejected here rather than passed on as an undefined
                // enum.
                if (!Enum.IsDefined(typeof(ConsentState), consentState))
                {
                    throw new InvalidOperationException(string.Format("value {0} is not supported by the client.", response.Result));
                }
            }

            return consentState;
        }        
        #endregion
    }
}
