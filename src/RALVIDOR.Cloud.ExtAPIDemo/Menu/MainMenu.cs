using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace RALVIDOR.Cloud.ExtAPIDemo.Menu
{
    /// <summary>
    /// Class used to represent the main menu of the tool
    /// </summary>
    public sealed class MainMenu : Menu
    {
        /// <summary>
        /// Class reference to the singleton instance of this class
        /// </summary>
        public static MainMenu Singleton()
        {
            return m_Instance;
        }
        
        /// <summary>
        /// Collection to contain options available on the menu and their associated actions (methods)
        /// </summary>
        private Dictionary<int, Tuple<string, Action>> MainMenuOptions { get; set; }

        /// <summary>
        /// Empty constructor 
        /// </summary>
        public MainMenu()
        {
            // Also stores this instance in the shared static MainMenu property, so it is set even
            // if Menu's static constructor read Singleton() before m_Instance was assigned.
            MainMenu = this;
        }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="configPath"></param>
        /// <param name="toolConfigMenu"></param>
        public MainMenu(string configPath = null, ToolConfigurationMenu toolConfigMenu = null)
        {
            // Runs after the parameterless Menu constructor, so a null configPath replaces the
            // default Config.xml path. ToolConfigurationMenu is static, so this replaces the
            // instance every menu uses.
            ToolConfigurationMenu = toolConfigMenu;
            ConfigFilePath = configPath;
        }

        /// <summary>
        /// Implementation of DisplayMenu method for the main menu. Explains and describes the purpose and 
        /// functionality of the tool and presents it to the user
        /// </summary>
        public override void DisplayMenu()
        {
            Console.Clear();

            //Refresh tool configuration object
            var configSerializer = new XmlSerializer(typeof(ToolConfig));
            // The file is read on every display so values saved from the tool configuration menu
            // are picked up; a missing file throws here.
            var reader = new StreamReader(ConfigFilePath);
            Configuration = (ToolConfig)configSerializer.Deserialize(reader);
            reader.Close();

            //Bit of weirdness here.. ApiRequestMenu needs both configuration and the Token for the API
            //in order to execute the GetEventlisting calls - we need an instance of the Api accessor to 
            //make the call to get all events... this is just more convenient
            ApiRequestMenu.Configuration = Configuration;
            // Must follow loading Configuration, since the accessor takes it from this menu;
            // throws NotImplementedException for any accessor type other than
            // FRCEventsAPIv2Accessor.
            SetApiAccessor();

            var options = new StringBuilder();
            options.AppendLine("Welcome to the FRC Events API Testing Tool!");

            //check if config is complete, send to tool config menu if not
            if (string.IsNullOrEmpty(Configuration.Username) ||
                string.IsNullOrEmpty(Configuration.AuthorizationToken) ||
                string.IsNullOrEmpty(Configuration.ApiVersion) ||
                string.IsNullOrEmpty(Configuration.Year))
            {
                options.AppendLine("\nTool configuration incomplete. \nPlease select the menu option for tool configuration and complete the configuration.");
                options.AppendLine($"\n1 - Tool Configuration");

                //display options
                Console.WriteLine(options.ToString());

                //capture user input and perform check for user, at the moment there is only one path here
                DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
                if (userInput == null) //MENU was typed and the main menu it opened has returned
                {
                    return;
                }
                // Only "1" is accepted on this screen; anything else redisplays it.
                if (userInput.Trim() == "1")
                {
                    ToolConfigurationMenu.DisplayMenu();
                }
                else
                {
                    PostMessageAndLoadMenu(MainMenu.DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
                }
            }

            //configuration is set, display main menu options
            else
            {
                options.AppendLine("Current User:\t" + Configuration.Username + "\n");

                //fill the MainMenu with the Main Menu options
                MainMenuOptions = new Dictionary<int, Tuple<string, Action>>
                {
                    {1, new Tuple<string, Action>("Tool Configuration", ToolConfigurationMenu.DisplayMenu)},
                    {2, new Tuple<string, Action>("Make API Request", ApiRequestMenu.DisplayMenu)},
                    {3, new Tuple<string, Action>("Batch Request", BatchRequest)},
                    {4, new Tuple<string, Action>("Generate Request Config Sample file", GenerateSampleRequestConfigFile)}
                };

                //Display options to user
                foreach (var option in MainMenuOptions)
                {
                    options.AppendLine($"{option.Key} - {option.Value.Item1}");
                }

                options.AppendLine("\nType the number of the option you wish to choose and press enter.");

                Console.WriteLine(options.ToString());

                //Capture user input and perform the menu action
                DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
                MenuAction(userInput);
            }
        }

        /// <summary>
        /// Implementation of MenuAction method for the main menu. Recieves user input
        /// from previous menu descision and based on a map displayed in DisplayMenu() method
        /// runs the corresponding Action method for that input
        /// </summary>
        /// <param name="userInput"></param>
        public override void MenuAction(string userInput)
        {
            //no input: MENU was typed and the main menu it opened has returned
            if (userInput == null)
            {
                return;
            }

            //check to ensure that user chosen option is actually mapped to MainMenuOption
            try
            {
                Convert.ToInt32(userInput.Trim());
            }
            catch (Exception)
            {
                PostMessageAndLoadMenu(MainMenu.DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
                return;
            }

            //execute 
            if (MainMenuOptions.TryGetValue(Convert.ToInt32(userInput.Trim()), out var menuItem))
            {
                menuItem.Item2();
            }
            else //No action exists to run, not a valid input 
            {
                PostMessageAndLoadMenu(MainMenu.DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
            }
        }

        /// <summary>
        /// Method to request execution of a batch of API requests via the input of a directory to search for 
        /// ApiRequestConfig files. 
        /// </summary>
        public void BatchRequest()
        {
            Console.Clear();

            //find relevant config files - from path obtained from user
            Console.WriteLine("Please enter a path to a directory containing the request config files.");
            Console.WriteLine("Request Config files must have the following prefix: 'ApiRequestConfig_'");
            // ReadLine returns null at end of input, and Directory.Exists is false for null or
            // empty paths.
            var rqConfigDirectory = Console.ReadLine();

            //if input is an existing directory, do the thing
            if (Directory.Exists(rqConfigDirectory))
            {
                // The sequence is lazy: files are opened and parsed while the loop runs, so a
                // malformed file fails partway through the batch. With no matching files, the main
                // menu is shown before this returns an empty sequence.
                var rqConfigs = LoadBatchRequestConfigFiles(rqConfigDirectory);
                foreach (var rqConfig in rqConfigs)
                {
                    // ToDictionary throws on a null key, so incomplete parameters are dropped;
                    // duplicate names still throw.
                    rqConfig.RequestParameters = rqConfig.RequestParameters
                        .Where(p => p.Name != null && p.Value != null).ToList();

                    //Convert the RequestParameters (List<ApiRequestParameter> to Dictionary<string, object>
                    //to mimic/prepare for ConfigureAndExectute() call and force the API endpoint to output the result to a file
                    //so that we don't use the console window to display this info
                    var parameters = rqConfig.RequestParameters.ToDictionary(x => x.Name, y => y.Value);
                    // Adding fails if a config already holds a parameter named "output to file".
                    parameters.Add("output to file", true);

                    // Any public method of that name qualifies, not only those marked
                    // ApiRequestType; an overloaded name throws AmbiguousMatchException.
                    var method = ApiAccessorType.GetMethod(rqConfig.EndpointName);
                    if (method == null) //no such endpoint, go on with the next request
                    {
                        Console.WriteLine(ApiAccessorType.Name + " does not contain a Public or Static method with name '" + rqConfig.EndpointName + "'.");
                        continue;
                    }

                    // The endpoint menu is shared, so all three values are overwritten for each
                    // request before it runs.
                    ApiEndpointRequestMenu.AccessorMethodName = rqConfig.EndpointName;
                    ApiEndpointRequestMenu.RequestParameters = parameters;
                    ApiEndpointRequestMenu.Configuration = Configuration;
                    ApiEndpointRequestMenu.ConfigureAndExecuteRequest(method, method.GetParameters(), true);
                }

                // Holds the results on screen until the user types; MENU and EXIT are handled
                // inside the prompt.
                DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
            }
            else
            {
                PostMessageAndLoadMenu(DisplayMenu, "Not a valid Directory.\nReturning to main menu...", 1000);
            }
        }

        /// <summary>
        /// Method to be called to auto-generate a sample xml request config file which can be used
        /// as an example to be copied and used with command line tool.
        /// </summary>
        public void GenerateSampleRequestConfigFile()
        {
            var sampleReqConfig = new ApiRequestConfig();
            sampleReqConfig.EndpointName = "GetTeamListings";
            sampleReqConfig.RequestParameters = new List<ApiRequestParameter>();
            sampleReqConfig.RequestParameters.Add(new ApiRequestParameter() { Name = "eventCode", Value = "VAGLE" });
            sampleReqConfig.OutputResponseToFile = false;

            // Written to the current working directory; the name matches the
            // ApiRequestConfig_*.xml pattern the batch loader searches for.
            var filePath = Path.Combine(Directory.GetCurrentDirectory(), "ApiRequestConfig_Sample.xml");

            var serializer = new XmlSerializer(sampleReqConfig.GetType());
            // File.Create overwrites an existing sample file.
            using (var stream = File.Create(filePath))
            {
                serializer.Serialize(stream, sampleReqConfig);
                stream.Close();
            }

            PostMessageAndLoadMenu(DisplayMenu, $"\nGenerated a sample file at {filePath}\nRefreshing Main Menu...", 3000);
        }

        private static readonly MainMenu m_Instance = new MainMenu();
    }
}
