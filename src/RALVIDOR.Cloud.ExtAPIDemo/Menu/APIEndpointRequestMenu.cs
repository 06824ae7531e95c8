using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace RALVIDOR.Cloud.ExtAPIDemo.Menu
{
    /// <summary>
    /// Class to represent the API request menu
    /// </summary>
    public class APIEndpointRequestMenu : Menu
    {
        /// <summary>
        /// Property to get/set the name of the Accessor method completing the API request
        /// </summary>
        public string AccessorMethodName { get; set; }

        /// <summary>
        /// Property to get/set the parameters of the API request
        /// </summary>
        /// <remarks>
        /// If set, value must be a Dictionary of parameter names and object values for the method
        /// specified by <see cref="AccessorMethodName"/>. Names must not contain an * at the end.
        /// Example: { 'eventCode' , 'VAGLE' }
        /// </remarks>
        public Dictionary<string, object> RequestParameters { get; set; }

        /// <summary>
        /// Class reference to the singleton instance of this class
        /// </summary>
        public static APIEndpointRequestMenu Singleton()
        {
            // Never null: m_Instance is a static readonly field that is initialised before first
            // access.
            return m_Instance;
        }

        /// <summary>
        /// Store to identify the MethodInfo associated with the user selected API endpoint
        /// </summary>
        private MethodInfo ApiAccessorMethod { get; set; }

        /// <summary>
        /// Store to identify the collection of ParameterInfo associated with the methods parameters
        /// </summary>
        private ParameterInfo[] ApiAccessorMethodParameters { get; set; }

        /// <summary>
        /// Store to match integers (taken from user input per request parameter) to 
        /// API Request parameters provided by <see cref="ApiAccessorMethodParameters"/>
        /// </summary>
        private Dictionary<int, string> ParameterOptions { get; set; }

        /// <summary>
        /// Base constructor for the APIRequestMenu instance
        /// </summary>
        public APIEndpointRequestMenu()
        {
            // An empty name lets ConfigureAndExecuteRequest adopt the invoked method's name, and
            // the output file name is built from that name.
            AccessorMethodName = "";
            // Starts empty rather than null, so the "Currently set parameters" block stays hidden
            // until something is set.
            RequestParameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Alternative constructor for the APIRequestMenu
        /// </summary>
        /// <param name="accessorMethodName"></param>
        /// <param name="requestParameters"></param>
        public APIEndpointRequestMenu(string accessorMethodName, Dictionary<string, object> requestParameters = null,
            APIRequestMenu apiRequestMenu = null)
        {
            AccessorMethodName = accessorMethodName;
            // May be null. The menu, execute and file-output paths all either check for null or
            // create a new dictionary.
            RequestParameters = requestParameters;

            // The first public constructor is invoked with no arguments, so it must be
            // parameterless or Invoke throws a parameter count mismatch.
            var apiAccessorConstructor = ApiAccessorType.GetConstructors()[0];
            ApiAccessor = (ApiAccessorBase)apiAccessorConstructor.Invoke(new object[] { });
        }

        /// <summary>
        /// Implementation of DisplayMenu method for the APIRequestMenu class. Retrieves the 
        /// MethodInfo instance which represents the API endpoint selected by the user through the 
        /// previous API request menu iteration. Provides user with list of parameters of the method
        /// </summary>
        public override void DisplayMenu()
        {
            Console.Clear();
            var sb = new StringBuilder();

            //Display currently selected API Endpoint to user
            sb.AppendLine("API Endpoint:\t" + AccessorMethodName);
            sb.AppendLine("----------------------------------------------------------");

            //Retrieve MethodInfo instance - used to check all parameters of the method
            ApiAccessorMethod = GetApiAccessorMethod(); 
            if (ApiAccessorMethod == null) //no such method: the API Request Menu shown instead has returned
            {
                return;
            }
            ApiAccessorMethodParameters = ApiAccessorMethod.GetParameters();

            //Display parameters that have been set by the user (if parameters have been set)
            if(RequestParameters != null && RequestParameters.Any())
            {
                sb.AppendLine("\nCurrently set parameters:");
                sb.AppendLine("----------------------------------------------------------");

                //Provide list of currently set Request Parameters to terminal
                foreach (var p in RequestParameters)
                {
                    sb.AppendLine($"{p.Key}:\t{p.Value}");
                }

                sb.AppendLine("----------------------------------------------------------\n");
            }

            //read all parameters of the method
            sb.AppendLine("Below are all request parameters to the API endpoint. Parameters marked with a * are required.");
            // Rebuilt on every display so the option numbers always match what was just printed.
            ParameterOptions = new Dictionary<int, string>();

            //API endpoint has no parameters, api endpoint can be executed right away
            if (!ApiAccessorMethodParameters.Any())
            {
                sb.AppendLine("API Endpoint '" + AccessorMethodName + "' does not contain any parameters.");
            }
            else
            {
                //go through each parameter, add it as an option (number) and display it as an option for the user
                var counter = 1;
                // Out parameters get no number and do not advance the counter, so the numbers stay
                // contiguous. Example: (eventCode, out x, season = null) is listed as 1 -
                // eventCode* and 2 - season.
                foreach (var parameter in ApiAccessorMethodParameters)
                {
                    if (!parameter.IsOut)
                    {
                        ParameterOptions.Add(counter, parameter.Name);
                        // The * is for display only. ParameterOptions stores the bare name, which
                        // is also the RequestParameters key.
                        sb.AppendLine(string.Format("{0} - {1}", counter, parameter.Name + (parameter.HasDefaultValue ? "" : "*")));
                        counter++;
                    }
                }
            }

            //display menu options
            sb.AppendLine("X - Execute request");
            sb.AppendLine("F - Output response object to file");
            sb.AppendLine("CONFIG - Execute request using Request Config file");
            sb.AppendLine("\nType the number of the option you wish to choose and press enter.\n\n");
            Console.WriteLine(sb.ToString());

            //enter prompt at end of menu, then action based on user input
            this.ApiAccessor.Configuration = Configuration;
            DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
            MenuAction(userInput);
        }

        /// <summary>
        /// Implementation of MenuAction method for the APIEndpointRequestMenu class. Receives user input
        /// from previous menu display options and provides an action for the tool to take.
        /// </summary>
        /// <param name="userInput">String representing user selection from previous menu display</param>
        public override void MenuAction(string userInput)
        {
            //no input: MENU was typed and the main menu it opened has returned
            if (userInput == null)
            {
                return;
            }

            var sb = new StringBuilder();

            //User has chosen to execute the request
            if (userInput.Trim() == "X")
            {
                ConfigureAndExecuteRequest(ApiAccessorMethod, ApiAccessorMethodParameters, false);
            }

            //User has chosen to output the result of the request to a file
            else if (userInput.Trim() == "F")
            {
                sb.AppendLine("Would you like to output the response object from this request to a file in the directory defined in Tool Configuration?");
                sb.AppendLine("Press Y or N");
                Console.WriteLine(sb.ToString());

                var key = Console.ReadKey().KeyChar;
                // The dictionary can be null after the alternative constructor, so it is created
                // before the flag is stored.
                RequestParameters = RequestParameters ?? new Dictionary<string, object>();

                // Only an upper-case Y or N is accepted.
                if (key == 'Y')
                {
                    // The flag sits in RequestParameters under a name that no C# parameter can
                    // have, so it never becomes an argument. OutputResponseToFile also leaves it
                    // out of the file name.
                    RequestParameters["output to file"] = true;
                    PostMessageAndLoadMenu(DisplayMenu, "\nParameter successfully saved!\nRefreshing menu...", 1000);
                }
                else if (key == 'N')
                {
                    RequestParameters["output to file"] = false;
                    PostMessageAndLoadMenu(DisplayMenu, "\nParameter successfully saved!\nRefreshing menu...", 1000);
                }
                else
                {
                    PostMessageAndLoadMenu(DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
                }
            }

            //User has chosen to execute the request using a config file. 
            else if (userInput.Trim() == "CONFIG")
            {
                sb.Clear();
                sb.AppendLine("Please enter the path to request config file you wish to use");
                Console.WriteLine(sb.ToString());
                var rqPath = Console.ReadLine();

                ExecuteRequestUsingConfigFile(rqPath);
            }

            //check to ensure that user chosen option is an actual option (is actually available as an option for the endpoint)
            else if (!ApiAccessorMethodParameters.Any())
            {
                PostMessageAndLoadMenu(DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
            }

            //Update Request Parameter Dictionary if user has selected a valid request parameter which
            //an API call is going to be made using (RequestParameters)
            else
            {
                UpdateRequestParameter(userInput, ApiAccessorMethodParameters, ParameterOptions);
            }
        }

        /// <summary>
        /// Method to check the HTTP request currently selected contains the proper information in 
        /// order to be executed.
        /// </summary>
        public void ConfigureAndExecuteRequest(MethodInfo method, ParameterInfo[] methodParams, bool batch)
        {
            if(string.IsNullOrEmpty(AccessorMethodName))
            {
                // A caller that passes a method without first setting the name gets it filled in
                // here. OutputResponseToFile builds the file name from it.
                AccessorMethodName = method.Name;
            }
            SetApiAccessor();

            //check that parameters are set
            if (RequestParameters != null)
            {
                //create list of object (parameter...) to pass to the MethodInfo invoke(...)
                var objectList = new List<object>();

                //Take all parameters defined by the MethodInfo method (to be executed), cycle through them
                //adding each parameter to the objectList (an object is required - we can do this since we 
                //acquire all parameters from the method parameter list)
                foreach (var mp in methodParams)
                {
                    //Attempt to find a matching parameter to the one we are iterating over in the RequestParameters dictionary
                    //This will allow us to configure the call to be made to the API. If not found, we add a 'blank-like' value
                    //depending on the type of the parameter in order not to generate a 'parameter count mismatch' exception on 
                    //execution of the method

                    //We found the parameter that the user has set
                    if (RequestParameters.TryGetValue(mp.Name, out object param))
                    {
                        objectList.Add(param);
                    }

                    //Out parameter has no value associated with it in the RequestParameters dictionary
                    else if(mp.IsOut)
                    {
                        objectList.Add("");
                    }

                    //No parameter - will revert to the default value for the parameter
                    else
                    {
                        objectList.Add(null);
                    }
                }

                //all REQUIRED parameters (parameters without default value set) exist in the RequestParameters dictionary
                //these are parameters whose value MUST be set before executing the request
                if (methodParams.Where(mp => !mp.HasDefaultValue && !mp.IsOut).All(rp => RequestParameters.Any(x => x.Key == rp.Name)))
                {
                    //Special call to the generic GetMatchScoreDetails
                    if (Configuration.ApiVersion == "v2.0" && method.Name == "GetMatchScoreDetails")
                    {
                        //all match score types in the v2 Api version namespace
                        var matchScoresTypes =
                            typeof(v2.ResponseObjects.MatchScores).Assembly.GetTypes().Where(t =>
                                t.GetCustomAttribute(typeof(v2.ResponseObjects.ScoreDetailYear), false) != null);

                        //at least a match score type exists with the Api version
                        if (matchScoresTypes.Any())
                        {
                            //filter out method generic type based on year set in Configuration file
                            var matchScoresType = matchScoresTypes.FirstOrDefault(t =>
                            {
                                var yearAttribute = (v2.ResponseObjects.ScoreDetailYear)t.GetCustomAttribute(typeof(v2.ResponseObjects.ScoreDetailYear), false);
                                // Exact string comparison; the first type whose Year matches wins.
                                return yearAttribute.Year == Configuration.Year;
                            });

                            //the matchScoresType is not set - that means the year set in the config file has not been set
                            if (matchScoresType == null)
                            {
                                // Thrown outside ExecuteRequest's try block, so it propagates to
                                // whoever called this method.
                                throw new NotImplementedException($"Match Score Details for matches in the '{Configuration.Year}' season have not yet been implemented or do not exist.");
                            }

                            method = method.MakeGenericMethod(matchScoresType);
                        }
                    }

                    var response = ExecuteRequest(method, objectList.ToArray(), batch);
                    // In batch mode nothing is printed here. ExecuteRequest only reports requests
                    // whose response it wrote to a file.
                    if (!batch)
                    {
                        Console.Clear();
                        Console.WriteLine(response);
                        DisplayMenuEndPromptAndCaptureUserInput(out string userinput);
                    }
                }

                //Attempted to make API request without setting all required parameters, autoamtically reload menu
                else
                {
                    if (!batch)
                    {
                        PostMessageAndLoadMenu(DisplayMenu, "Missing required parameters.\nRefreshing menu...", 1000);
                    }
                }
            }

            //no parameters have been set yet, do not execute the request since all required
            //parameters have not been set
            else if (methodParams.Where(mp => !mp.HasDefaultValue && !mp.IsOut).Any())
            {
                if(!batch){
                    PostMessageAndLoadMenu(DisplayMenu, "Missing required parameters.\nRefreshing menu...", 1000);
                }
            }

            //Do not need to take in any parameters (everything is set to null or blank), generate list of null objects
            //to represent the parameter list, then make the API request
            else
            {
                var objectList = new List<object>();

                // Every parameter here is optional or out, so null is passed for each one, out
                // parameters included.
                for (int i = 0; i < methodParams.Length; i++)
                {
                    objectList.Add(null);
                }

                var response = ExecuteRequest(method, objectList.ToArray(), batch);
                if (!batch)
                {
                    Console.Clear();
                    Console.WriteLine(response);
                    DisplayMenuEndPromptAndCaptureUserInput(out string userinput);
                }
            }
        }

        /// <summary>
        /// Method to execute API request
        /// </summary>
        /// <param name="method"></param>
        /// <param name="parameters"></param>
        private string ExecuteRequest(MethodInfo method, object[] parameters, bool batch)
        {
            //Obtains the response object from this reflection - keeps all methods in the 
            //ApiAccessor generic
            object response = null;
            try
            {
                // Invoke wraps exceptions thrown by the accessor in TargetInvocationException. The
                // catch below handles any exception the same way.
                response = method.Invoke(ApiAccessor, parameters);
                if (response == null)
                {
                    // A null response is routed to the same failure path as an exception.
                    throw new Exception();
                }

            }
            catch (Exception)
            {
                //Request could not be completed, return to main menu
                DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
                PostMessageAndLoadMenu(MainMenu.DisplayMenu, "Not a valid input.\nReturning to MainMenu...", 3000);
                // Returns before RequestParameters is cleared, so the values set so far survive a
                // failed request.
                return null;
            }

            //Write out the response to the screen
            var output = new StringBuilder();
            output.AppendLine("--------------------------------------------------------------------------------------------------------");
            output.AppendLine($"Response from request made to:\n{parameters[0]}");
            output.AppendLine("--------------------------------------------------------------------------------------------------------\n\n");

            output.Append(HelperFunctions.DeserializeObject<object>(response, response.GetType().Name, "\t"));

            //Write out response to file
            string outputFile = null;
            // A missing key gives null and means no file. Convert.ToBoolean accepts a bool or a
            // "True"/"False" string, and throws FormatException on any other text.
            var outputToFile = RequestParameters?.GetValueOrDefault("output to file");
            var bOutputToFile = outputToFile != null && Convert.ToBoolean(outputToFile);
            if (bOutputToFile)
            {
                // The directory is never created here; it must already exist.
                if (Directory.Exists(Configuration.ResponseObjectOutputFileDirectory))
                {
                    outputFile = OutputResponseToFile(output.ToString());
                    // Appended after the file is written, so the saved file does not contain this
                    // line.
                    output.AppendLine($"Response output to '{outputFile}'");

                    //display results in batch mode
                    if (batch)
                    {
                        Console.WriteLine("---------------------------------------------");
                        Console.WriteLine("Request made to {0}", method.Name);

                        if (outputFile != null)
                        {
                            Console.WriteLine("Response saved to {0}", outputFile);
                        }
                    }
                }

                //error in path to output response object to file
                else
                {
                    output.AppendLine("Directory specified in Tool Configuration does not exist.\nOutput file was not created.");
                }
            }

            // Cleared after every successful request, output flag included, so the next request
            // starts from nothing. This must stay after OutputResponseToFile, which reads the
            // parameters to name the file.
            RequestParameters?.Clear();

            return output.ToString();
        }

        /// <summary>
        /// Execute API Request using Request Config file defined by user
        /// </summary>
        /// <param name="filePath"></param>
        private void ExecuteRequestUsingConfigFile(string filePath)
        {
            //Check if file exists, if so execute request
            if (!File.Exists(filePath)) //does not exist
            {
                PostMessageAndLoadMenu(DisplayMenu, "File does not exist.\nRefreshing menu...", 3000);
                return;
            }

            // Case-sensitive comparison: ".XML" is rejected.
            if (Path.GetExtension(filePath) != ".xml")
            {
                PostMessageAndLoadMenu(DisplayMenu, "File must be an XML file.\nRefreshing menu...", 3000);
                return;
            }

            //Load request config file, load the ApiRequestConfig object corresponding to the currently
            //selected API endpoint
            var rqConfig = LoadRequestFile(filePath)
                .FirstOrDefault(c => c.EndpointName == AccessorMethodName);

            //If the rqConfig is null, the API endpoint of the ApiRequestConfig object does not match the 
            //currently selected API endpoint method name
            if (rqConfig != null)
            {
                //Convert the RequestParameters (List<ApiRequestParameter> to Dictionary<string, object>
                //to mimic/prepare for ConfigureAndExectute() call
                var parameters = rqConfig.RequestParameters.ToDictionary(x => x.Name, y => y.Value);
                // Set through the indexer, so it overwrites an entry with the same name rather
                // than throwing.
                parameters["output to file"] = rqConfig.OutputResponseToFile;
                // GetMethod by name alone throws AmbiguousMatchException if the endpoint is
                // overloaded.
                var method = ApiAccessorType.GetMethod(rqConfig.EndpointName);

                // Replaces, rather than merges with, any parameters already set from this menu.
                RequestParameters = parameters;
                ConfigureAndExecuteRequest(method, method.GetParameters(), false);
            }
            else
            {
                PostMessageAndLoadMenu(DisplayMenu,
                    "No config objects in file match the current endpoint.\nRefreshing menu...", 3000);
            }
        }

        /// <summary>
        /// Print API response to file specified
        /// </summary>
        /// <param name="output"></param>
        private string OutputResponseToFile(string output)
        {
            //Remove key-value pairs whose values are null ex: RequestParameters = { {'OUTPUT TO FILE', true}, {'Param1', null} }
            var sanitizedParams = RequestParameters.Where(x => x.Key != "output to file" && x.Value != null)
                .ToDictionary(k => k.Key, v => v.Value);

            // The file name is the endpoint name plus one _key=value per non-null parameter, in
            // dictionary order. Example: eventCode=VAGLE and page=2 give
            // <AccessorMethodName>_eventCode=VAGLE_page=2.txt; with none left, the name ends in
            // _no parameters.txt.
            var parameters = "";
            if (sanitizedParams.Any())
            {
                foreach (var param in sanitizedParams)
                {
                    if (param.Value != null)
                    {
                        parameters += $"_{param.Key}={param.Value}";
                    }
                }
            }
            else
            {
                parameters = "_no parameters";
            }
            

            var fileName = AccessorMethodName + parameters + ".txt";
            var filePath = Path.Combine(Configuration.ResponseObjectOutputFileDirectory, fileName);

            // File.Create overwrites an existing file, so repeating a request with the same
            // parameters replaces the earlier output.
            using (var stream = File.Create(filePath))
            {
                // Encoding.UTF8.GetBytes emits no byte order mark, so the file starts directly
                // with the text.
                stream.Write(Encoding.UTF8.GetBytes(output), 0, Encoding.UTF8.GetByteCount(output));
                stream.Close();
            }

            return filePath;
        }

        /// <summary>
        /// Use user input to update the Request Parameters to be made in the API call
        /// </summary>
        /// <param name="input"></param>
        /// <param name="methodParams"></param>
        /// <param name="parameterOptions"></param>
        private void UpdateRequestParameter(string input, ParameterInfo[] methodParams, Dictionary<int, string> parameterOptions)
        {
            //capture user input (which was generated from this parameterOptions list)
            try
            {
                // Only checks that the input parses as an Int32. A FormatException or
                // OverflowException sends the user back to the menu.
                Convert.ToInt32(input.Trim());
            }
            catch (Exception)
            {
                Console.WriteLine($"Not a valid input.\nRefreshing menu...");
                Thread.Sleep(1000);
                DisplayMenu();
                return;
            }

            //try to find user chosen option.. it should be there because we generated it
            if (parameterOptions.TryGetValue(Convert.ToInt32(input.Trim()), out string chosenParameter))
            {
                //at this point we have a single request parameter of the full MethodInfo method which we 
                //wish to make an API request.
                Console.WriteLine($"\nParameter '{chosenParameter}' chosen.");
                Console.WriteLine($"Please enter the value to set for the parameter:");

                //capture value to be set for the chosen parameter of the MethodInfo method we want to execute
                var value = Console.ReadLine();

                //get the type of the MethodInfo parameter that they method we selected has (to validate user input - check if
                //correct format)
                var type = methodParams.First(p => p.Name == chosenParameter.Trim('*')).ParameterType;
                // Only int and bool parameters, nullable or not, are validated; any other type
                // stores the raw text. Validation converts to the underlying type, so an empty
                // value is rejected even for int?.
                if (type == typeof(int) || type == typeof(int?) || type == typeof(bool) || type == typeof(bool?)) //try to parse input to int or bool
                {
                    try
                    {
                        Convert.ChangeType(value.Trim(), Nullable.GetUnderlyingType(type) ?? type);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Not a valid input.\nRefreshing menu...");
                        Thread.Sleep(1000);
                        DisplayMenu();
                        return;
                    }
                }

                //update request parameter map, keep updated
                if (RequestParameters != null)
                {
                    // For an existing entry, the conversion follows the old value's runtime type,
                    // not the parameter's. An entry already held as a string stays a string even
                    // for an int parameter.
                    if (RequestParameters.TryGetValue(chosenParameter, out object oldValue))
                    {
                        //update the entry
                        if (oldValue is int)
                        {
                            RequestParameters[chosenParameter] = Convert.ToInt32(value);
                        }
                        else if (oldValue is bool)
                        {
                            RequestParameters[chosenParameter] = Convert.ToBoolean(value);
                        }
                        else
                        {
                            RequestParameters[chosenParameter] = value;
                        }
                    }
                    else
                    {
                        //validate input
                        if (type == typeof(int) || type == typeof(int?))
                        {
                            RequestParameters.Add(chosenParameter.Trim('*'), Convert.ToInt32(value));
                        }
                        else if (type == typeof(bool) || type == typeof(bool?))
                        {
                            RequestParameters.Add(chosenParameter.Trim('*'), Convert.ToBoolean(value));
                        }
                        else
                        {
                            RequestParameters.Add(chosenParameter.Trim('*'), value);
                        }
                    }
                }
                else
                {
                    // Same conversions as the branch above, starting from a new dictionary.
                    RequestParameters = new Dictionary<string, object>();

                    //validate input
                    if (type == typeof(int) || type == typeof(int?))
                    {
                        RequestParameters.Add(chosenParameter.Trim('*'), Convert.ToInt32(value));
                    }
                    else if (type == typeof(bool) || type == typeof(bool?))
                    {
                        RequestParameters.Add(chosenParameter.Trim('*'), Convert.ToBoolean(value));
                    }
                    else
                    {
                        RequestParameters.Add(chosenParameter.Trim('*'), value);
                    }

                }

                //send user back to API Endpoint Request Menu - display menu
                PostMessageAndLoadMenu(DisplayMenu, "Parameter successfully saved!\nRefreshing menu...", 1000);
            }
            else
            {
                // Reached for numbers that parse but were not listed, such as 0 or one past the
                // last option.
                PostMessageAndLoadMenu(DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
            }
        }

        /// <summary>
        /// Get the ApiAccessor MethodInfo instance that is to be acted upon
        /// </summary>
        /// <returns></returns>
        private MethodInfo GetApiAccessorMethod()
        {
            //Execute with the passed in method name
            var methods = ApiAccessorType.GetMethods(BindingFlags.Instance | BindingFlags.Public);

            if (!methods.Any())
            {
                PostMessageAndLoadMenu(Menu.MainMenu.DisplayMenu, ApiAccessorType.Name + " does not contain any Public or Static methods.\nReturning to Main Menu...", 3000);
            }

            // Matches by name only. If the name is overloaded, whichever overload GetMethods lists
            // first is used. Instance | Public also includes inherited public methods such as
            // ToString.
            var method = methods.FirstOrDefault(m => m.Name == AccessorMethodName);
            if (method == null) //the method doesn't exist somehow, go back to the API Endpoint Menu
            {
                PostMessageAndLoadMenu(Menu.ApiRequestMenu.DisplayMenu, ApiAccessorType.Name + " does not contain a Public or Static method with name '" + AccessorMethodName + "'.\nReturning to API Request Menu...", 1000);
            }

            // Null tells DisplayMenu to stop, because another menu has already been loaded.
            return method;
        }

        /// <summary>
        /// Built with the parameterless constructor, so it starts with an empty endpoint name and
        /// an empty parameter dictionary.
        /// </summary>
        private static readonly APIEndpointRequestMenu m_Instance = new APIEndpointRequestMenu();
    }
}
