namespace RenveNex
{

		#region -->Constants Members

		/// <summary>
		/// Enum contains Cofiguration Parameters
		/// required to update the configuration file.
		/// Details:
		/// 1. Use to set and read from Configure.Xml.
		/// 2. The constants return a value that correspond to certain key of the Configure.Xml.
		/// </summary>
		public enum ConfigugrationKeys
		{
			/// <summary>
			/// Values follow declaration order, and ToString returns the member name; renaming a
			/// member changes that text, so stored settings keyed by name would stop matching.
			/// </summary>
			UserId,
			LoggedIn,
			RememberMe,
			FB,
			IdList,
			UserCount,
			EncryptedPassword,
			EncryptedEncPassword,
			Password,
			SerialNumber,
			HostIdForNotification,
			FilesCount,
			NoFileorKey,
			LoggedInStatus,
			EncryptionKey,
			SyncPopUp,
			RestoringFile1,
			RestoringFile2,
			DEFAULT,
			PRIVATE,
			Cancel,
			Pause,
			Resume,
			RenveNexExplorer,
			QuotaRealtime,
			UsedQuota,
			MaxQuota,
			AccountType,
			AutoPauseCheckStatus,
			ReferenceID,
			BandwidthForSystemNotInUse,
			BandwidthForSystemInUse,
			ProxySettings,
			Proxytype,
			Server,
			Port,
			UserIdforProxy,
			PasswordforProxy,
			ProxyrequiresPassword,
			ProxyServer,
			DNS,
			RecentFiles,
			PNSIP,
			ProductVersion,
			ReInitialized,
            /// <summary>
            /// Add new keys after this one so earlier members keep their numbers.
            /// </summary>
            DefaultDownloadLocation,
            Select_iBackup_Path
		}

		#endregion
}
