/*
 * Runs the tool with no server to check its menus and its Config.xml handling. Each test gets its
 * own ToolProcess and temporary folder, and writes Config.xml itself where it needs a starting
 * state.
 */
using System.Xml.Linq;
using Xunit;

namespace RALVIDOR.Cloud.ExtAPIDemo.Tests
{
    /// <summary>
    /// Jobs of the tool that need no server
    /// </summary>
    public class ToolMenuTests
    {
        private readonly ToolProcess tool = new ToolProcess();

        [Fact]
        public void FirstStartWritesDefaultConfigAndOffersOnlyToolConfiguration()
        {
            // The new folder has no Config.xml yet, so the tool is expected to write a default one
            // and offer only Tool Configuration.
            var output = tool.Run("EXIT");

            Assert.Equal(new ToolConfig().BaseAddress, tool.ReadConfig().BaseAddress);
            Assert.Contains("Tool configuration incomplete", output);
            Assert.Contains("1 - Tool Configuration", output);
            Assert.DoesNotContain("2 - Make API Request", output);
        }

        [Fact]
        public void ValueTypedInToolConfigurationIsSaved()
        {
            // Configuration item 4 is expected to edit Username, and the typed value to be saved
            // to Config.xml.
            tool.Run("1", "4", "alice", "EXIT");

            Assert.Equal("alice", tool.ReadConfig().Username);

            // MENU at the property editor or the configuration menu; the main menu it opens returns after 1, 99
            tool.Run("1", "4", "MENU", "1", "99", "EXIT");
            Assert.Equal("alice", tool.ReadConfig().Username);
            Assert.DoesNotContain("Unhandled exception", tool.Run("1", "MENU", "1", "99", "EXIT"));
        }

        [Fact]
        public void GenerateAuthorizationKeyEncodesUsernameAndToken()
        {
            tool.WriteConfig(new ToolConfig { Username = "alice" });
            // Without a token, X is expected to refuse and leave AuthorizationKey unset.
            Assert.Contains("AuthorizationToken has not been set", tool.Run("1", "X", "EXIT"));
            Assert.Equal("", tool.ReadConfig().AuthorizationKey);

            tool.WriteConfig(new ToolConfig { Username = "alice", AuthorizationToken = "secret" });
            tool.Run("1", "X", "EXIT");
            // The key is Base64 of the username, a colon and the token: alice:secret here.
            Assert.Equal(HelperFunctions.Base64Encode("alice:secret"), tool.ReadConfig().AuthorizationKey);
        }

        [Fact]
        public void InvalidMainMenuChoiceShowsMainMenuAgain()
        {
            tool.WriteConfig(new ToolConfig { Username = "alice", AuthorizationToken = "secret" });

            var output = tool.Run("abc", "1", "99", "EXIT");

            // Cutting the output at the message makes the check look only at what was printed
            // after it.
            var afterMessage = output.Substring(output.IndexOf("Not a valid input."));
            Assert.Contains("4 - Generate Request Config Sample file", afterMessage);
            Assert.DoesNotContain("Unhandled exception", output);
        }

        [Fact]
        public void GenerateRequestConfigSampleFileWritesSampleInWorkingDirectory()
        {
            tool.WriteConfig(new ToolConfig { Username = "alice", AuthorizationToken = "secret" });

            tool.Run("4", "EXIT");

            var sample = XDocument.Load(tool.PathOf("ApiRequestConfig_Sample.xml"));
            Assert.Equal("GetTeamListings", sample.Root.Element("EndpointName").Value);
        }
    }
}
