/*
 * Checks how RegistrationHelper builds requests and turns replies into enum values, without
 * running a service. FakeDataAccess records the command and request it receives and always returns
 * a fixed reply. The tests then inspect the helper's results or the recorded request.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.DataAccess;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Tests
{
    /// <summary>
    /// The rules RegistrationHelper applies to requests and replies, with a fake data access.
    /// </summary>
    public sealed class ReplyRuleTests
    {
        /// <summary>
        /// A reply that is only whitespace and an object with no "result" both map to Unknown, for
        /// registration and for consent alike.
        /// </summary>
        [Theory]
        [InlineData(" ")]
        [InlineData("{}")]
        public async Task BlankReplyOrMissingResultGivesUnknown(string reply)
        {
            RegistrationHelper helper = new RegistrationHelper(new FakeDataAccess(reply));

            Assert.Equal(RegistrationTransmission.Unknown, await helper.RegisterAsync());
            Assert.Equal(ConsentState.Unknown, await helper.GetMcAfeeConsentFromOobeFile());
        }

        [Fact]
        public async Task UndefinedResultThrows()
        {
            // The service only sends codes 0 to 3, so 4 makes both jobs throw instead of returning
            // a value.
            RegistrationHelper helper = new RegistrationHelper(new FakeDataAccess("{\"result\": 4}"));

            await Assert.ThrowsAsync<InvalidOperationException>(() => helper.RegisterAsync());
            await Assert.ThrowsAsync<InvalidOperationException>(() => helper.GetMcAfeeConsentFromOobeFile());
        }

        [Fact]
        public async Task RegisterMcAfeeSendsEmailWithNullNames()
        {
            FakeDataAccess dataAccess = new FakeDataAccess("{\"result\": 0}");

            await new RegistrationHelper(dataAccess).RegisterMcAfee("ann@example.com");

            Assert.Equal(RegistrationCommands.RegisterMcAfee, dataAccess.Command);
            JObject request = JObject.Parse(dataAccess.Request);
            Assert.Equal("ann@example.com", (string)request["email"]);
            // These names must be present with an explicit JSON null. If one were left out,
            // request[name] would be null and reading .Type would throw.
            foreach (string name in new[] { "firstName", "lastName", "emailConsent", "countryCode" })
            {
                Assert.Equal(JTokenType.Null, request[name].Type);
            }
        }

        /// <summary>
        /// Only the last call is kept, because each call overwrites Command and Request.
        /// </summary>
        private sealed class FakeDataAccess : IDataAccess
        {
            private readonly string reply;

            public FakeDataAccess(string reply)
            {
                this.reply = reply;
            }

            public RegistrationCommands Command { get; private set; }

            public string Request { get; private set; }

            public Task<string> RunCommandAsync(RegistrationCommands command, string requestMessage)
            {
                this.Command = command;
                this.Request = requestMessage;
                // The same reply is returned whatever the command or request.
                return Task.FromResult(this.reply);
            }
        }
    }
}
