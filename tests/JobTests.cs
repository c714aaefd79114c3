/*
 * Runs each job end to end through RegistrationHelper or RpcDataAccess against the in-process
 * registration service. The service finds its folder through REGISTRATION_SERVICE_DIR, which the
 * constructor sets and Dispose clears. Assertions then read the files the service wrote in that
 * folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Ixvevo.Bridge.Client.Exceptions;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.DataAccess;
using Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Enums;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Tests
{
    /// <summary>
    /// Each job of the SDK through its public entry points and the stand-in service, in a fresh folder.
    /// These tests share REGISTRATION_SERVICE_DIR, so they stay in this one class and never run in parallel.
    /// </summary>
    public sealed class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty temporary
        /// folder.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public JobTests()
        {
            // The service reads this variable on every command, so registrations.jsonl and
            // oobe.json are written and read here.
            Environment.SetEnvironmentVariable("REGISTRATION_SERVICE_DIR", this.folder);
        }

        public void Dispose()
        {
            // The variable is cleared so later code does not point at a deleted folder; without
            // it, the service falls back to the current directory.
            Environment.SetEnvironmentVariable("REGISTRATION_SERVICE_DIR", null);
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public async Task RegisterWithDetailsSendsTheFiveFields()
        {
            RegistrationTransmission result = await new RegistrationHelper().RegisterAsync("Ann", "Lee", "ann@example.com", "true", "GB");

            Assert.Equal(RegistrationTransmission.WebServiceAckedAndAccepted, result);
            // Assert.Single checks that exactly one line was appended. The service also adds a
            // "command" field, which this test does not check.
            JObject line = JObject.Parse(Assert.Single(File.ReadAllLines(Path.Combine(this.folder, "registrations.jsonl"))));
            Assert.Equal("Ann", (string)line["firstName"]);
            Assert.Equal("Lee", (string)line["lastName"]);
            Assert.Equal("ann@example.com", (string)line["email"]);
            Assert.Equal("true", (string)line["emailConsent"]);
            Assert.Equal("GB", (string)line["countryCode"]);
        }

        [Fact]
        public async Task RegisterWithoutDetailsIsAccepted()
        {
            Assert.Equal(RegistrationTransmission.WebServiceAckedAndAccepted, await new RegistrationHelper().RegisterAsync());
        }

        [Fact]
        public async Task RegisterMcAfeeIsAccepted()
        {
            Assert.Equal(RegistrationTransmission.WebServiceAckedAndAccepted, await new RegistrationHelper().RegisterMcAfee("ann@example.com"));
        }

        [Fact]
        public async Task ConsentIsReadFromOobeFile()
        {
            // A JSON true makes the service answer with result 1, which the helper reports as
            // ConsentState.Yes.
            File.WriteAllText(Path.Combine(this.folder, "oobe.json"), "{\"mcafeeConsent\": true}");

            Assert.Equal(ConsentState.Yes, await new RegistrationHelper().GetMcAfeeConsentFromOobeFile());
        }

        [Fact]
        public async Task ServiceFailureThrowsWithItsMessage()
        {
            // "not json" fails to parse in the service and yields status 3. RunCommandAsync turns
            // that status into an exception carrying the message checked below.
            HsaClientException exception = await Assert.ThrowsAsync<HsaClientException>(
                () => new RpcDataAccess().RunCommandAsync(RegistrationCommands.RegisterWithoutParameters, "not json"));

            Assert.Equal("json parser error", exception.Message);
        }
    }
}
