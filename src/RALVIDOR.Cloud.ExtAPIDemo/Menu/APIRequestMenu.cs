using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RALVIDOR.Cloud.ExtAPIDemo.Menu
{
    /// <summary>
    /// Class to represent the API request menu
    /// </summary>
    public class APIRequestMenu : Menu
    {
        /// <summary>
        /// Class reference to the singleton instance of this class
        /// </summary>
        public static APIRequestMenu Singleton()
        {
            return m_Instance;
        }

        /// <summary>
        /// Collection to contain options available on the menu and their associated actions (methods)
        /// </summary>
        private Dictionary<int, string> ApiRequestMenuOptions { get; set; }

        /// <summary>
        /// Class constructor, any additional features necessary for the class and it's initialization go here
        /// </summary>
        public APIRequestMenu()
        {

        }

        /// <summary>
        /// Implementation of DisplayMenu method for the APIRequestMenu class. Displays the list of available API endpoints
        /// </summary>
        public override void DisplayMenu()
        {
            Console.Clear();
            var options = new StringBuilder();
            options.AppendLine("API Endpoints:");
            options.AppendLine("-------------------------------------------");

            //Get a List<> of API Endpoints
            var optionCounter = 1;

            // Menu numbers follow the order GetMethods returns, and only public instance methods
            // marked with ApiRequestType are listed.
            var methods = ApiAccessorType.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.GetCustomAttribute(typeof(ApiRequestType)) != null);

            // Rebuilt on every display so the number typed maps to the list just printed;
            // numbering starts at 1.
            ApiRequestMenuOptions = new Dictionary<int, string>();

            //Display options to user
            foreach (var method in methods)
            {
                ApiRequestMenuOptions.Add(optionCounter, method.Name);
                options.AppendLine($"{optionCounter} - {method.Name}");
                optionCounter++;
            }

            options.AppendLine("-------------------------------------------");
            options.AppendLine("Type the number for the desired endpoint and press enter.");

            Console.WriteLine(options.ToString());

            //Capture user input and perform the menu action
            DisplayMenuEndPromptAndCaptureUserInput(out string userInput);
            // Menus navigate by nested calls, so whatever this selection opens runs inside this
            // call and returns here when done.
            MenuAction(userInput);
        }

        /// <summary>
        /// Implementation of MenuAction method for the APIRequestMenu class. Recieves user input
        /// from previous menu descision
        /// </summary>
        /// <param name="userInput"></param>
        public override void MenuAction(string userInput)
        {
            //no input: MENU was typed and the main menu it opened has returned
            if (userInput == null)
            {
                return;
            }

            //check to ensure that user chosen option is actually mapped to EndpointMenuOptions
            try
            {
                // Throws for empty, non-numeric or out-of-range text; the value is parsed again
                // below once known to be valid.
                Convert.ToInt32(userInput.Trim());
            }
            catch (Exception)
            {
                PostMessageAndLoadMenu(DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
                return;
            }

            //get the associated method and execute this method (display next menu)
            if (ApiRequestMenuOptions.TryGetValue(Convert.ToInt32(userInput.Trim()), out string methodName))
            {
                // The endpoint menu is a shared static instance, so its method name and
                // configuration must be set before DisplayMenu reads them.
                ApiEndpointRequestMenu.AccessorMethodName = methodName;
                ApiEndpointRequestMenu.Configuration = Configuration;
                ApiEndpointRequestMenu.DisplayMenu();
            }
            else
            {
                // Numeric input with no entry, such as 0 or a number past the last endpoint.
                PostMessageAndLoadMenu(DisplayMenu, "Not a valid input.\nRefreshing menu...", 1000);
            }
        }

        private static readonly APIRequestMenu m_Instance = new APIRequestMenu();
    }
}
