using System.IO;
using System.Xml.Serialization;

namespace RALVIDOR.Cloud.ExtAPIDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            // Verify the tool has been setup and requests can be made
            Menu.MainMenu MainMenu = Menu.MainMenu.Singleton();

            // Written only when absent, so an existing file with edited settings is never
            // overwritten.
            if (!File.Exists(MainMenu.ConfigFilePath))
            {
                // Generate default config file
                ToolConfig toolConfig = new ToolConfig();
                // XmlSerializer needs ToolConfig's public parameterless constructor and writes
                // every public read/write property, defaults included.
                XmlSerializer serializer = new XmlSerializer(toolConfig.GetType());

                using (FileStream fs = File.Create(MainMenu.ConfigFilePath))
                {
                    serializer.Serialize(fs, toolConfig);
                    fs.Close();
                }
            }


            // Reached whether the file was just created or already existed.
            MainMenu.DisplayMenu();
        }
    }

    /// <summary>
    /// Configuration container for ease of access across the menu and supplied API calls
    /// </summary>
    public class ToolConfig
    {
        /// <summary>
        /// Target base address to send requests to, IE https://frc-api.firstinspires.org/
        /// </summary>
        public string BaseAddress { get; set; }

        /// <summary>
        /// Current FRC Events API version, IE "v2.0"
        /// </summary>
        public string ApiVersion { get; set; }

        /// <summary>
        /// Current year of the season being simulated, IE "2016"
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// API Username credential
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// API Access token credential
        /// </summary>
        public string AuthorizationToken { get; set; }

        /// <summary>
        /// Concatenated username:authtoken seperated by a special character
        /// Encoded in a Base64 string
        /// </summary>
        public string AuthorizationKey { get; set; }

        /// <summary>
        /// Directory where output text files will be written
        /// </summary>
        public string ResponseObjectOutputFileDirectory { get; set; }

        /// <summary>
        /// Initialize default configuration settings
        /// </summary>
        public ToolConfig()
        {
            // The trailing '/' is required: request paths are relative and Uri resolution drops
            // the last base segment without it.
            BaseAddress = @"https://frc-api.firstinspires.org/";
            ApiVersion = "v2.0";
            // Year is text and goes straight into every request path.
            Year = "2020";
            Username = "";
            AuthorizationToken = "";
            // AuthorizationKey is sent as the Basic credential as it stands; nothing here derives
            // it from Username and AuthorizationToken.
            AuthorizationKey = "";
            ResponseObjectOutputFileDirectory = "";
        }
    }
}
