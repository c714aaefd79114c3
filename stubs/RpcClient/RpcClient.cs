// Stand-in for the RPC client library, which can't be had here. Only the members that the SDK calls
// are written; commands go to the in-process stand-in of the registration service.
using System.Threading.Tasks;

namespace RpcClient
{
    /// <summary>
    /// Result of a command: Status 0 is success, and Message holds the service's reply.
    /// </summary>
    public sealed class CommandResult
    {
        public int Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Client for one RPC endpoint; only the endpoint of the local registration service answers.
    /// </summary>
    public sealed class RpcClient
    {
        private const string localEndpointName = "HPNetworkRpcEndpoint";
        private readonly string endpointName;

        private RpcClient(string endpointName)
        {
            this.endpointName = endpointName;
        }

        public static RpcClient GetClientForEndpoint(string endpointName)
        {
            return new RpcClient(endpointName);
        }

        /// <summary>
        /// Returns 0 for the local endpoint and a non-zero code for any other.
        /// </summary>
        public int OpenConnection()
        {
            return this.endpointName == localEndpointName ? 0 : 1;
        }

        public Task<CommandResult> ExecuteCommandAsync(string serviceName, uint commandId, string payload)
        {
            return Task.FromResult(RegistrationService.Execute(serviceName, commandId, payload));
        }
    }
}
