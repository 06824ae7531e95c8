/*
 * Base class for the console menus. It holds the XML configuration path, the loaded ToolConfig and
 * an API accessor built from it, and it shares references to the four singleton menus. Subclasses
 * draw a screen in DisplayMenu, read a line through DisplayMenuEndPromptAndCaptureUserInput and
 * handle it in MenuAction. Moving between menus is a direct method call, so each move nests inside
 * the current call, and control comes back when that menu returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using RALVIDOR.Cloud.ExtAPIDemo;
using RALVIDOR.Cloud.ExtAPIDemo.v2;

namespace RALVIDOR.Cloud.ExtAPIDemo.Menu
{
	public abstract class Menu
	{
		public string ConfigFilePath {
			get;
			set;
		}

		public ToolConfig Configuration {
			get;
			set;
		}

		protected Type ApiAccessorType {
			get;
			set;
		}

		protected static MainMenu MainMenu {
			get;
			set;
		}

		protected static ToolConfigurationMenu ToolConfigurationMenu {
			get;
			set;
		}

		protected static APIRequestMenu ApiRequestMenu {
			get;
			set;
		}

		protected static APIEndpointRequestMenu ApiEndpointRequestMenu {
			get;
			set;
		}

		protected FRCEventsAPIv2Accessor ApiV2Accessor = new FRCEventsAPIv2Accessor();
        protected ApiAccessorBase ApiAccessor = new ApiAccessorBase();
        
		/// <summary>
		/// Runs once, before Menu is first used, and fills the shared static menu references from
		/// each subclass's Singleton method, so any menu can jump to any other.
		/// </summary>
		static Menu ()
		{
			MainMenu = MainMenu.Singleton ();
			ToolConfigurationMenu = ToolConfigurationMenu.Singleton ();
			ApiRequestMenu = APIRequestMenu.Singleton ();
			ApiEndpointRequestMenu = APIEndpointRequestMenu.Singleton ();
		}

		/// <summary>
		/// The defaults are Config.xml in the current working directory, the v2 accessor type and a
		/// new ToolConfig, which stays in use until a subclass loads the file.
		/// </summary>
		protected Menu ()
		{
			ConfigFilePath = Path.Combine (Directory.GetCurrentDirectory (), "Config.xml");
			ApiAccessorType = typeof(FRCEventsAPIv2Accessor);
            Configuration = new ToolConfig();
		}

		protected Menu (string configPath = null, Type apiAccessorType = null)
		{
			ConfigFilePath = configPath;
			ApiAccessorType = apiAccessorType;
		}
        
		/// <summary>
		/// Input is compared exactly, so only upper-case EXIT or MENU act as commands. Anything
		/// else, including empty text, comes back unchanged in userInput.
		/// </summary>
		protected void DisplayMenuEndPromptAndCaptureUserInput(out string userInput)
		{
			Console.WriteLine ("\n\n\n------------------------------------------------------------------------------");
			Console.WriteLine ("Type MENU to go back to the main menu");
			Console.WriteLine ("- OR -");
			Console.WriteLine ("Type EXIT to close the application\n");
			Console.WriteLine ("Please type input and press enter:");
			var input = Console.ReadLine ();
            userInput = null;
			if (input == "EXIT") {
				Console.Clear ();
				Console.WriteLine ("Closing Application...");
				Thread.Sleep (1000);
				Environment.Exit(-1);
				return;
			} 
			// Once the main menu's call returns, userInput is still null, and callers treat that
			// as nothing to do.
			if (input == "MENU") {
				MainMenu.Singleton ().DisplayMenu ();
				return;
			}
            userInput = input;
		}

		protected IEnumerable<ApiRequestConfig> LoadBatchRequestConfigFiles (string directory)
		{
			var directoryInfo = new DirectoryInfo (directory);
			var requestConfigFiles = directoryInfo.GetFiles ("ApiRequestConfig_*.xml");
			// When nothing matches, the message is shown and this menu is redrawn first. Once that
			// call returns, an empty sequence is still returned.
			if (!requestConfigFiles.Any ()) {
				PostMessageAndLoadMenu (DisplayMenu, "Could not find any files in the directory with the pattern 'ApiRequestConfig_*.xml'\nRefreshing menu...", 3000);
			}

			// SelectMany is deferred, so files are opened and parsed only as the caller enumerates
			// the result.
			return requestConfigFiles.SelectMany (f => LoadRequestFile (f.FullName));
		}

		protected IEnumerable<ApiRequestConfig> LoadRequestFile (string filePath)
		{
			using (Stream reader = File.Open (filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				using (var xmlReader = XmlReader.Create (reader)) {
					xmlReader.MoveToContent ();
					// Each ApiRequestConfig element reached while walking the document is
					// deserialized and yielded, so one file can hold several requests. The file
					// stays open until enumeration ends or the enumerator is disposed.
					do {
						// PARSE XML
						if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "ApiRequestConfig") {
							var deserializer = new XmlSerializer (typeof(ApiRequestConfig));
							var endpointConfig = (ApiRequestConfig)deserializer.Deserialize (xmlReader);
							yield return endpointConfig;
						}
					} while (xmlReader.Read ());
				}

			}
		}

		public abstract void DisplayMenu ();

		public abstract void MenuAction (string userInput);

		/// <summary>
		/// Scans this assembly for types marked with ApiAccessor and returns the first whose
		/// ApiVersion attribute has exactly this Version text, such as "v2.0". When nothing
		/// matches, the exception is printed and rethrown.
		/// </summary>
		protected Type GetApiAccessorType (string version)
		{
			var apiAccessors = System.Reflection.Assembly.GetExecutingAssembly ().GetTypes ().Where (t => t.GetCustomAttributes (typeof(ApiAccessor)).Any ());
			try {
				return apiAccessors.First (a => (a.GetCustomAttribute (typeof(ApiVersion)) as ApiVersion).Version == version);
			} catch (Exception e) {
				Console.WriteLine (@"Was not able to find API Accessor with version '{0}'. Please check number and string format and retry. Version number must be in vN.N format.", version);
				Console.WriteLine (e);
				throw;
			}
		}

		/// <summary>
		/// Pauses so the message can be read, then calls the given menu. Control returns here only
		/// after that menu's call finishes.
		/// </summary>
		protected void PostMessageAndLoadMenu (Action menu, string message = "Not a valid input.\nRefreshing menu...", int pauseMilliseconds = 1000)
		{
			Console.WriteLine (message);
			Thread.Sleep (pauseMilliseconds);
			menu.Invoke ();
		}

		public void SetApiAccessor ()
		{
            if (this.ApiAccessorType == typeof(FRCEventsAPIv2Accessor)) {
                ApiAccessor = new FRCEventsAPIv2Accessor();
			} else {
				throw new NotImplementedException ();
			}
            // Configuration is attached before UpdateHttpClient runs, so the refresh works from
            // this menu's current settings.
            ApiAccessor.Configuration = this.Configuration;
            ApiAccessor.UpdateHttpClient();
		}
	}
}
