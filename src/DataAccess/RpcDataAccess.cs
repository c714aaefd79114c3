/*
 * Sends a registration command to a named remote service through one static RPC client and returns
 * the reply text. RunCommandAsync opens the connection, executes the command with the JSON
 * request, and returns the message only when the status equals RegistrationErrors.HpHsaSuccess. A
 * failed open or any other status throws HsaClientException. IDataAccess lets another
 * implementation take the place of this one.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;
using Ixvevo.Bridge.Client.Exceptions;
using RpcClient;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.DataAccess
{
    public class RpcDataAccess : IDataAccess
    {
        private const string registrationServiceName = "RegistrationService";
        private const string rpcClientEndPointName = "HPNetworkRpcEndpoint";

        private static RpcClient.RpcClient client = RpcClient.RpcClient.GetClientForEndpoint(rpcClientEndPointName);

        public async Task<string> RunCommandAsync(RegistrationCommands command, string requestMessage)
           
        {
            string responseMessage = string.Empty;

            // Only 0 counts as an opened connection; any other result is put into the exception
            // text.
            int openConnectionResult = client.OpenConnection();
            if (openConnectionResult == 0)
            {
                // The command is sent as its enum number, so RegisterWithoutParameters goes out as
                // 1.
                var result = await client.ExecuteCommandAsync(registrationServiceName, (uint)command, requestMessage);
                if (result.Status == RegistrationErrors.HpHsaSuccess)
                {
                    responseMessage = result.Message;
                }
                else
                {
                    // A status missing from ErrorMessages is reported with its code.
                    throw new HsaClientException(RegistrationErrors.ErrorMessages.TryGetValue(result.Status, out string errorMessage) ? errorMessage : "Service returned an unknown status. Code: " + result.Status);
                }
            }
            else
            {
                throw new HsaClientException("Problem while opening connection with custom capability. Code: " + openConnectionResult);
            }
            return responseMessage;
        }
        
    }

    public interface IDataAccess
    {
        Task<string> RunCommandAsync(RegistrationCommands command, string requestMessage);
    }
}
