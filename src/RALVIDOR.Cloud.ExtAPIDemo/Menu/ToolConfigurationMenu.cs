/*
 * Console screen for viewing and editing the ToolConfig stored in the XML file at ConfigFilePath.
 * DisplayMenu reloads the file, prints the settings and a numbered list of the public properties,
 * then passes the typed choice to MenuAction. A number opens an editor that writes new text into
 * that property. X builds AuthorizationKey from Username and AuthorizationToken, and V calls the
 * API to test the credentials. Each saved change goes through SaveConfiguration, which redraws
 * this menu from the saved file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using System.Threading;

namespace RALVIDOR.Cloud.ExtAPIDemo.Menu
{
	public class ToolConfigurationMenu : Menu
	{
		static readonly ToolConfigurationMenu m_Instance = new ToolConfigurationMenu();
		/// <summary>
		/// Maps each listed number to a property name. It is rebuilt on every DisplayMenu, and
		/// MenuAction needs it to have been built at least once.
		/// </summary>
		private Dictionary<int, string> configPropertiesDict { get; set; }

		public static ToolConfigurationMenu Singleton ()
		{
			return m_Instance;
		}

		public ToolConfigurationMenu () : base()
		{
			
		}

		public override void DisplayMenu ()
		{
			Console.Clear ();
			var deserializer = new XmlSerializer (typeof(ToolConfig));
			// The file is read on every display, so the values shown are the ones on disk and any
			// unsaved in-memory edits are replaced. A missing file throws here.
			using (var fs = new FileStream (ConfigFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) {
				Configuration = (ToolConfig)deserializer.Deserialize (fs);
				fs.Close ();
			}
			var menuStringBuilder = new StringBuilder ();
			menuStringBuilder.AppendLine (HelperFunctions.DeserializeObject (Configuration, "Tool Configuration", "\t"));
			menuStringBuilder.AppendLine ("Below are the properties that can be changed manually and the actions that can be run to change properties automatically:");
            var configProperties = Configuration.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            var index = 1;
			configPropertiesDict = new Dictionary<int, string> ();
			// Numbering starts at 1 and follows the order in which reflection returns the
			// properties, so the third property returned is listed as 3.
			foreach (var property in configProperties) {
				configPropertiesDict.Add(index, property.Name);
				menuStringBuilder.AppendLine (string.Format("{0} - {1}", index, property.Name));
				index++;

			}
			menuStringBuilder.AppendLine ("X - Generate Base64 Encoded AuthorizationKey from plain text \"Username:AuthorizationToken\"");
            menuStringBuilder.AppendLine ("V - Validate Authorization Credentials");
            menuStringBuilder.AppendLine ("\nType the number or letter of the option you wish to choose and press enter.");
			Console.WriteLine (menuStringBuilder.ToString ());
			string userInput;
			DisplayMenuEndPromptAndCaptureUserInput (out userInput);
			MenuAction (userInput);

		}

		public override void MenuAction (string userInput)
		{
			//no input: MENU was typed and the main menu it opened has returned
			if (userInput == null)
				return;
			if (userInput.Trim () == "X") {
				if (!string.IsNullOrEmpty (Configuration.AuthorizationToken) && !string.IsNullOrEmpty (Configuration.Username)) {
                    // With Username "a" and AuthorizationToken "b", the text "a:b" is encoded and
                    // stored as AuthorizationKey.
                    var base64EncodedAuthKeyValue = HelperFunctions.Base64Encode(Configuration.Username + ":" + Configuration.AuthorizationToken);
                    Configuration.AuthorizationKey = base64EncodedAuthKeyValue;
                    Console.WriteLine (@"AuthorizationKey was set to {0}", base64EncodedAuthKeyValue);
                    SaveConfiguration(Configuration);
				} else {
					PostMessageAndLoadMenu (DisplayMenu, "AuthorizationToken has not been set. Please set AuthorizationToken to use this function.\nRefreshing menu...");
				}

			} else if (userInput.Trim () == "V") {
				if (!string.IsNullOrEmpty (Configuration.AuthorizationToken) && !string.IsNullOrEmpty (Configuration.Username)) {
					SetApiAccessor ();
					// GetEventListings is called through reflection with five null arguments. A
					// null result, a missing method or a different parameter count all end in an
					// exception that is caught below.
					var accessorMethod = this.ApiAccessorType.GetMethod ("GetEventListings");
					try {
						var result = accessorMethod.Invoke (this.ApiAccessor, new object[5]);
						if (result == null)
							throw new System.Exception ();
						Console.Clear ();
						Console.WriteLine ("Credentials are valid.");
						string confirmationInput;
						DisplayMenuEndPromptAndCaptureUserInput (out confirmationInput);
					} catch (Exception) {
						// After a failure the message is printed and this call returns without
						// redrawing the menu.
						Console.WriteLine ("Could not validate credentials.");
					}
				} else {
					PostMessageAndLoadMenu (DisplayMenu, "AuthorizationToken has not been set. Please set AuthorizationToken to use this function.\nRefreshing menu...");
				}
			} else {
				string selectedProperty;
				// Text that is not a whole number fitting in an int redraws the menu. A number
				// with no entry, such as 0, is ignored and the call simply returns.
				try {
					Convert.ToInt32 (userInput.Trim ());
				} catch (Exception) {
					PostMessageAndLoadMenu (DisplayMenu);
					return;
				}
				if (configPropertiesDict.TryGetValue (Convert.ToInt32 (userInput.Trim ()), out selectedProperty)) {
					var property = Configuration.GetType ().GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault (p => p.Name == selectedProperty);
					if (property != null) {
						ToolConfigPropertyEditor (property, Configuration);
					}
				}
			}

		}

		void ToolConfigPropertyEditor (PropertyInfo property, ToolConfig config)
		{
			Console.Clear ();
			var editorStringBuilder = new StringBuilder ();
			editorStringBuilder.AppendLine ("--------------------------------------------------------------------------------------");
			editorStringBuilder.AppendLine ("Property Name:\t" + property.Name);
			editorStringBuilder.AppendLine ("--------------------------------------------------------------------------------------");
			editorStringBuilder.AppendLine (string.Format ("Current Value:\t{0}", property.GetValue (config)));
			editorStringBuilder.AppendLine ("--------------------------------------------------------------------------------------");
			editorStringBuilder.AppendLine ("\nPlease type the value you wish to set for this property and press enter.");
			Console.WriteLine (editorStringBuilder.ToString ());
			string userInput;
		    DisplayMenuEndPromptAndCaptureUserInput(out userInput);
			//no input: MENU was typed, keep the stored value
			if (userInput == null)
				return;
			// SetValue receives the raw string, so only string-typed properties accept it. A
			// property of any other type throws ArgumentException.
			property.SetValue (config, userInput);
			Configuration = config;
			// The accessor is rebuilt before saving, so it and its HTTP client are refreshed from
			// the edited configuration.
			SetApiAccessor();
			SaveConfiguration (config);
		}

		private void SaveConfiguration (ToolConfig config)
		{
			var serializer = new XmlSerializer (config.GetType ());
			// FileMode.Create truncates an existing file, so the whole configuration is rewritten
			// on each save.
			using (var fs = new FileStream (ConfigFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite)) {
				serializer.Serialize (fs, config);
				fs.Close ();
			}
			Console.WriteLine ("Configuration successfully saved!");
			System.Threading.Thread.Sleep (1000);
			// Redrawing reloads the file just written, so the screen shows what was saved.
			DisplayMenu ();
		}
	}
} 
