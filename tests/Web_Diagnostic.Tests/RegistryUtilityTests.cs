/*
 * Checks that EnableDebugFile returns DirectoryDoesNotExist for a log folder inside the fixture's
 * scratch folder that was never created.
 */
using System.IO;
using Xunit;

namespace Web_Diagnostic.Tests
{
    [Collection("Host")]
    public class RegistryUtilityTests
    {
        private readonly HostFixture _Host;

        public RegistryUtilityTests(HostFixture host)
        {
            _Host = host;
        }

        [Fact]
        public void EnableDebugFile_RefusesAMissingFolder()
        {
            Assert.Equal(LogResults.DirectoryDoesNotExist,
                new RegistryUtility().EnableDebugFile(Path.Combine(_Host.Root, "missing"), "run"));
        }
    }
}
