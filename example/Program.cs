/*
 * Runs one registration job chosen by the first command-line argument and prints the value it
 * returns. Main checks the argument count and verb, awaits the matching RegistrationHelper call,
 * and writes the result to the console. It exits with 0 on success and 1 on bad usage or an
 * HsaClientException.
 */
using System;
using System.Threading.Tasks;
using Ixvevo.Bridge.Client.Exceptions;

namespace Ixvevo.Bridge.Client.SDKs.RegistrationSDK.Example
{
    /// <summary>
    /// Example caller of the SDK: runs one job from the command line and prints the value it returns.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            RegistrationHelper helper = new RegistrationHelper();
            try
            {
                object value;
                // Six arguments means "register" followed by the five fields, in the order first
                // name, last name, email, email consent and country code.
                if (args.Length == 6 && args[0] == "register")
                {
                    value = await helper.RegisterAsync(args[1], args[2], args[3], args[4], args[5]);
                }
                else if (args.Length == 1 && args[0] == "register")
                {
                    value = await helper.RegisterAsync();
                }
                else if (args.Length == 2 && args[0] == "mcafee")
                {
                    value = await helper.RegisterMcAfee(args[1]);
                }
                else if (args.Length == 1 && args[0] == "consent")
                {
                    value = await helper.GetMcAfeeConsentFromOobeFile();
                }
                else
                {
                    // Any other count or verb lands here, for example "register Ann", which has
                    // two arguments.
                    Console.Error.WriteLine("usage: register [FIRSTNAME LASTNAME EMAIL EMAILCONSENT COUNTRYCODE] | mcafee EMAIL | consent");
                    return 1;
                }
                // The value is printed through ToString, so an enum result shows its member name,
                // such as WebServiceAckedAndAccepted.
                Console.WriteLine(value);
                return 0;
            }
            catch (HsaClientException exception)
            {
                // Only HsaClientException is caught, so other exceptions, such as
                // InvalidOperationException for an undefined result, leave Main unhandled.
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
        }
    }
}
