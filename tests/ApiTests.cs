/*
 * Exercises the static API calls against the licence server shared by the test collection and
 * asserts the answers that server gives. The server keeps licences in memory for the whole
 * collection, so these tests see each other's registrations.
 */
using BrariLor.License;
using System;
using System.Linq;
using Xunit;

namespace Tests
{
    [Collection("LicenseServer")]
    public class ApiTests
    {
        private readonly LicenseServerFixture server;

        public ApiTests(LicenseServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void VersionCheckHoldsOnlyForTheServersVersionOfTheSoft()
        {
            // The expected results follow from the softs.json file that the server returns for
            // softs.php.
            Assert.True(API.VersionCheck("Example", "1.0"));
            Assert.False(API.VersionCheck("Example", "0.9"));
            Assert.False(API.VersionCheck("Unknown", "1.0"));
        }

        [Fact]
        public void RegistorLicensesResetAndRemoveManageALicence()
        {
            Assert.False(API.Registor("admin@example.com", "Unknown"));
            Assert.True(API.Registor("admin@example.com", "Example"));
            // The server gives each licence a random password, so the licence is found by mail
            // address. Single throws if this address was already registered on the shared server.
            var license = API.Licenses("Example").Single(l => l.mailaddress == "admin@example.com");
            Assert.True(API.Reset(license.index));
            Assert.True(API.Remove(license.index));
            // The server answers "1" only for an index it still holds, so after removal both calls
            // must fail.
            Assert.False(API.Reset(license.index));
            Assert.False(API.Remove(license.index));
            Assert.DoesNotContain(API.Licenses("Example"), l => l.index == license.index);
        }

        [Fact]
        public void AuthenticationIsRefusedAndSendsThePcid()
        {
            Assert.False(API.Authentication("user@example.com", "pw", "Example"));
            Assert.False(API.Authentication2("user@example.com", "pw", "Example", out DateTime firstAccessDateTime));
            // The upper bound is taken after the call returns, so a value of now plus two years
            // computed during the call still falls inside.
            Assert.InRange(firstAccessDateTime, DateTime.Now.AddYears(2).AddMinutes(-1), DateTime.Now.AddYears(2));
            Assert.Matches("license.php\\?.*&pcid=[0-9A-F]{8}&", server.Log);
        }
    }
}
