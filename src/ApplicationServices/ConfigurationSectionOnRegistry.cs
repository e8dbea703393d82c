using System;
using Microsoft.Win32;

namespace LanlaZa.ApplicationServices
{
	/// <summary>
	/// A configuration section kept in a registry key: properties are the key's values and
	/// subsections its subkeys. A writeable section creates its key when it does not exist yet.
	/// </summary>
	internal sealed class ConfigurationSectionOnRegistry : IConfigurationSection
	{
		private RegistryKey m_key;
		private readonly bool m_readOnly;

		/// <param name="hKeyRoot">The predefined root key, such as 0x80000001 for the current user.</param>
		internal ConfigurationSectionOnRegistry(int hKeyRoot, string path, bool readOnly)
		{
			using (RegistryKey root = RegistryKey.OpenBaseKey((RegistryHive)hKeyRoot, RegistryView.Default))
			{
				m_key = readOnly ? root.OpenSubKey(path, false) : root.CreateSubKey(path);
			}
			if (m_key == null)
				throw new ArgumentException("The section does not exist: " + path);
			m_readOnly = readOnly;
		}

		private ConfigurationSectionOnRegistry(RegistryKey key, bool readOnly)
		{
			m_key = key;
			m_readOnly = readOnly;
		}

		public bool IsReadOnly
		{
			get { return m_readOnly; }
		}

		public bool Contains(string name)
		{
			return m_key.GetValue(name) != null;
		}

		public bool ContainsSubsection(string name)
		{
			using (RegistryKey key = m_key.OpenSubKey(name))
			{
				return key != null;
			}
		}

		public IConfigurationSection CreateSubsection(string name)
		{
			ThrowIfReadOnly();
			if (ContainsSubsection(name))
				throw new ArgumentException("The subsection exists already: " + name);
			return new ConfigurationSectionOnRegistry(m_key.CreateSubKey(name), false);
		}

		public void Delete(string name)
		{
			ThrowIfReadOnly();
			m_key.DeleteValue(name, false);
		}

		public void DeleteSubsection(string name)
		{
			ThrowIfReadOnly();
			m_key.DeleteSubKeyTree(name, false);
		}

		/// <summary>Null when there is no such subsection.</summary>
		public IConfigurationSection OpenSubsection(string name)
		{
			RegistryKey key = m_key.OpenSubKey(name, !m_readOnly);
			return key == null ? null : new ConfigurationSectionOnRegistry(key, m_readOnly);
		}

		public object ReadProperty(string name, object defaultValue)
		{
			return m_key.GetValue(name, defaultValue);
		}

		/// <summary>Writing null deletes the property.</summary>
		public void WriteProperty(string name, object value)
		{
			ThrowIfReadOnly();
			if (value == null)
				m_key.DeleteValue(name, false);
			else
				m_key.SetValue(name, value);
		}

		/// <summary>Writes the properties through and releases the key.</summary>
		public void Close()
		{
			if (m_key != null)
			{
				if (!m_readOnly)
					m_key.Flush();
				m_key.Close();
				m_key = null;
			}
		}

		public void Dispose()
		{
			Close();
		}

		private void ThrowIfReadOnly()
		{
			if (m_readOnly)
				throw new InvalidOperationException("The section is read-only.");
		}
	}
}
