using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace RALVIDOR.Cloud.ExtAPIDemo.Tests
{
    /// <summary>
    /// Runs the built tool as a child process in a fresh temporary working directory,
    /// feeding its standard input and reading its output as a user does in a terminal
    /// </summary>
    public sealed class ToolProcess
    {
        /// <summary>
        /// Working directory of the tool, where it keeps Config.xml
        /// </summary>
        public string WorkingDirectory { get; } = Directory.CreateTempSubdirectory("ExtAPIDemo").FullName;

        /// <summary>
        /// Runs the tool under script(1), which gives it the terminal that Console.ReadKey needs
        /// </summary>
        public bool InTerminal { get; set; }

        /// <summary>
        /// Path of a file in the working directory
        /// </summary>
        public string PathOf(string fileName) => Path.Combine(WorkingDirectory, fileName);

        /// <summary>
        /// Writes Config.xml before the tool starts
        /// </summary>
        public void WriteConfig(ToolConfig config)
        {
            using (var stream = File.Create(PathOf("Config.xml")))
            {
                new XmlSerializer(typeof(ToolConfig)).Serialize(stream, config);
            }
        }

        /// <summary>
        /// Reads Config.xml as the tool left it
        /// </summary>
        public ToolConfig ReadConfig()
        {
            using (var stream = File.OpenRead(PathOf("Config.xml")))
            {
                return (ToolConfig)new XmlSerializer(typeof(ToolConfig)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Starts the tool, types each line at its prompts and returns all it printed
        /// </summary>
        public string Run(params string[] inputLines)
        {
            var toolPath = Path.Combine(AppContext.BaseDirectory, "RALVIDOR.Cloud.ExtAPIDemo.dll");
            // script -q stays quiet, -e passes on the tool's exit code, and -c runs the command.
            // The transcript goes to /dev/null, so no typescript file is left behind.
            var startInfo = new ProcessStartInfo(InTerminal ? "script" : "dotnet", InTerminal ? $"-qec \"dotnet '{toolPath}'\" /dev/null" : toolPath)
            {
                WorkingDirectory = WorkingDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            using (var process = Process.Start(startInfo))
            {
                // Both streams are read asynchronously before input is written, so a full output
                // pipe cannot block the tool while the test waits to write.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                // All lines are written at once and then the input is closed. Once the last line
                // is used up, the tool sees end of input instead of waiting.
                process.StandardInput.Write(string.Join("\n", inputLines) + "\n");
                process.StandardInput.Close();

                // After 120 seconds the tool is killed. Its streams then close, so the reads below
                // still complete.
                if (!process.WaitForExit(120000))
                {
                    process.Kill(true);
                }

                // Standard error follows all of standard output, so the order between the two is
                // lost. Checks for Unhandled exception still see both.
                return output.Result + error.Result;
            }
        }
    }
}
