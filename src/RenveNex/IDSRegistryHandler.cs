namespace RenveNex
{
	using System;
	using System.Data;

	/// <summary>
	/// This class will be used to handle Registry
	/// </summary>
	internal class IDSRegistryHandler
	{
		private string subKey = "SOFTWARE\\SelmeRia\\RenveNex\\Application\\";
		/// <summary>
		/// Every read and write is relative to this root, the current user's hive unless replaced.
		/// </summary>
		private Microsoft.Win32.RegistryKey baseRegistryKey = Microsoft.Win32.Registry.CurrentUser;

		public string SubKey
		{
			get
			{
				return subKey;
			}

			set
			{
				subKey = value;
			}
		}

		public Microsoft.Win32.RegistryKey BaseRegistryKey
		{
			get
			{
				return baseRegistryKey;
			}

			set
			{
				baseRegistryKey = value;
			}
		}

		/// <summary>
		/// To read a registry key.
		/// input: KeyName (string)
		/// output: value (string) 
		/// </summary>
		public string Read(string KeyName)
		{
			// Opening the registry key
			Microsoft.Win32.RegistryKey rk = baseRegistryKey;
			// Open a subKey as read-only
			Microsoft.Win32.RegistryKey sk1 = rk.OpenSubKey(subKey);
			// If the RegistrySubKey doesn't exist -> (null)
			if (sk1 == null)
			{
				// An absent key is not traced; callers cannot tell it from an absent value.
				return null;
			}
			else
			{
				// A missing value yields null without a trace, but a value stored as a non-string
				// type, such as a DWORD, makes the cast throw, so it is traced and also returns
				// null.
				try
				{
					// If the RegistryKey exists I get its value
					// or null is returned.
					using (sk1) return (string) sk1.GetValue(KeyName);

				}
				catch (Exception)
				{
					TraceWriter.WriteCriticalTrace("Exception while reading Registry");
					return null;
				}
			}

		}//end ReadRegistry Method


		/// <summary>
		/// To read a registry key.
		/// input: KeyName (string)
		/// output: value (string) 
		/// </summary>
		public string Read(string mySubKey, string KeyName)
		{
			// Opening the registry key
			Microsoft.Win32.RegistryKey rk = baseRegistryKey;
			// Open a subKey as read-only
			Microsoft.Win32.RegistryKey sk1 = rk.OpenSubKey(mySubKey);
			// If the RegistrySubKey doesn't exist -> (null)
			if (sk1 == null)
			{
				return null;
			}
			else
			{
				// Unlike the other overload, any stored type is turned into text here; a missing
				// value makes ToString throw, so that case is traced as a critical error before
				// null is returned.
				try
				{
					// If the RegistryKey exists I get its value
					// or null is returned.
					using (sk1) return sk1.GetValue(KeyName).ToString();

				}
				catch (Exception)
				{
					TraceWriter.WriteCriticalTrace("Exception while reading Registry");
					return null;
				}
			}

		}//end ReadRegistry Method


		/// <summary>
		/// To write into a registry key.
		/// input: KeyName (string) , Value (object)
		/// output: true or false 
		/// </summary> 
		public bool Write(string KeyName, object Value)
		{
			// CreateSubKey builds any missing part of the path. SetValue picks the registry type
			// from the object, and a null Value throws, so that write reports false.
			try
			{
				// Setting
				Microsoft.Win32.RegistryKey rk = baseRegistryKey;
				// I have to use CreateSubKey 
				// (create or open it if already exits), 
				// 'cause OpenSubKey open a subKey as read-only
				using (Microsoft.Win32.RegistryKey sk1 = rk.CreateSubKey(subKey))
					// Save the value
					sk1.SetValue(KeyName, Value);

				return true;
			}
			catch (Exception e)
			{

				TraceWriter.WriteCriticalTrace("###Exception while writing Registry entry### : " + e.Message + System.Environment.NewLine + e.StackTrace);
				return false;
			}
		}//end WriteKey Method

	}// end class

}
