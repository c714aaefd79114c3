using System;

namespace Ixvevo.Bridge.Client.Exceptions
{
    /// <summary>
    /// Thrown when the service cannot be reached or reports a failure.
    /// </summary>
    public class HsaClientException : Exception
    {
        /// <summary>
        /// Creates the exception with the message to show the caller.
        /// </summary>
        /// <param name="message">What went wrong</param>
        public HsaClientException(string message) : base(message)
        {
        }
    }
}
