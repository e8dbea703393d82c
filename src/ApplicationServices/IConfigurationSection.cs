using System;
using System.Diagnostics.CodeAnalysis;

namespace LanlaZa.ApplicationServices
{
	#region IConfigurationSection
	/// <summary>
	/// A configuration section is basically a registry section.
	/// It contains a set of configuration properties and/or other subconfiguration sections.
	/// Currently only PlatformServices.SectionSystem provides configuration sections.
	/// </summary>
	/// <example>
	/// The code sample below will create "Test" - section in the current user's registry branch 
	/// for LanlaZa and write the string "Value" into the property "Property1":
	/// <code>
	/// IConfigurationSection testSection = PlatformServices.SectionSystem.CreateSubsection("Test");
	/// testSection.WriteProperty("Property1", "Value");
	/// testSection.Close();
	/// </code>
	/// </example>
	public interface IConfigurationSection : IDisposable
	{
		/// <summary>
		/// When true, Delete, DeleteSubsection and WriteProperty should not be expected to succeed,
		/// because both deletes require a section opened as writeable, and WriteProperty with a
		/// null value is itself a delete. Names are case-insensitive, so "Property1" and
		/// "PROPERTY1" refer to the same entry.
		/// </summary>
		bool IsReadOnly
		{
			// Subsection calls behave differently on a missing or existing name: OpenSubsection
			// returns null when the name is absent or lies outside this branch, while
			// CreateSubsection throws when the name already exists, so callers check
			// ContainsSubsection first. Every opened section, including each subsection, needs its
			// own Close or Dispose, since Close is what writes the non-volatile properties to the
			// registry.
			get;
		}

		/// <summary>
		/// Determines whether the section contains a property with the specified name.
		/// </summary>
		/// <returns>True if the section contains a property with the specified name,
		/// otherwise false.</returns>
		/// <param name="name">The name of the configuration property, case-insensitive.</param>
		bool Contains(string name);

		/// <summary>
		/// Determines whether the section contains a subsection with the specified name.
		/// </summary>
		/// <returns>True if the section contains a subsection with the specified name. False
		/// if a subsection with the specified name does not exist, or if the specified subsection
		/// exists but it is not inside the section's registry branch.</returns>
		/// <param name="name">The name of the subsection, case-insensitive.</param>
		bool ContainsSubsection(string name);

		/// <summary>
		/// Creates and opens a subsection with specified name
		/// </summary>
		/// <returns>The subsection created.</returns>
		/// <param name="name">The name of the subsection.</param>
        /// <remarks>An exception will be thrown if a subsection of the specified name already exists.</remarks>
		IConfigurationSection CreateSubsection(string name);

		/// <summary>
		/// Deletes the configuration property with the specified name from this registry section.
		/// </summary>
		/// <param name="name">The name of the configuration property</param>
		/// <remarks>This method only works if the caller has open the section as writeable.</remarks>
		void Delete(string name);

		/// <summary>
		/// Deletes the subsection with specified name from the registry tree.
		/// </summary>
		/// <param name="name">The name of the subsection to be deleted.</param>
		/// <remarks>This method only works if the caller has open the section as writeable.</remarks>
        void DeleteSubsection(string name);

		/// <summary>
		/// Opens the subsection with the specified name.
		/// </summary>
		/// <returns>The subsection with the specified name, or null if the subsection does not
		/// exist, or if the subsection exists but it's not inside this section's registry branch.</returns>
		/// <param name="name">The name of the subsection, case-insensitive.</param>
		IConfigurationSection OpenSubsection(string name);

		/// <summary>
		/// Reads a configuration property from the registry.
		/// </summary>
		/// <returns>The value of the property or the default value if the property does not exist</returns>
		/// <param name="name">The name of the configuration property, case-insensitive.</param>
		/// <param name="defaultValue">A default value to be returned if the specified property does not exist
		/// in the section.</param>
		object ReadProperty(string name, object defaultValue);

		/// <summary>
		/// Writes a configuration property into the regsitry.
		/// </summary>
		/// <param name="name">The name of the configuration property, case-insensitive.</param>
		/// <param name="value">The new value of the configuration property. If null is given,
		/// the configuration property of the given name will be deleted.</param>
		void WriteProperty(string name, object value);

		/// <summary>
		/// Closes the section and saves all the non-volatile properties into registry.
		/// If the developer has not called Close manually, then it is called by the
		/// destructor of the ConfigurationSection object. All configuration sections
		/// opened by the developer shall be closed with this method to ensure the
		/// changes saved into the registry permanently.
		/// </summary>
		void Close();
	}
	#endregion
}
