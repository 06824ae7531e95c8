/*
 * Exercises the tool's request jobs end to end: each test writes Config.xml from server.Config,
 * runs the built tool with the lines a user would type, and checks the printed text or the
 * response files. The StandInServer comes through IClassFixture, so xUnit starts one server
 * process for all tests of the class and disposes it after them. Each test gets a new class
 * instance, so a new ToolProcess with its own temporary folder. WriteRequestConfig makes the
 * ApiRequestConfig XML files that the CONFIG prompt and the batch job read.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace RALVIDOR.Cloud.ExtAPIDemo.Tests
{
    /// <summary>
    /// Request jobs of the tool, against the stand-in FRC Events API server
    /// </summary>
    public class RequestTests : IClassFixture<StandInServer>
    {
        // Numbers of the endpoints in the Make API Request menu
        private const string GetEventAlliances = "1", GetEventAwards = "2", GetMatchScoreDetails = "5", GetEventListings = "11", GetTeamListings = "13",
            GetTeamAvatarListings = "15";

        private readonly StandInServer server;
        private readonly ToolProcess tool = new ToolProcess();

        public RequestTests(StandInServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Directory.CreateDirectory returns the folder when it already exists, so every read gives
        /// the same full path, used both in the config and in the file checks.
        /// </summary>
        private string OutputDirectory => Directory.CreateDirectory(tool.PathOf("responses")).FullName;

        /// <summary>
        /// Writes a request file whose only parameter is eventCode and returns its full path to
        /// type at a prompt. The parent folder is created so names like
        /// batch/ApiRequestConfig_1.xml work. File.Create truncates an existing file, so a test can
        /// rewrite the same file with other settings.
        /// </summary>
        private string WriteRequestConfig(string fileName, string endpointName, string eventCode, bool outputResponseToFile = false)
        {
            var path = tool.PathOf(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(ApiRequestConfig)).Serialize(stream, new ApiRequestConfig
                {
                    EndpointName = endpointName,
                    RequestParameters = new List<ApiRequestParameter> { new ApiRequestParameter { Name = "eventCode", Value = eventCode } },
                    OutputResponseToFile = outputResponseToFile
                });
            }
            return path;
        }

        [Fact]
        public void ValidateCredentialsAsksTheServer()
        {
            tool.WriteConfig(server.Config());
            Assert.Contains("Credentials are valid.", tool.Run("1", "V", "EXIT"));

            tool.WriteConfig(server.Config(token: "wrong"));
            Assert.Contains("Could not validate credentials.", tool.Run("1", "V", "EXIT"));
        }

        [Fact]
        public void GetEventListingsPrintsTheRequestedEvent()
        {
            tool.WriteConfig(server.Config());

            // a choice that is not a number, at the endpoint menu and at the parameter menu, then Enter after the response
            var output = tool.Run("2", "abc", GetEventListings, "abc", "1", "NYNY", "X", "");

            Assert.Contains("name: New York City Regional", output);
            Assert.DoesNotContain("code: VAGLE", output);
            Assert.DoesNotContain("Unhandled exception", output);
        }

        [Fact]
        public void ExcludeDistrictTypedAtTheParameterMenuReachesGetEventListingsAsABool()
        {
            tool.WriteConfig(server.Config());

            var output = tool.Run("2", GetEventListings, "4", "true", "X", "EXIT");

            Assert.Contains("name: New York City Regional", output);
            Assert.DoesNotContain("code: VAGLE", output);
            // "yes" parses as no bool, so it is expected to be refused at the menu. The final
            // empty line answers the prompt left open.
            output = tool.Run("2", GetEventListings, "4", "yes", "X", "");
            Assert.Contains("Not a valid input.", output);
            Assert.DoesNotContain("Unhandled exception", output);
        }

        [Fact]
        public void GetTeamListingsJoinsQueryParametersAndListsOnlyMatchingTeams()
        {
            tool.WriteConfig(server.Config());

            var output = tool.Run("2", GetTeamListings, "3", "CHS", "4", "VA", "X", "EXIT");

            Assert.Contains(server.BaseAddress + "v2.0/2020/teams?districtCode=CHS&state=VA", output);
            Assert.Contains("teamNumber: 1086", output);
            Assert.DoesNotContain("teamNumber: 1629", output); // CHS, but in MD
            Assert.DoesNotContain("teamNumber: 33", output); // FIM
        }

        [Fact]
        public void AwardsPathAndAvatarsPageFollowTheParametersGiven()
        {
            tool.WriteConfig(server.Config());

            var output = tool.Run("2", GetEventAwards, "2", "1796", "X", "EXIT");
            Assert.Contains(server.BaseAddress + "v2.0/2020/awards/1796", output);
            Assert.Contains("teamNumber: 1796", output);
            Assert.DoesNotContain("teamNumber: 33", output);

            output = tool.Run("2", GetTeamAvatarListings, "3", "2", "X", "EXIT");
            Assert.Contains(server.BaseAddress + "v2.0/2020/avatars?page=2", output);
            Assert.Contains("pageCurrent: 2", output);
        }

        [Fact]
        public void RequestWithoutRequiredParameterIsNotSent()
        {
            tool.WriteConfig(server.Config());

            // Alliances needs an eventCode, so X with none set is expected to stop before any
            // response is printed.
            var output = tool.Run("2", GetEventAlliances, "X", "EXIT");

            Assert.Contains("Missing required parameters.", output);
            Assert.DoesNotContain("Response from request made to", output);
        }

        [Fact]
        public void FailedRequestReturnsToMainMenu()
        {
            tool.WriteConfig(server.Config());

            // a request from the main menu shown after the failure, then Enter after its response and at the prompt left
            var output = tool.Run("2", GetEventAlliances, "1", "NOSUCH", "X", "", "2", GetEventListings, "X", "", "");

            // If the message never appears, IndexOf gives -1 and Substring throws, which fails the
            // test. Menu item 4 appearing after the message proves the main menu was shown again.
            var afterMessage = output.Substring(output.IndexOf("Returning to MainMenu..."));
            Assert.Contains("4 - Generate Request Config Sample file", afterMessage);
            Assert.DoesNotContain("Unhandled exception", output);
        }

        [Fact]
        public void MatchScoreDetailsTakeTheShapeOfTheConfiguredYear()
        {
            tool.WriteConfig(server.Config(year: "2017"));

            // The configured year becomes the season in the URL and, as this test expects, picks
            // the type the score details are read into. Parameter 2 becomes the level segment of
            // the scores path.
            var output = tool.Run("2", GetMatchScoreDetails, "1", "VAHAY", "2", "Qualification", "X", "EXIT");

            Assert.Contains("MatchScores2017", output);
            Assert.Contains("touchpadNear: ReadyForTakeoff", output);
        }

        [Fact]
        public void OutputToFileWritesTheResponseFile()
        {
            tool.WriteConfig(server.Config(outputDirectory: OutputDirectory));
            // The Y or N question reads a single key, which needs a terminal, so the tool runs
            // under script.
            tool.InTerminal = true;

            // F asks Y or N with a single key; X then executes the request
            tool.Run("2", GetEventListings, "1", "VAGLE", "F", "YX", "EXIT");

            // The expected name joins the endpoint name with each parameter written as name=value.
            Assert.Contains("EventListings", File.ReadAllText(Path.Combine(OutputDirectory, "GetEventListings_eventCode=VAGLE.txt")));
        }

        [Fact]
        public void ConfigRunsTheRequestOfTheFileAndWritesTheResponseFileWhenItSaysSo()
        {
            tool.WriteConfig(server.Config(outputDirectory: OutputDirectory));
            var responseFile = Path.Combine(OutputDirectory, "GetEventListings_eventCode=NYNY.txt");

            var requestConfig = WriteRequestConfig("ApiRequestConfig_Event.xml", "GetEventListings", "NYNY");
            // CONFIG takes the path typed next and runs that request. With OutputResponseToFile
            // false, the response is printed and no file is made.
            Assert.Contains("name: New York City Regional", tool.Run("2", GetEventListings, "CONFIG", requestConfig, "EXIT"));
            Assert.False(File.Exists(responseFile));

            requestConfig = WriteRequestConfig("ApiRequestConfig_Event.xml", "GetEventListings", "NYNY", outputResponseToFile: true);
            tool.Run("2", GetEventListings, "CONFIG", requestConfig, "EXIT");
            Assert.Contains("name: New York City Regional", File.ReadAllText(responseFile));

            // A path with no file behind it is expected to give the message. X and the empty line
            // then answer the prompts that follow.
            var output = tool.Run("2", GetEventListings, "CONFIG", tool.PathOf("nowhere.xml"), "X", "");
            Assert.Contains("File does not exist.", output);
            Assert.DoesNotContain("Unhandled exception", output);
        }

        [Fact]
        public void BatchRequestWritesEachResponseToAFileNamedAfterItsEndpoint()
        {
            tool.WriteConfig(server.Config(outputDirectory: OutputDirectory));
            WriteRequestConfig("batch/ApiRequestConfig_1.xml", "GetTeamListings", "VAGLE");
            WriteRequestConfig("batch/ApiRequestConfig_2.xml", "GetEventListings", "VAGLE");
            // This file names an endpoint the tool has no method for. The test expects the lookup
            // error to be printed while the other two response files are still written.
            WriteRequestConfig("batch/ApiRequestConfig_3.xml", "GetNoSuchEndpoint", "VAGLE");

            var output = tool.Run("3", tool.PathOf("batch"), "EXIT");

            Assert.Contains("does not contain a Public or Static method with name 'GetNoSuchEndpoint'", output);

            Assert.Contains("TeamListingTeam", File.ReadAllText(Path.Combine(OutputDirectory, "GetTeamListings_eventCode=VAGLE.txt")));
            Assert.Contains("EventListings", File.ReadAllText(Path.Combine(OutputDirectory, "GetEventListings_eventCode=VAGLE.txt")));
            Assert.Contains("Not a valid Directory.", tool.Run("3", tool.PathOf("nowhere"), "EXIT"));
        }
    }
}
