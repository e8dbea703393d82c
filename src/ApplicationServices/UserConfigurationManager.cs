using System;

using LanlaZa.ApplicationServices.Core;

namespace LanlaZa.ApplicationServices
{
	/// <summary>
	/// Gives access to the registry sections holding the user's configuration.
	/// </summary>
	public sealed unsafe class UserConfigurationManager : MarshalByRefObject
	{
		/// <summary>
		/// The predefined HKEY_CURRENT_USER handle value, so every section opened here lives under
		/// the current Windows user.
		/// </summary>
		private const int HKEY_CURRENT_USER = unchecked((int)0x80000001);

		// Prevent multiple instances of this class, all supported methods are static
		private UserConfigurationManager()
		{
		}

		/// <summary>
		/// Only this factory builds instances, so the Application property can hand out a single
		/// cached manager.
		/// </summary>
		internal static UserConfigurationManager Create()
		{
			return new UserConfigurationManager();
		}

		public IConfigurationSection OpenCurrentProfile()
		{
			// Get registry location of current profile from CPROFILE system variable
			string path = new string(Module1.getRegistryICADRootL()) + "\\Profiles\\";
			// The profile key is named after the CPROFILE system variable, so switching profiles
			// changes where settings are read and written.
			path = path + Application.GetSystemVariable("CPROFILE");
			// Return profile folder as section object
			return new ConfigurationSectionOnRegistry(HKEY_CURRENT_USER, path, false);
		}

		public IConfigurationSection OpenDialogSection(object dialog)
		{
			string path, dialogClass;
			// Each dialog type gets its own key, named by its full type name; two instances of the
			// same dialog class share one section.
			dialogClass = dialog.GetType().FullName;
			// Get registry location of current profile from CPROFILE system variable
			path = new string(Module1.getRegistryICADRootL()) + "\\Profiles\\";
			path = path + Application.GetSystemVariable("CPROFILE");
			path = path + "\\Dialogs\\" + dialogClass;
			// Return dialog folder as section object
			return new ConfigurationSectionOnRegistry(HKEY_CURRENT_USER, path, false);
		}

		/// <summary>
		/// The application root key, shared by all profiles.
		/// </summary>
		public IConfigurationSection OpenGlobalSection()
		{
			// Get registry root location of the application
			string path = new string(Module1.getRegistryICADRootL());
			// Return root folder as section object
			return new ConfigurationSectionOnRegistry(HKEY_CURRENT_USER, path, false);
		}
	}
}
