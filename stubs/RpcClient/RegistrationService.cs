// Stand-in for the local registration service, answering in-process for "RegistrationService".
// Its folder is REGISTRATION_SERVICE_DIR, or the current directory where that is unset; it appends
// registrations to registrations.jsonl there (in place of the registration web service) and reads
// the saved consent from oobe.json.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace RpcClient
{
    internal static class RegistrationService
    {
        // The statuses that the SDK's ErrorParser.ServiceApplicationErrorCode gives for codes 0 to 3.
        private const int success = 0;
        private const int functionNotFound = 1;
        private const int internalError = 2;
        private const int jsonParserError = 3;

        internal static CommandResult Execute(string serviceName, uint commandId, string payload)
        {
            if (serviceName != "RegistrationService" || commandId == 2 || commandId > 4)
            {
                return new CommandResult { Status = functionNotFound };
            }
            JsonObject request;
            try
            {
                request = JsonNode.Parse(payload) as JsonObject;
            }
            catch (JsonException)
            {
                request = null;
            }
            if (request == null)
            {
                return new CommandResult { Status = jsonParserError };
            }
            string folder = Environment.GetEnvironmentVariable("REGISTRATION_SERVICE_DIR") ?? Directory.GetCurrentDirectory();
            try
            {
                int result = commandId == 4 ? ReadConsent(folder) : Register(folder, commandId, request);
                return new CommandResult { Status = success, Message = "{\"result\": " + result + "}" };
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return new CommandResult { Status = internalError };
            }
        }

        /// <summary>
        /// Returns 0 (accepted), 2 (argument invalid) or 3 (connectivity problem).
        /// </summary>
        private static int Register(string folder, uint commandId, JsonObject request)
        {
            if (commandId != 1)
            {
                string email = request["email"]?.GetValueKind() == JsonValueKind.String ? (string)request["email"] : null;
                if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                {
                    return 2;
                }
            }
            if (!Directory.Exists(folder))
            {
                return 3;
            }
            request["command"] = commandId;
            File.AppendAllText(Path.Combine(folder, "registrations.jsonl"), request.ToJsonString() + "\n");
            return 0;
        }

        /// <summary>
        /// Returns 0 (no), 1 (yes), 2 (unknown) or 3 (not found).
        /// </summary>
        private static int ReadConsent(string folder)
        {
            string path = Path.Combine(folder, "oobe.json");
            if (!File.Exists(path))
            {
                return 3;
            }
            string text = File.ReadAllText(path);
            try
            {
                JsonValueKind? consent = (JsonNode.Parse(text) as JsonObject)?["mcafeeConsent"]?.GetValueKind();
                return consent == JsonValueKind.True ? 1 : consent == JsonValueKind.False ? 0 : 2;
            }
            catch (JsonException)
            {
                return 2;
            }
        }
    }
}
