using System;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums
{
    /// <summary>
    /// Type of the transmission with the web service
    /// </summary>
    public enum RegistrationTransmission
    {
        /// <summary>
        /// Service already acknowledged and processed the data.
        /// </summary>
        WebServiceAckedAndAccepted = 0,

        /// <summary>
        /// Service already acknowledge but there was an error, 
        /// please see logging file for the error.
        /// </summary>
        WebServiceAckedButReportedProblem = 1,

        /// <summary>
        /// Some of the steps can not be completed because of an input parameter error.
        /// </summary>
        ArgumentInvalid = 2,

        /// <summary>
        /// Connectivity problem - HSA has network connectivity problem, not able to 
        /// connect to service.
        /// </summary>
        ConnectivityProblem = 3,

        /// <summary>
        /// 99 matches the RegistrationResponse default, so a missing "result" key reads as Unknown,
        /// and it is also what the helper returns for a blank reply.
        /// </summary>
        Unknown = 99
    }
}
