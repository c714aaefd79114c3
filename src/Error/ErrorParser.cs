namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// Maps the service's application error codes to the statuses that ExecuteCommandAsync reports.
    /// </summary>
    public static class ErrorParser
    {
        /// <summary>
        /// Returns the status the service reports for its application error code; code 0 is success.
        /// </summary>
        /// <param name="code">Application error code of the service</param>
        public static int ServiceApplicationErrorCode(int code)
        {
            return code;
        }
    }
}
