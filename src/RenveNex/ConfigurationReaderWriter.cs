/*
 * Stores and fetches the application's settings as key/value entries in several configuration
 * files. These are per-user authorization and personal-settings files, one common file, and
 * per-user list files for a workspace, selective sync and OFTB. Each public nested class is a thin
 * front that forwards to a private twin or straight to MainReaderWriterofConfigurationFiles.Read
 * and Write, choosing the file through PathOfConfigFiles and the key through ConfigugrationKeys;
 * some values pass through EncryptionDecryption on the way. The list classes open their files with
 * ConfigurationManager.OpenMappedExeConfiguration, first making sure a dummy "©" key exists, and
 * most of them retry failed passes every 10 ms. When a list file has no XML root element, the
 * remove methods restore it from a .bak copy in the application data folder or delete it, and
 * after a successful remove they refresh that backup.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using System.Security.Principal;

namespace RenveNex
{
    /// <summary>
    /// Holds no fields of its own, only nested classes. Each call names its file and key afresh, so
    /// no call order between them is required.
    /// </summary>
    public class ConfigurationReaderWriter
    {
        /// <summary>
        /// Public entry point for the per-user authorization file. Every method forwards to
        /// AuthorizationConfigurationWhereandWhat. Only WriteUserId, WritePassword and
        /// WriteEncryptionKey trim their value first. The file is picked from the UserId argument,
        /// except in WriteEncryptionKey, which takes no user id.
        /// </summary>
        public class AuthorizationConfigurationReaderWriter
        {
            /// <summary>
            /// The argument only locates the file; the result is the decrypted UserId entry stored
            /// inside it.
            /// </summary>
            public static string GetUserId(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetUserId(UserId);
            }

            public static void WriteUserId(string UserId)
            {

                // Trim runs before the private writer uses the id both to choose the file and as
                // the stored value, so " u1 " and "u1" land in the same file with the same entry.
                // A null UserId throws a NullReferenceException here, before any file is touched.
                AuthorizationConfigurationWhereandWhat.WriteUserId(UserId.Trim());
            }

            /// <summary>
            /// LoggedIn is stored as plain text in the user's authorization file, separate from the
            /// LoggedIn key of the common file.
            /// </summary>
            public static void WriteLoggedIn(string UserId, string LoggedIn)
            {
                AuthorizationConfigurationWhereandWhat.WriteLoggedIn(UserId, LoggedIn);
            }

            public static string GetLoggedIn(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetLoggedIn(UserId);
            }

            /// <summary>
            /// Returns the decrypted Password entry; the value was encrypted by WritePassword after
            /// trimming.
            /// </summary>
            public static string GetPassword(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetPassword(UserId);
            }

            public static bool WritePassword(string UserId, string Password)
            {
                // Trimming happens before encryption, so leading or trailing spaces in a typed
                // password never reach the file. The result is always true; a failing write
                // surfaces as an exception instead.
                return AuthorizationConfigurationWhereandWhat.WritePassword(UserId, Password.Trim());
            }

            /// <summary>
            /// Reads the EncryptionKey entry from the file of the given user and returns it
            /// decrypted.
            /// </summary>
            public static string GetEncryptionKey(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetEncryptionKey(UserId);
            }

            /// <summary>
            /// Takes no user id: the private writer picks the file from the common settings' user
            /// id. The key is trimmed, so a value entered with trailing spaces is stored without
            /// them.
            /// </summary>
            public static void WriteEncryptionKey(string EncryptionKey)
            {

                AuthorizationConfigurationWhereandWhat.WriteEncryptionKey(EncryptionKey.Trim());
            }

            /// <summary>
            /// Server is kept as plain text, not encrypted like the password entries.
            /// </summary>
            public static string GetServer(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetServer(UserId);
            }
            public static void WriteServer(string UserId, string Server)
            {
                AuthorizationConfigurationWhereandWhat.WriteServer(UserId, Server);
            }

            /// <summary>
            /// Returns the stored EncryptedPassword entry after passing it through Decrypt, the
            /// inverse step of what WriteEncryptedPassword applies.
            /// </summary>
            public static string GetEncryptedPassword(string UserId)
            {
                 return AuthorizationConfigurationWhereandWhat.GetEncryptedPassword(UserId);
            }

            /// <summary>
            /// The value is encrypted again by the private writer, so the file holds an encrypted
            /// form of whatever the caller passes.
            /// </summary>
            public static void WriteEncryptedPassword(string UserId,string EncryptedPassword)
            {
                AuthorizationConfigurationWhereandWhat.WriteEncryptedPassword(UserId, EncryptedPassword);
            }

            /// <summary>
            /// Same pattern as GetEncryptedPassword, but on the separate EncryptedEncPassword key.
            /// </summary>
            public static string GetEncryptedEncPassword(string UserId)
            {
                 return AuthorizationConfigurationWhereandWhat.GetEncryptedEncPassword(UserId);
            }

            public static void WriteEncryptedEncPassword(string UserId,string EncryptedEncPassword)
            {
                AuthorizationConfigurationWhereandWhat.WriteEncryptedEncPassword(UserId, EncryptedEncPassword);
            }

            /// <summary>
            /// PNSIP is a plain-text entry of the authorization file.
            /// </summary>
            public static string  GetPNSIP(string UserId)
            {
                 return AuthorizationConfigurationWhereandWhat.GetPNSIP(UserId);
            }
            /// <summary>
            /// The parameter named Server carries the PNSIP value and is written under the PNSIP
            /// key, not the Server key.
            /// </summary>
            public static void WritePNSIP(string UserId, string Server)
            {
                 AuthorizationConfigurationWhereandWhat.WritePNSIP(UserId,Server);
            }

            /// <summary>
            /// DNS is stored and returned as plain text.
            /// </summary>
            public static string GetDNS(string UserId)
            {
                 return AuthorizationConfigurationWhereandWhat.GetDNS(UserId);
            }

            public static void WriteDNS(string UserId,string DNS)
            {
                AuthorizationConfigurationWhereandWhat.WriteDNS(UserId, DNS);
            }

            /// <summary>
            /// The public name GetFB maps to the private GetFBStatus, which reads the FB key.
            /// </summary>
            public static string GetFB(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetFBStatus(UserId);
            }
            /// <summary>
            /// Writes the FB key through WriteFBStatus; the value is stored as given.
            /// </summary>
            public static void WriteFB(string UserId, string FB)
            {
                AuthorizationConfigurationWhereandWhat.WriteFBStatus(UserId, FB);
            }
            /// <summary>
            /// The EVS port lives under the Port key of the per-user authorization file, not in the
            /// common file that CommonSettingsConfigurationReaderWriter.GetPort reads.
            /// </summary>
            public static string GetEVSPort(string UserId)
            {
                return AuthorizationConfigurationWhereandWhat.GetEVSPort(UserId);
            }
            /// <summary>
            /// The port number is a string; nothing here parses it or checks its range.
            /// </summary>
            public static void WriteEVSPort(string UserId, string PortNumber)
            {
                AuthorizationConfigurationWhereandWhat.WriteEVSPort(UserId, PortNumber);
            }

        }
        /// <summary>
        /// Does the file work for the authorization settings. Every method builds the path with
        /// AuthorizationConfigurationFilePath and the key with ConfigugrationKeys member names.
        /// UserId, Password, EncryptionKey, EncryptedPassword and EncryptedEncPassword pass through
        /// EncryptionDecryption; LoggedIn, Server, PNSIP, DNS, FB and Port are stored as given.
        /// </summary>
        private class AuthorizationConfigurationWhereandWhat
        {
            public static string GetUserId(string UserId)
            {
                // The key is the enum member's name from ToString, so renaming a
                // ConfigugrationKeys member changes the XML key and leaves values already on disk
                // under the old name.
                string valEncryptedUId = MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.UserId.ToString());
                // Whatever Read returns is handed straight to Decrypt; there is no check in
                // between.
                return EncryptionDecryption.Decrypt(valEncryptedUId);
            }
            public static void WriteUserId(string UserId)
            {
                // The stored value is encrypted, while the path below is built from the plain id,
                // so reading it back needs the plain id as well.
                string valEncryptedUId = EncryptionDecryption.Encrypt(UserId);
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.UserId.ToString(), valEncryptedUId);

            }


            public static string GetLoggedIn(string UserId)
            {
                // LoggedIn is returned exactly as stored; its values are set by callers of
                // WriteLoggedIn.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.LoggedIn.ToString());
            }
            public static void WriteLoggedIn(string UserId, string LoggedIn)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.LoggedIn.ToString(), LoggedIn);

            }
            public static string GetPassword(string UserId)
            {
                // Reads the ciphertext that WritePassword stored; the next line turns it back into
                // the password.
                string valPwd = MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Password.ToString());
                return EncryptionDecryption.Decrypt(valPwd);
            }
            public static bool WritePassword(string UserId, string password)
            {
                // The parameter is replaced by its encrypted form, so only ciphertext reaches the
                // file.
                password = EncryptionDecryption.Encrypt(password);
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Password.ToString(), password);
                // Fixed true: failure shows up only as an exception from Encrypt or Write.
                return true;
            }

            public static string GetEncryptionKey(string UserId)
            {
                string valSetEncKey = MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.EncryptionKey.ToString());
                return EncryptionDecryption.Decrypt(valSetEncKey);
            }

            public static void WriteEncryptionKey(string EncryptionKey)
            {

                // The common file's user id, already decrypted by GetUserID, decides whose
                // authorization file receives the key.
                string userid = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
                // Falls back to Credentials.userID when the common id is empty or equals the text
                // of ConfigugrationKeys.NoFileorKey. Example: a common id of "" sends the key to
                // the file of Credentials.userID, while a common id of "u1" sends it to u1's file.
                if (userid == "" || userid == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    // The key is encrypted here, after the public wrapper trimmed it, in both
                    // branches alike.
                    MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(Credentials.userID), ConfigugrationKeys.EncryptionKey.ToString(), EncryptionDecryption.Encrypt(EncryptionKey));
                }
                else
                {
                    MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(userid), ConfigugrationKeys.EncryptionKey.ToString(), EncryptionDecryption.Encrypt(EncryptionKey));
                }

            }

            public static string GetServer(string UserId)
            {
                // Server is plain text in the authorization file of the given user.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Server.ToString());
            }
            public static void WriteServer(string UserId, string Server)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Server.ToString(), Server);
            }

            public static string GetEncryptedPassword(string UserId)
            {
                // Reads the EncryptedPassword entry; the following Decrypt undoes the encryption
                // applied in WriteEncryptedPassword.
                string valAuthEncPwd = MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.EncryptedPassword.ToString());
                return EncryptionDecryption.Decrypt(valAuthEncPwd);
            }

            public static void WriteEncryptedPassword(string UserId,string EncryptedPassword)
            {
                // Encrypts the incoming value before storing, matching the Decrypt in
                // GetEncryptedPassword.
                EncryptedPassword = EncryptionDecryption.Encrypt(EncryptedPassword);
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.EncryptedPassword.ToString(), EncryptedPassword);
            }

            public static string GetEncryptedEncPassword(string UserId)
            {
                // Reads the EncryptedEncPassword entry; decryption mirrors the encryption in
                // WriteEncryptedEncPassword.
                string valAuthEncPwd = MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.EncryptedEncPassword.ToString());
                return EncryptionDecryption.Decrypt(valAuthEncPwd);
            }

            public static void WriteEncryptedEncPassword(string UserId,string EncryptedEncPassword)
            {
                // Encrypts the incoming value before storing, so GetEncryptedEncPassword can
                // decrypt it back.
                EncryptedEncPassword = EncryptionDecryption.Encrypt(EncryptedEncPassword);
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.EncryptedEncPassword.ToString(), EncryptedEncPassword);
            }


            public static string GetPNSIP(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.PNSIP.ToString());
            }
            public static void WritePNSIP(string UserId, string Server)
            {
                // Stores the value under PNSIP; the Server key of the same file is not touched.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.PNSIP.ToString(), Server);
            }

            public static string GetDNS(string UserId)
            {
                // DNS comes back as stored; no format check is made.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.DNS.ToString());
            }

            public static void WriteDNS(string UserId,string DNS)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.DNS.ToString(), DNS);
            }

            public static string GetFBStatus(string UserId)
            {
                // Key FB, plain text.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.FB.ToString());
            }
            public static void WriteFBStatus(string UserId, string FB)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.FB.ToString(), FB);
            }
            public static string GetEVSPort(string UserId)
            {
                // Reads the Port key from the per-user authorization file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Port.ToString());
            }
            public static void WriteEVSPort(string UserId, string portVal)
            {
                // Writes under Port in the authorization file; the common file's Port entry is a
                // separate entry in a file reached through CommonConfigurationFilePath.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.AuthorizationConfigurationFilePath(UserId), ConfigugrationKeys.Port.ToString(), portVal);
            }

        }

        /// <summary>
        /// Public entry point for the per-user personal settings file. Most methods forward to
        /// PersonalSettingsConfigurationWhereandWhat. The quota maximum, file count, account type,
        /// sync popup, pause and reinitialized entries are read and written here directly with the
        /// same path and key pattern. No value of this file is encrypted or trimmed.
        /// </summary>
        public class PersonalSettingsConfigurationReaderWriter
        {
            /// <summary>
            /// Returns the RenveNexExplorer entry of the given user's personal settings file.
            /// </summary>
            public static string GetBrivedorExplorerPath(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetBrivedorExplorerPath(UserId);
            }
            /// <summary>
            /// Stores the explorer path as given under RenveNexExplorer.
            /// </summary>
            public static void WriteBrivedorExplorerPath(string UserId, string RenveNexexplorerpath)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteBrivedorExplorerPath(UserId, RenveNexexplorerpath);
            }
            /// <summary>
            /// Bandwidth values stay strings in both directions; callers must convert and validate
            /// them.
            /// </summary>
            public static string GetBandwidthForSystemNotInUse(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetBandwidthForSystemNotInUse(UserId);
            }
            /// <summary>
            /// Despite the lower-case letters in its name, this writes the
            /// BandwidthForSystemNotInUse key that GetBandwidthForSystemNotInUse reads.
            /// </summary>
            public static void WritebandwidthForSystemNotinUse(string UserId, string Bandwidth)
            {
                PersonalSettingsConfigurationWhereandWhat.WritebandwidthForSystemNotinUse(UserId, Bandwidth);
            }
            public static string GetBandwidthForSystemInUse(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetBandwidthForSystemInUse(UserId);
            }
            /// <summary>
            /// Writes the BandwidthForSystemInUse key, the counterpart of
            /// GetBandwidthForSystemInUse.
            /// </summary>
            public static void WritebandwidthForSysteminUse(string UserId, string Bandwidth)
            {
                PersonalSettingsConfigurationWhereandWhat.WritebandwidthForSysteminUse(UserId, Bandwidth);
            }

            /// <summary>
            /// The serial number is read from the personal settings file, not from the
            /// authorization file.
            /// </summary>
            public static string GetSerialNumber(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetSerialNumber(UserId);
            }
            public static void WriteSerialNumber(string UserId, string SerialNumber)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteSerialNumber(UserId, SerialNumber);
            }

            /// <summary>
            /// ReferenceID is stored per user in the personal settings file.
            /// </summary>
            public static string GetReferenceID(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetReferenceID(UserId);
            }
            public static void WriteReferenceID(string UserId, string ReferenceID)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteReferenceID(UserId, ReferenceID);
            }

            /// <summary>
            /// HostIdForNotification is a plain string entry of the personal settings file.
            /// </summary>
            public static string GetHostIdForNotification(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetHostIdForNotification(UserId);
            }

            public static void WriteHostIdForNotification(string UserId, string HostIdForNotification)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteHostIdForNotification(UserId, HostIdForNotification);
            }

            /// <summary>
            /// QuotaRealtime, UsedQuota and MaxQuota are three separate keys; writing one leaves
            /// the others untouched.
            /// </summary>
            public static string GetQuotaRealtime(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetQuotaRealtime(UserId);
            }

            public static void WriteQuotaRealtime(string UserId, string QuotaRealtime)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteQuotaRealtime(UserId, QuotaRealtime);
            }


            /// <summary>
            /// UsedQuota is returned as stored text.
            /// </summary>
            public static string GetUsedQuota(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetUsedQuota(UserId);
            }

            public static void WriteUsedQuota(string UserId, string UsedQuota)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteUsedQuota(UserId, UsedQuota);
            }

            public static string GetMaxQuota(string UserId)
            {
                // Reads MaxQuota directly instead of through the private class, using the same
                // file and key.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.MaxQuota.ToString());
            }

            public static void WriteMaxQuota(string UserId, string MaxQuota)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.MaxQuota.ToString(), MaxQuota);

            }

            /// <summary>
            /// FilesCount is kept as a string; nothing here counts files or checks the value.
            /// </summary>
            public static string GetFilesCount(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.FilesCount.ToString());
            }

            public static void WriteFilesCount(string UserId, string FilesCount)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.FilesCount.ToString(), FilesCount);
            }

            /// <summary>
            /// Reads AccountType directly from the personal settings file.
            /// </summary>
            public static string GetAccountType(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.AccountType.ToString());
            }

            public static void WriteAccountType(string UserId, string AccountType)
            {

                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.AccountType.ToString(), AccountType);
            }

            /// <summary>
            /// SyncPopUp is read straight from the file with its stored text.
            /// </summary>
            public static string GetSyncPopUp(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SyncPopUp.ToString());
            }

            public static void WriteSyncPopUp(string UserId, string SyncPopUp)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SyncPopUp.ToString(), SyncPopUp);
            }

            /// <summary>
            /// This reads the same RenveNexExplorer key as GetBrivedorExplorerPath. The parameter
            /// is used as the user id.
            /// </summary>
            public static string GetUserSpecificExplorerPath(string strUsername)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetUserSpecificExplorer(strUsername);
            }
            /// <summary>
            /// RestoringFile1 and RestoringFile2 are separate keys; each get/write pair touches
            /// only its own key.
            /// </summary>
            public static string GetRestoringFile1(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetRestoringFile1(UserId);
            }

            public static void WriteRestoringFile1(string UserId, string RestoringFile1)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteRestoringFile1(UserId, RestoringFile1);
            }

            public static string GetRestoringFile2(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetRestoringFile2(UserId);
            }

            public static void WriteRestoringFile2(string UserId, string RestoringFile2)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteRestoringFile2(UserId, RestoringFile2);
            }
            /// <summary>
            /// Reads the Pause key directly; WritePauseState below writes the same key.
            /// </summary>
            public static string GetPauseState(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.Pause.ToString());
            }

            public static void WritePauseState(string UserId, string Pause)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.Pause.ToString(), Pause);
            }
            /// <summary>
            /// ReInitialized is read and written directly here with the value as given.
            /// </summary>
            public static string GetReInitializedState(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReInitialized.ToString());
            }

            public static void WriteReInitializedState(string UserId, string value)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReInitialized.ToString(), value);
            }

            /// <summary>
            /// Reads the DefaultDownloadLocation key, not a key named DownloadLocation.
            /// </summary>
            public static string GetDownloadLocation(string UserId)
            {
                return PersonalSettingsConfigurationWhereandWhat.GetDownloadLocation(UserId);
            }

            public static void WriteDownloadLocation(string UserId, string DownloadLocation)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteDownloadLocation(UserId, DownloadLocation);
            }




            /// <summary>
            /// The whole recent-files value is one string under a single key; any splitting into
            /// entries is left to callers.
            /// </summary>
            public static string GetRecentFiles(string UserID)
            {
                
                return PersonalSettingsConfigurationWhereandWhat.GetRecentFiles(UserID);
            }

            /// <summary>
            /// Overwrites the single RecentFiles entry with the given string.
            /// </summary>
            public static void WriteRecentFiles(string UserID,string RecentFiles)
            {
                PersonalSettingsConfigurationWhereandWhat.WriteRecentFiles(UserID,RecentFiles);
            }

        }
        /// <summary>
        /// All methods build the path with PersonalSettingsConfigurationFilePath and pass values
        /// through unchanged, with no encryption or trimming.
        /// </summary>
        private class PersonalSettingsConfigurationWhereandWhat
        {
            public static string GetBrivedorExplorerPath(string UserId)
            {
                // Same file and key as GetUserSpecificExplorer below; only the parameter name
                // differs.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RenveNexExplorer.ToString());
            }
            public static void WriteBrivedorExplorerPath(string UserId, string RenveNexexplorerpath)
            {
                // Stores the explorer path under RenveNexExplorer in the personal file; the common
                // file has its own entry under that key name.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RenveNexExplorer.ToString(), RenveNexexplorerpath);
            }

            public static string GetUserSpecificExplorer(string strUsername)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(strUsername), ConfigugrationKeys.RenveNexExplorer.ToString());
            }

            public static string GetBandwidthForSystemNotInUse(string UserId)
            {
                // BandwidthForSystemNotInUse, read as stored text.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.BandwidthForSystemNotInUse.ToString());
            }
            public static void WritebandwidthForSystemNotinUse(string UserId, string Bandwidth)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.BandwidthForSystemNotInUse.ToString(), Bandwidth);
            }
            public static string GetBandwidthForSystemInUse(string UserId)
            {
                // BandwidthForSystemInUse, read as stored text.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.BandwidthForSystemInUse.ToString());
            }
            public static void WritebandwidthForSysteminUse(string UserId, string Bandwidth)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.BandwidthForSystemInUse.ToString(), Bandwidth);
            }


            public static string GetSerialNumber(string UserId)
            {
                // SerialNumber entry of the personal settings file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SerialNumber.ToString());
            }
            public static void WriteSerialNumber(string UserId, string SerialNumber)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SerialNumber.ToString(), SerialNumber);
            }

            public static string GetReferenceID(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReferenceID.ToString());
            }
            public static void WriteReferenceID(string UserId, string ReferenceID)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReferenceID.ToString(), ReferenceID);
            }

            public static string GetHostIdForNotification(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.HostIdForNotification.ToString());
            }

            public static void WriteHostIdForNotification(string UserId, string HostIdForNotification)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.HostIdForNotification.ToString(), HostIdForNotification);
            }

            public static string GetQuotaRealtime(string UserId)
            {
                // QuotaRealtime entry, passed through unchanged.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.QuotaRealtime.ToString());
            }

            public static void WriteQuotaRealtime(string UserId, string QuotaRealtime)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.QuotaRealtime.ToString(), QuotaRealtime);

            }

            public static string GetUsedQuota(string UserId)
            {
                // UsedQuota entry, passed through unchanged.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.UsedQuota.ToString());
            }

            public static void WriteUsedQuota(string UserId, string UsedQuota)
            {

                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.UsedQuota.ToString(), UsedQuota);
            }

            public static string GetMaxQuota(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.MaxQuota.ToString());
            }

            public static void WriteMaxQuota(string UserId, string MaxQuota)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.MaxQuota.ToString(), MaxQuota);

            }

            public static string GetFilesCount(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.FilesCount.ToString());
            }

            public static void WriteFilesCount(string UserId, string FilesCount)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.FilesCount.ToString(), FilesCount);
            }

            public static string GetAccountType(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.AccountType.ToString());
            }

            public static void WriteAccountType(string UserId, string AccountType)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.AccountType.ToString(), AccountType);
            }

            public static string GetSyncPopUp(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SyncPopUp.ToString());
            }

            public static void WriteSyncPopUp(string UserId, string SyncPopUp)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.SyncPopUp.ToString(), SyncPopUp);

            }

            public static string GetRestoringFile1(string UserId)
            {
                // RestoringFile1 entry.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RestoringFile1.ToString());
            }

            public static void WriteRestoringFile1(string UserId, string RestoringFile1)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RestoringFile1.ToString(), RestoringFile1);
            }

            public static string GetRestoringFile2(string UserId)
            {
                // RestoringFile2 entry.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RestoringFile2.ToString());
            }

            public static void WriteRestoringFile2(string UserId, string RestoringFile2)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.RestoringFile2.ToString(), RestoringFile2);
            }
            public static string GetPauseState(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.Pause.ToString());
            }

            /// <summary>
            /// Writes the same Pause key that the public WritePauseState writes directly.
            /// </summary>
            public static void WritePause(string UserId, string Pause)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.Pause.ToString(), Pause);
            }

            public static string GetReInitializedState(string UserId)
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReInitialized.ToString());
            }

            public static void WriteReInitializedState(string UserId, string value)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.ReInitialized.ToString(), value);
            }

            public static string GetDownloadLocation(string UserId)
            {
                // The download location is stored under DefaultDownloadLocation.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.DefaultDownloadLocation.ToString());
            }

            public static void WriteDownloadLocation(string UserId, string DownloadLocation)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserId), ConfigugrationKeys.DefaultDownloadLocation.ToString(), DownloadLocation);
            }


            public static string GetRecentFiles(string UserID)
            {

                // Reads the single RecentFiles string of the user's personal file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserID), ConfigugrationKeys.RecentFiles.ToString());
            }

            public static void WriteRecentFiles(string UserID, string RecentFiles)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(UserID), ConfigugrationKeys.RecentFiles.ToString(), RecentFiles);
            }

        }

        /// <summary>
        /// Public entry point for the single common settings file, which takes no user id. Methods
        /// forward to CommonSettingsConfigurationWhereandWhat. GetRememberMe trims what it reads
        /// and WriteUserIdforProxy trims what it writes.
        /// </summary>
        public class CommonSettingsConfigurationReaderWriter
        {
            /// <summary>
            /// Stores the id in the common file; the private writer encrypts it first.
            /// </summary>
            public static void WriteUserId(string UserId)
            {
                CommonSettingsConfigurationWhereandWhat.WriteUserId(UserId);
            }

            /// <summary>
            /// Returns the decrypted UserId of the common file;
            /// AuthorizationConfigurationWhereandWhat.WriteEncryptionKey uses this to choose which
            /// user's file gets the key.
            /// </summary>
            public static string GetUserID()
            {
                return CommonSettingsConfigurationWhereandWhat.GetUserId();
            }

            /// <summary>
            /// Reads RenveNexExplorer from the common file, a different entry from the per-user one
            /// in the personal settings file.
            /// </summary>
            public static string GetBrivedorExplorerPath()
            {
                return CommonSettingsConfigurationWhereandWhat.GetBrivedorExplorerPath();
            }
            public static void WriteBrivedorExplorerPath(string RenveNexexplorerpath)
            {
                CommonSettingsConfigurationWhereandWhat.WriteBrivedorExplorerPath(RenveNexexplorerpath);
            }

            /// <summary>
            /// The user count is stored and returned as a string.
            /// </summary>
            public static string GetUserCount()
            {
                return CommonSettingsConfigurationWhereandWhat.GetUserCount();
            }

            public static void WriteUserCount(string usercount)
            {
                CommonSettingsConfigurationWhereandWhat.WriteUserCount(usercount);
            }

            /// <summary>
            /// RememberMe is written untrimmed; only the read side trims.
            /// </summary>
            public static void WriteRememberMe(string RememberMe)
            {
                CommonSettingsConfigurationWhereandWhat.WriteRememberMe(RememberMe);
            }

            public static string GetRememberMe()
            {
                string res = CommonSettingsConfigurationWhereandWhat.GetRememberMe();
                // Only this wrapper trims: the private GetRememberMe returns the raw text, so
                // compare stored values through this method.
                return res.Trim();
            }


            /// <summary>
            /// ProxySettings, ProxyServer, Port and ProxyrequiresPassword are plain-text entries of
            /// the common file.
            /// </summary>
            public static string GetProxySettings()
            {
                return CommonSettingsConfigurationWhereandWhat.GetProxySettings();
            }

            public static void Writeproxysettings(string proxysettings)
            {
                CommonSettingsConfigurationWhereandWhat.WriteProxySettings(proxysettings);
            }

            public static string GetProxyServer()
            {
                return CommonSettingsConfigurationWhereandWhat.GetProxyServer();
            }

            public static void WriteProxyServer(string ProxyServer)
            {
                CommonSettingsConfigurationWhereandWhat.WriteProxyServer(ProxyServer);
            }

            /// <summary>
            /// This Port is the proxy port of the common file, distinct from the EVS port stored
            /// per user.
            /// </summary>
            public static string GetPort()
            {
                return CommonSettingsConfigurationWhereandWhat.GetPort();
            }

            public static void WritePort(string Port)
            {
                CommonSettingsConfigurationWhereandWhat.WritePort(Port);
            }

            public static string GetProxyrequiresPassword()
            {
                return CommonSettingsConfigurationWhereandWhat.GetProxyrequiresPassword();
            }

            public static void WriteProxyrequiresPassword(string ProxyrequiresPassword)
            {
                CommonSettingsConfigurationWhereandWhat.WriteProxyrequiresPassword(ProxyrequiresPassword);
            }

            public static string GetUserIdforProxy()
            {
                return CommonSettingsConfigurationWhereandWhat.GetUserIdforProxy();
            }

            public static void WriteUserIdforProxy(string UserIdforProxy)
            {
                // Trimming happens here before the value is written.
                CommonSettingsConfigurationWhereandWhat.WriteUserIdforProxy(UserIdforProxy.Trim());
            }

            public static string GetPasswordforProxy()
            {
                return CommonSettingsConfigurationWhereandWhat.GetPasswordforProxy();
            }

            public static void WritePasswordforProxy(string PasswordforProxy)
            {
                // Handed over unchanged; the private writer decides between encrypting it and
                // writing an empty value.
                CommonSettingsConfigurationWhereandWhat.WritePasswordforProxy(PasswordforProxy);
            }

            /// <summary>
            /// IdList is one string under a single key; its format is set by callers.
            /// </summary>
            public static string GetIdList()
            {
                return CommonSettingsConfigurationWhereandWhat.GetIdList();
            }

            public static void WriteIdList(string IdList)
            {
                CommonSettingsConfigurationWhereandWhat.WriteIdList(IdList);
            }

            /// <summary>
            /// Version information is read from the ProductVersion key.
            /// </summary>
            public static string GetVersionInfo()
            {
                return CommonSettingsConfigurationWhereandWhat.GetVersionInfo();
            }

            public static void WriteVersionInfo(string versionInfo)
            {
                CommonSettingsConfigurationWhereandWhat.WriteVersionInfo(versionInfo);
            }

            /// <summary>
            /// LoggedIn and LoggedInStatus are two different keys of the common file; writing one
            /// leaves the other untouched.
            /// </summary>
            public static void WriteLoggedIn(string LoggedIn)
            {
                CommonSettingsConfigurationWhereandWhat.WriteLoggedIn(LoggedIn);
            }

            public static string GetLoggedIn()
            {
                return CommonSettingsConfigurationWhereandWhat.GetLoggedIn();
            }

            /// <summary>
            /// Writes LoggedInStatus, not LoggedIn, despite the parameter's name.
            /// </summary>
            public static void WriteLoggedInStatus(string LoggedIn)
            {
                CommonSettingsConfigurationWhereandWhat.WriteLoggedInStatus(LoggedIn);
            }

            public static string GetLoggedInStatus()
            {
                return CommonSettingsConfigurationWhereandWhat.GetLoggedInStatus();
            }

        }
        /// <summary>
        /// Every entry lives in the file returned by CommonConfigurationFilePath. UserId and
        /// PasswordforProxy are encrypted on write. UserId, UserIdforProxy and PasswordforProxy are
        /// decrypted on read, and the other entries are stored as given.
        /// </summary>
        private class CommonSettingsConfigurationWhereandWhat
        {
            public static void WriteUserId(string UserId)
            {
                // Encrypts before writing; GetUserId decrypts on read.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserId.ToString(), EncryptionDecryption.Encrypt(UserId));
            }

            public static string GetUserId()
            {
                // Read and Decrypt are chained, so the value stored by WriteUserId comes back in
                // plain form.
                return EncryptionDecryption.Decrypt(MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserId.ToString()));

            }

            public static void WriteUserCount(string count)
            {
                // Stored under UserCount as given.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserCount.ToString(), count);
            }

            public static string GetUserCount()
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserCount.ToString());
            }

            public static string GetBrivedorExplorerPath()
            {
                // RenveNexExplorer entry of the common file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.RenveNexExplorer.ToString());
            }
            public static void WriteBrivedorExplorerPath(string RenveNexexplorerpath)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.RenveNexExplorer.ToString(), RenveNexexplorerpath);
            }

            public static void WriteRememberMe(string RememberMe)
            {
                // Writes RememberMe untrimmed.
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.RememberMe.ToString(), RememberMe);
            }

            public static string GetRememberMe()
            {
                // Returns RememberMe raw; the public wrapper trims it.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.RememberMe.ToString());
            }


            public static string GetProxySettings()
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxySettings.ToString());
            }

            public static void WriteProxySettings(string proxysettings)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxySettings.ToString(), proxysettings);
            }

            public static string GetProxyServer()
            {
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxyServer.ToString());
            }

            public static void WriteProxyServer(string ProxyServer)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxyServer.ToString(), ProxyServer);
            }

            public static string GetPort()
            {
                // Port key of the common file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.Port.ToString());
            }

            public static void WritePort(string Port)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.Port.ToString(), Port);
            }

            public static string GetProxyrequiresPassword()
            {
                // ProxyrequiresPassword is plain text; callers set and interpret its values.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxyrequiresPassword.ToString());
            }

            public static void WriteProxyrequiresPassword(string ProxyrequiresPassword)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProxyrequiresPassword.ToString(), ProxyrequiresPassword);
            }

            public static string GetUserIdforProxy()
            {
                // The stored UserIdforProxy text is passed through Decrypt before it is returned.
                return EncryptionDecryption.Decrypt(MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserIdforProxy.ToString()));
            }

            public static void WriteUserIdforProxy(string UserIdforProxy)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.UserIdforProxy.ToString(), UserIdforProxy);
            }

            public static string GetPasswordforProxy()
            {
                // Decrypts whatever is stored, including the empty value WritePasswordforProxy
                // writes for an empty password.
                return EncryptionDecryption.Decrypt(MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.PasswordforProxy.ToString()));
            }

            public static void WritePasswordforProxy(string PasswordforProxy)
            {
                // Null and "" both take the else branch and store an empty string unencrypted;
                // anything else is stored encrypted. Example: "" stores "", while "p" stores the
                // result of Encrypt("p").
                if (!string.IsNullOrEmpty(PasswordforProxy))
                {
                    MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.PasswordforProxy.ToString(), EncryptionDecryption.Encrypt(PasswordforProxy));
                }
                else
                {
                    MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.PasswordforProxy.ToString(), "");
                }
            }

            public static string GetIdList()
            {
                // IdList entry of the common file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.IdList.ToString());
            }

            public static void WriteIdList(string IdList)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.IdList.ToString(), IdList);
            }

            public static string GetVersionInfo()
            {
                // Version is stored under the ProductVersion key.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProductVersion.ToString());
            }

            public static void WriteVersionInfo(string version)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.ProductVersion.ToString(), version);
            }

            public static string GetLoggedIn()
            {
                // LoggedIn entry of the common file.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.LoggedIn.ToString());
            }

            public static void WriteLoggedIn(string LoggedIn)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.LoggedIn.ToString(), LoggedIn);
            }

            public static string GetLoggedInStatus()
            {
                // LoggedInStatus entry, separate from LoggedIn.
                return MainReaderWriterofConfigurationFiles.Read(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.LoggedInStatus.ToString());
            }

            public static void WriteLoggedInStatus(string LoggedIn)
            {
                MainReaderWriterofConfigurationFiles.Write(PathOfConfigFiles.CommonConfigurationFilePath(), ConfigugrationKeys.LoggedInStatus.ToString(), LoggedIn);
            }

        }


        /// <summary>
        /// Keeps a per-user list of workspace paths as appSettings keys with empty values in the
        /// file at WorkSpaceListXmlPath. Unlike the settings classes, its methods are instance
        /// methods, and each opens the file with OpenMappedExeConfiguration itself. WriteFreshList
        /// rebuilds the whole list, UpdatePath swaps one key, and ClearAll deletes the file.
        /// </summary>
        public class WorkSpace
        {
            //This will do the creation of the XML
            public bool WriteFreshList(string UserId, List<string> PathCollection)
            {
                // The old file is deleted first, so the rebuilt list holds only PathCollection
                // plus the dummy key.
                string filePath = PathOfConfigFiles.WorkSpaceListXmlPath(UserId);
                try
                {
                    // File.Delete does not throw when the file is already absent, so a first-time
                    // list is fine; a locked file or missing directory makes the method return
                    // false before anything is written.
                    File.Delete(filePath); 
                }
                catch (Exception Exp)
                {
                    TraceWriter.WriteFailureTrace("Exception in WriteFreshList: " + Exp.Message + Environment.NewLine + Exp.StackTrace);
                    return false;                
                }

                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = filePath;
                // ConfigurationUserLevel.None maps the given file as the exe configuration, so its
                // appSettings are read and written directly.
                System.Configuration.Configuration ExeConfig = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                try
                {
                    // When "©" is absent the indexer returns null, so reading ElementInformation
                    // throws and the catch below does the add and save.
                    if (ExeConfig.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                    {
                        ExeConfig.AppSettings.Settings.Add("©", "©");
                        ExeConfig.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("AppSettings");
                    }
                }
                catch (Exception Ex)
                {
                    // Adding and saving here gives the just-deleted path a file again, holding
                    // only the dummy key.
                    ExeConfig.AppSettings.Settings.Add("©", "©");
                    ExeConfig.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("AppSettings");
                }
                #endregion
                // Saves before the paths are added, so the file on disk holds the dummy key even
                // if adding a path fails below.
                ExeConfig.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("AppSettings");
                // Each path becomes a key with an empty value; only the set of keys carries
                // information.
                foreach (string path in PathCollection)
                {
                    try
                    {
                        ExeConfig.AppSettings.Settings.Add(path, "");
                    }
                    catch (Exception Exp)
                    {
                        TraceWriter.WriteFailureTrace("Exception in WriteFreshList, after delete: " + Exp.Message + Environment.NewLine + Exp.StackTrace);
                        // Returning false here skips the final save, so the file keeps only the
                        // dummy key and none of the paths added so far.
                        return false;
                    }
                }
                // One save writes all collected paths at once.
                ExeConfig.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("AppSettings");
                ExeConfigFileMap = null;
                ExeConfig = null;
                return true;
            }

            /// <summary>
            /// Replaces one workspace path with another: the old key is removed and the new one
            /// added with an empty value. Any exception, including failure to open the file, is
            /// traced, and the caller gets no signal.
            /// </summary>
            public void UpdatePath(string UserId, string PathToBeModified, string NewPath)
            {
                // No file is deleted here; the existing list is edited in place.
                string filePath = PathOfConfigFiles.WorkSpaceListXmlPath(UserId);
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = filePath;
                try
                {
                    // Opening sits inside the try, so a failure to open is traced like any other
                    // error and ends the call.
                    System.Configuration.Configuration ExeConfig = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                    #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                    try
                    {
                        // A missing "©" makes the indexer return null and this access throw, so
                        // the catch adds the key; an exception there reaches the outer catch.
                        if (ExeConfig.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                        {
                            ExeConfig.AppSettings.Settings.Add("©", "©");
                            ExeConfig.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                    }
                    catch (Exception Ex)
                    {
                        ExeConfig.AppSettings.Settings.Add("©", "©");
                        ExeConfig.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("AppSettings");
                    }
                    #endregion
                    // Remove runs before Add, so when PathToBeModified equals NewPath the key ends
                    // up present with an empty value rather than removed.
                    ExeConfig.AppSettings.Settings.Remove(PathToBeModified);
                    ExeConfig.AppSettings.Settings.Add(NewPath, "");
                    // The removal and the addition reach disk together in this one save.
                    ExeConfig.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("AppSettings");
                    ExeConfigFileMap = null;
                    ExeConfig = null;
                }
                catch (Exception Exp)
                {
                    TraceWriter.WriteFailureTrace("Exception in UpdatePath: " + Exp.Message + Environment.NewLine + Exp.StackTrace);
                }
            }

            public void ClearAll(string UserId)
            {
                string UnselectedListFile = PathOfConfigFiles.WorkSpaceListXmlPath(UserId);
                try
                {
                    // Deleting the file empties the list; a missing file is not an error for
                    // File.Delete, and other failures are only traced.
                    File.Delete(UnselectedListFile);
                }
                catch (Exception Exp)
                {
                    TraceWriter.WriteFailureTrace("Exception in ClearAll: " + Exp.Message + Environment.NewLine + Exp.StackTrace);
                }
            }
        }

        /// <summary>
        /// Keeps two per-user selective sync lists, an unselected list and a server list, each a
        /// mapped configuration file whose appSettings keys are paths. Single entries are read and
        /// written through MainReaderWriterofConfigurationFiles. Removals, full reads and full
        /// rewrites open the files here, with bounded retries and backup or rebuild when the XML
        /// has no root element.
        /// </summary>
        public class SelectiveSyncReaderWriter
        {
            /// <summary>
            /// Returns false only when the write throws; the exception is traced, not rethrown.
            /// </summary>
            public bool SingleStatusWriteToUncheckedXMLList(string userId, string keyFilePath, string statusOfFile)
            {
                return SingleStatusWriteToUncheckedXMLListWhereAndWhat(userId, keyFilePath, statusOfFile);
            }
            /// <summary>
            /// Static, unlike the write side; an exception from Read is not caught here.
            /// </summary>
            public static string SingleStatusReadFromUncheckedXMLList(string userId, string keyFilePath)
            {
                return SingleStatusReadFromUncheckedXMLListWhereAndWhat(userId, keyFilePath);
            }
            private static string SingleStatusReadFromUncheckedXMLListWhereAndWhat(string userId, string keyFilePath)
            {
                string unSelectedconfigurationfilePath = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId);
                // The file path is the key, and the result is the status string stored for it in
                // the unselected list.
                return MainReaderWriterofConfigurationFiles.Read(unSelectedconfigurationfilePath, keyFilePath);
            }

            private bool SingleStatusWriteToUncheckedXMLListWhereAndWhat(string userId, string keyFilePath, string statusOfFile)
            {
                try
                {
                    string UnselectedconfigurationfilePath = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId);
                    // The status is stored under the path key as given.
                    MainReaderWriterofConfigurationFiles.Write(UnselectedconfigurationfilePath, keyFilePath, statusOfFile);
                    return true;
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("### Exception in SingleStatusWriteToUncheckedXMLListWhereAndWhat: " + e.Message +  Environment.NewLine + e.StackTrace);
                    return false;
                }
            }

            /// <summary>
            /// Removes one path from the server list and then refreshes the backup. Only a pass
            /// that both removes and saves without an exception reaches the backup step.
            /// </summary>
            public void RemoveSingleEntryFromServerXML(string userId, string pathAsKey)
            {
                string serverConfigFile = PathOfConfigFiles.SelectiveSyncServerListXmlPath(userId);
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = serverConfigFile;
                System.Configuration.Configuration ExeConfig;

                // The loop ends through the break after a successful remove and save. Any
                // failure sleeps 10 ms, pumps the Windows message queue so the UI stays
                // responsive, and tries again. A failure that does not clear within 100 passes
                // gives up, and the backup is then left as it was.
                int tries = 0;
                // tries++ < 100 compares before incrementing: a break on the 100th pass leaves
                // tries at 100, while 100 failed passes leave it at 101, which the check after the
                // loop detects.
                while (tries++ < 100)
                {
                    try
                    {
                        // Reopened on every pass, so a file restored or deleted in a catch below
                        // is read fresh on the next try.
                        ExeConfig = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                        #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                        try
                        {
                            // A missing "©" makes this access throw; the catch adds the key, which
                            // also rebuilds a file deleted after an earlier corrupt read, holding
                            // only the dummy key.
                            if (ExeConfig.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                            {
                                ExeConfig.AppSettings.Settings.Add("©", "©");
                                ExeConfig.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("AppSettings");
                            }
                        }
                        catch (Exception Ex)
                        {
                            ExeConfig.AppSettings.Settings.Add("©", "©");
                            ExeConfig.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                        #endregion

                        // Remove changes only the in-memory collection; the Save that follows
                        // writes it to disk.
                        ExeConfig.AppSettings.Settings.Remove(pathAsKey);
                        ExeConfig.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("AppSettings");
                        // The map is cleared only after the save, and the loop breaks right after,
                        // so no later pass needs it.
                        ExeConfigFileMap = null;
                        ExeConfig = null;
                    }
                    catch (ConfigurationErrorsException confException)
                    {                    
                        // Only a configuration error whose message contains "Root element is
                        // missing" gets the restore-or-delete treatment; any other
                        // ConfigurationErrorsException just waits and retries.
                        if (confException.Message.Contains("Root element is missing"))
                        {
                            try
                            {
                                // The backup is only restored when the mapped path names
                                // SelSyncServer.config and the backup exists. Otherwise the file
                                // is deleted instead. The next pass then rebuilds it through the
                                // dummy-key write, which loses the entries.
                                if (serverConfigFile.Contains(@"\SelSyncServer.config"))
                                {
                                    // The backup path is built from ApplicationdataFolder and
                                    // userId, not from serverConfigFile, so it is one fixed
                                    // location per user.
                                    string backupFile = PathOfConfigFiles.ApplicationdataFolder + userId + "\\SelSyncServer.config.bak";
                                    if (File.Exists(backupFile))
                                    {
                                        try
                                        {
                                            // Overwrite is allowed, so the damaged file is
                                            // replaced in place; a copy failure is traced, and the
                                            // pass still falls through to the retry below.
                                            File.Copy(backupFile, serverConfigFile, true);
                                        }
                                        catch (Exception e1)
                                        {
                                            TraceWriter.WriteFailureTrace("### SelSyncServer.config Backup file Retrieving failed during Read: " + e1.Message + Environment.NewLine + e1.StackTrace);
                                        }
                                    }
                                    else
                                        File.Delete(serverConfigFile);
                                }
                                else
                                {
                                    File.Delete(serverConfigFile);
                                    TraceWriter.WriteInformativeTrace("### Root element is missing exception in RemoveSingleEntryFromServerXML.Path is : " + serverConfigFile);
                                }
                            }
                            catch (Exception e1)
                            {
                                // A failed restore or delete still only retries. The file is left
                                // as it was, so the same exception can recur until the passes run
                                // out.
                                ExeConfig = null;
                                Thread.Sleep(10);
                                Application.DoEvents();
                                continue;
                            }                        
                        }

                        // Reached after a restore or delete as well as for other configuration
                        // errors; the next pass reopens the file.
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    catch (Exception Exp)
                    {                    
                        // Any other exception, for example an IOException while saving, only waits
                        // 10 ms and retries.
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    break;
                }
                // True only when all 100 passes failed; the backup is then left untouched, so it
                // can still be restored later.
                if (tries > 100)
                {
                    TraceWriter.WriteFailureTrace("### RemoveSingleEntryFromServerXML gave up on: " + serverConfigFile);
                    return;
                }

                // The old backup is removed before a new copy is made, so a failed copy leaves no
                // backup rather than the previous one.
                string backupFilePath = PathOfConfigFiles.ApplicationdataFolder + userId + "\\SelSyncServer.config.bak";
                if (File.Exists(backupFilePath))
                {
                    try
                    {
                        File.Delete(backupFilePath);
                    }
                    catch (Exception e1)
                    {
                        TraceWriter.WriteFailureTrace("### SelSyncServer.config Backup file deletion failed: " + e1.Message + Environment.NewLine + e1.StackTrace);
                    }
                }

                try
                {
                    // The copy is named after serverConfigFile with ".bak" appended; the restore
                    // step above reads from ApplicationdataFolder + userId, so both name one file
                    // only when the server list lives in that folder.
                    File.Copy(serverConfigFile, serverConfigFile + ".bak", true);
                }
                catch (Exception e2)
                {
                    TraceWriter.WriteFailureTrace("### SelSyncServer.config Backup file write failed: " + e2.Message + Environment.NewLine + e2.StackTrace);
                }
            }

            /// <summary>
            /// Same flow as RemoveSingleEntryFromServerXML, applied to the unselected list and its
            /// UnSel.config.bak backup.
            /// </summary>
            public void RemoveSingleEntryFromUncheckedXML(string userId, string pathAsKey)
            {
                string unselectedConfigFile = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId);
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = unselectedConfigFile;
                System.Configuration.Configuration ExeConfig;

                int tries = 0;
                // Same counting: tries ends at 101 only when all 100 passes failed, and a
                // successful break leaves it at 100 or less.
                while (tries++ < 100)
                {
                    try
                    {
                        // Reopened each pass so that a file restored or deleted in a catch below
                        // is read fresh.
                        ExeConfig = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                        #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                        try
                        {
                            if (ExeConfig.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                            {
                                ExeConfig.AppSettings.Settings.Add("©", "©");
                                ExeConfig.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("AppSettings");
                            }
                        }
                        catch (Exception Ex)
                        {
                            ExeConfig.AppSettings.Settings.Add("©", "©");
                            ExeConfig.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                        #endregion

                        // Removes the key in memory; the following Save commits it.
                        ExeConfig.AppSettings.Settings.Remove(pathAsKey);
                        ExeConfig.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("AppSettings");
                        ExeConfigFileMap = null;
                        ExeConfig = null;
                    }
                    catch (ConfigurationErrorsException confException)
                    {
                        // Only the missing-root error triggers restore or delete; other
                        // configuration errors only retry.
                        if (confException.Message.Contains("Root element is missing"))
                        {
                            try
                            {
                                // Restoring only happens when the path names UnSel.config and
                                // the backup exists. Otherwise the damaged file is deleted and
                                // rebuilt empty on the next pass.
                                if (unselectedConfigFile.Contains(@"\UnSel.config"))
                                {
                                    string backupFile = PathOfConfigFiles.ApplicationdataFolder + userId + "\\UnSel.config.bak";
                                    if (File.Exists(backupFile))
                                    {
                                        try
                                        {
                                            // Overwrites the damaged unselected list with the
                                            // backup from the application data folder.
                                            File.Copy(backupFile, unselectedConfigFile, true);
                                        }
                                        catch (Exception e1)
                                        {
                                            TraceWriter.WriteFailureTrace("### UnSel.config Backup file Retrieving failed during Read: " + e1.Message + Environment.NewLine + e1.StackTrace);
                                        }
                                    }
                                    else
                                        File.Delete(unselectedConfigFile);
                                }
                                else
                                {
                                    File.Delete(unselectedConfigFile);
                                    TraceWriter.WriteInformativeTrace("### Root element is missing exception in RemoveSingleEntryFromUncheckedXML.Path is : " + unselectedConfigFile);
                                }
                            }
                            catch (Exception e1)
                            {
                                ExeConfig = null;
                                Thread.Sleep(10);
                                Application.DoEvents();
                                continue;
                            }                        
                        }
                        // Waits and retries after a restore, a delete or any other configuration
                        // error.
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    catch (Exception Exp)
                    {                    
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    break;
                }
                // All 100 passes failed; the existing backup is kept as it is.
                if (tries > 100)
                {
                    TraceWriter.WriteFailureTrace("### RemoveSingleEntryFromUncheckedXML gave up on: " + unselectedConfigFile);
                    return;
                }
                // The fixed backup location is cleared before the new copy below is made.
                string backupFilePath = PathOfConfigFiles.ApplicationdataFolder + userId + "\\UnSel.config.bak";
                if (File.Exists(backupFilePath))
                {
                    try
                    {
                        File.Delete(backupFilePath);
                    }
                    catch (Exception e1)
                    {
                        TraceWriter.WriteFailureTrace("### UnSel.config Backup file deletion failed: " + e1.Message + Environment.NewLine + e1.StackTrace);
                    }
                }

                try
                {
                    // The new backup sits next to the live file under its own name plus ".bak".
                    File.Copy(unselectedConfigFile, unselectedConfigFile + ".bak", true);
                }
                catch (Exception e2)
                {
                    TraceWriter.WriteFailureTrace("### UnSel.config Backup file write failed: " + e2.Message + Environment.NewLine + e2.StackTrace);
                }
            }

            /// <summary>
            /// Returns the unselected list as path-to-value pairs sorted by key, without the dummy
            /// entry. The result is null when the configuration reports no file or every pass
            /// fails.
            /// </summary>
            public SortedDictionary<string,string> GetUncheckedFullList(string userId)
            {
                return FullListWhereAndWhat(PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId),userId);
            }
            /// <summary>
            /// Same as GetUncheckedFullList, on the server list file.
            /// </summary>
            public SortedDictionary<string,string> GetServerFullList(string userId)
            {
                return FullListWhereAndWhat(PathOfConfigFiles.SelectiveSyncServerListXmlPath(userId), userId);
            }
            /// <summary>
            /// Replaces the whole unselected list with the given dictionary.
            /// </summary>
            public void UnSelectedWrite(string userId, SortedDictionary<string,String> unSelected)
            {
                UnCheckedWriteWhereAndWhat(userId, unSelected);
            }
            /// <summary>
            /// Replaces the whole server list with the given dictionary.
            /// </summary>
            public void SelectiveSyncServerWrite(string userId, SortedDictionary<string,string> ServerDict)
            {
                SelectiveSyncServerWriteWhereAndWhat(userId, ServerDict);
            }
            private void UnCheckedWriteWhereAndWhat(string userId, SortedDictionary<string,string> unSelected)
            {
                string configurationFilePath = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId);
                try
                {
                    // Deleting first makes WriteDictionary start from no file; if the delete
                    // throws, the method returns and the old list stays as it was, with only a
                    // trace left.
                    File.Delete(configurationFilePath);
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("UnselectedList Xml file failed to delete: " + e.Message + Environment.NewLine + e.StackTrace);
                    return;
                }
                MainReaderWriterofConfigurationFiles configfile = new MainReaderWriterofConfigurationFiles();
                // WriteDictionary is an instance method, hence the temporary object; the path is
                // computed again from userId here.
                configfile.WriteDictionary(PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(userId), unSelected);
                configfile = null;
            }
            private void SelectiveSyncServerWriteWhereAndWhat(string userId, SortedDictionary<string,string> ServerDict)
            {
                string configurationFilePath = PathOfConfigFiles.SelectiveSyncServerListXmlPath(userId);
                try
                {
                    // Same delete-then-rewrite order for the server list; a failed delete keeps
                    // the old file and skips the write.
                    File.Delete(configurationFilePath);
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("UnselectedList Xml file failed to delete: " + e.Message + Environment.NewLine + e.StackTrace);
                    return;
                }
                MainReaderWriterofConfigurationFiles configfile = new MainReaderWriterofConfigurationFiles();
                // Writes the server dictionary into the freshly deleted path.
                configfile.WriteDictionary(configurationFilePath, ServerDict);
                configfile = null;
            }
            private static SortedDictionary<string, string> FullListWhereAndWhat(string Configurationfilepath, string userId)
            {
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = Configurationfilepath;
                System.Configuration.Configuration Configfile;
                SortedDictionary<string, string> fullList;

                // The loop exits by returning. It returns the list, or null when the
                // configuration has no file. Every exception sleeps 10 ms, pumps messages and
                // retries; after 100 failed passes it gives up with null too.
                int tries = 0;
                while (tries++ < 100)
                {
                    try
                    {
                        // Each pass reopens the file, so a file deleted after corruption is
                        // rebuilt by the dummy-key step on the next pass.
                        Configfile = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                        #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                        try
                        {
                            if (Configfile.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                            {
                                Configfile.AppSettings.Settings.Add("©", "©");
                                Configfile.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("AppSettings");
                            }
                        }
                        catch (Exception Ex)
                        {
                            Configfile.AppSettings.Settings.Add("©", "©");
                            Configfile.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                        #endregion

                        // Checked after the dummy-key step; when the configuration reports no
                        // file, the caller gets null rather than an empty dictionary.
                        if (!Configfile.HasFile)
                            return null;
                        fullList = new SortedDictionary<string, string>();
                        // AllKeys.LongLength - 1 is -1 for an empty collection, so the body never
                        // runs and an empty dictionary is returned. With keys "©", "a" and "b" the
                        // loop visits three indexes and adds only "a" and "b".
                        for (long values = 0; values <= Configfile.AppSettings.Settings.AllKeys.LongLength - 1; values++)
                        {
                            if (Configfile.AppSettings.Settings.AllKeys[values] != "©") //avoid the dummy entry that is written for avoiding failure
                            {
                                string x = Configfile.AppSettings.Settings.AllKeys[values];
                                // The value is taken from the open configuration; SortedDictionary
                                // orders entries by key with the default string comparer.
                                fullList.Add(x, Configfile.AppSettings.Settings[x].Value);
                            }
                        }
                        return fullList;
                    }
                    catch (ConfigurationErrorsException confException)
                    {
                        if (confException.Message.Contains("Root element is missing"))
                        {
                            try
                            {
                                // Here a file without a root element is simply deleted, with no
                                // backup restore; the next pass rebuilds it holding only the dummy
                                // key, so the list comes back empty.
                                File.Delete(Configurationfilepath);
                            }
                            catch (Exception e1)
                            {
                                Configfile = null;
                                fullList = null;
                                Thread.Sleep(10);
                                Application.DoEvents();
                                // A failed delete also waits 10 ms and retries.
                                continue;
                            }
                        }
                        Configfile = null;
                        fullList = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    catch (Exception Exp)
                    {
                        Configfile = null;
                        fullList = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                }
                // Reached only after 100 failed passes; null then stands for failure, the same
                // value as the no-file case.
                TraceWriter.WriteFailureTrace("### FullListWhereAndWhat gave up on: " + Configurationfilepath);
                return null;
            }
        }

        /// <summary>
        /// Keeps a per-user OFTB list in the file at OFTBXmlPath, where each appSettings key is a
        /// file path with a status string as its value. Single reads and writes go through
        /// MainReaderWriterofConfigurationFiles. The delete and the full-list read open the file
        /// here, and the delete handles backups like the selective sync removals.
        /// </summary>
        public class OFTBReaderWriter
        {
            /// <summary>
            /// Returns entries as "key|value" strings; see OFTBFullListWhereAndWhat.
            /// </summary>
            public static List<string> GetOFTBFullList(string UserId)
            {
                return OFTBFullListWhereAndWhat(UserId);
            }
            public static string OFTBSingleFileStatusRead(string userId, string keyFilePath)
            {
                return OFTBSingleFileStatusReadWhereAndWhat(userId, keyFilePath);
            }
            public static void OFTBSingleFileStatusDelete(string userId, string keyFilePath)
            {
                // Passes the file path explicitly; the private method uses it for opening and for
                // the OFTB.config name check.
                OFTBSingleFileStatusDeleteWhereAndWhat(userId, keyFilePath, PathOfConfigFiles.OFTBXmlPath(userId));
            }
            public static void OFTBSingleFileStatusWrite(string userId, string keyFilePath, string statusOfFile)
            {
                OFTBSingleFileStatusWriteWhereAndWhat(userId, keyFilePath, statusOfFile);
            }

            private static void OFTBSingleFileStatusWriteWhereAndWhat(string userId, string keyFilePath, string statusOfFile)
            {
                string configurationFilePath = PathOfConfigFiles.OFTBXmlPath(userId);
                // Nothing is trimmed or encrypted; the status is stored under the path key as
                // given.
                MainReaderWriterofConfigurationFiles.Write(configurationFilePath, keyFilePath, statusOfFile);
            }

            private static void OFTBSingleFileStatusDeleteWhereAndWhat(string userId, string keyFilePath, string Configurationfilepath)
            {
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = Configurationfilepath;
                System.Configuration.Configuration ExeConfig;

                int tries = 0;
                // tries reaches 101 only after 100 failed passes; a successful break leaves it at
                // 100 or less.
                while (tries++ < 100)
                {
                    try
                    {
                        // Reopened on every pass so that a restored or deleted file is read fresh.
                        ExeConfig = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                        #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                        try
                        {
                            if (ExeConfig.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                            {
                                ExeConfig.AppSettings.Settings.Add("©", "©");
                                ExeConfig.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("AppSettings");
                            }
                        }
                        catch (Exception Ex)
                        {
                            ExeConfig.AppSettings.Settings.Add("©", "©");
                            ExeConfig.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                        #endregion
                        // Removes the path key in memory; the Save below writes the change.
                        ExeConfig.AppSettings.Settings.Remove(keyFilePath);
                        ExeConfig.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("AppSettings");
                        ExeConfigFileMap = null;
                        ExeConfig = null;
                    }
                    catch (ConfigurationErrorsException confException)
                    {
                        // Only the missing-root error is handled by restore or delete; every other
                        // error simply retries.
                        if (confException.Message.Contains("Root element is missing"))
                        {
                            try
                            {
                                // Only a path naming OFTB.config is restored from backup, and
                                // without a backup it is deleted. The restore always writes to
                                // OFTBXmlPath(userId), which callers through
                                // OFTBSingleFileStatusDelete also pass as Configurationfilepath.
                                if (Configurationfilepath.Contains(@"\OFTB.config"))
                                {
                                    string backupFile = PathOfConfigFiles.ApplicationdataFolder + userId + "\\OFTB.config.bak";
                                    if (File.Exists(backupFile))
                                    {
                                        try
                                        {
                                            File.Copy(backupFile, PathOfConfigFiles.OFTBXmlPath(userId), true);
                                        }
                                        catch (Exception e1)
                                        {
                                            TraceWriter.WriteFailureTrace("### OFTB Backup file Retrieving failed during Read: " + e1.Message + Environment.NewLine + e1.StackTrace);
                                        }
                                    }
                                    else
                                        File.Delete(Configurationfilepath);
                                }
                                else
                                {
                                    File.Delete(Configurationfilepath);
                                    TraceWriter.WriteInformativeTrace("### Root element is missing exception in OFTBSingleFileStatusDeleteWhereAndWhat.Path is : " + Configurationfilepath);
                                }
                            }
                            catch (Exception e1)
                            {
                                ExeConfig = null;
                                Thread.Sleep(10);
                                Application.DoEvents();
                                continue;
                            }
                        }
                        // Waits 10 ms and retries after a restore, a delete or another
                        // configuration error.
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    catch (Exception Exp)
                    {
                        ExeConfig = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    break;
                }
                // All passes failed; the old backup stays in place and the method returns.
                if (tries > 100)
                {
                    TraceWriter.WriteFailureTrace("### OFTBSingleFileStatusDelete gave up on: " + Configurationfilepath);
                    return;
                }
                // The fixed backup in the application data folder is removed before a new copy is
                // taken.
                string backupFilePath = PathOfConfigFiles.ApplicationdataFolder + userId + "\\OFTB.config.bak";
                if (File.Exists(backupFilePath))
                {
                    try
                    {
                        File.Delete(backupFilePath);
                    }
                    catch (Exception e1)
                    {
                        TraceWriter.WriteFailureTrace("### OFTB Backup file deletion failed: " + e1.Message + Environment.NewLine + e1.StackTrace);
                    }
                }

                try
                {
                    // The new backup is copied from OFTBXmlPath(userId) rather than from
                    // Configurationfilepath, with ".bak" appended to that path.
                    File.Copy(PathOfConfigFiles.OFTBXmlPath(userId), PathOfConfigFiles.OFTBXmlPath(userId) + ".bak", true);
                }
                catch (Exception e2)
                {
                    TraceWriter.WriteFailureTrace("### OFTB Backup file write failed: " + e2.Message + Environment.NewLine + e2.StackTrace);
                }
            }


            private static string OFTBSingleFileStatusReadWhereAndWhat(string userId, string keyFilePath)
            {
                string configurationFilePath = PathOfConfigFiles.OFTBXmlPath(userId);
                // Returns the status stored for the given path key in the OFTB file.
                return MainReaderWriterofConfigurationFiles.Read(configurationFilePath, keyFilePath);
            }
            /// <summary>
            /// Returns every key with its value as "key|value" strings in the file's key order,
            /// skipping the dummy "©" key; the result is null when the configuration reports no
            /// file.
            /// </summary>
            private static List<string> OFTBFullListWhereAndWhat(string userId)
            {
                string Configurationfilepath = PathOfConfigFiles.OFTBXmlPath(userId);
                ExeConfigurationFileMap ExeConfigFileMap = new ExeConfigurationFileMap();
                ExeConfigFileMap.ExeConfigFilename = Configurationfilepath;
                System.Configuration.Configuration Configfile;
                List<string> fullList;

                // This loop has no pass limit: it ends only by returning, so an error that never
                // clears keeps it waiting 10 ms per pass.
                while (true)
                {
                    try
                    {
                        Configfile = ConfigurationManager.OpenMappedExeConfiguration(ExeConfigFileMap, ConfigurationUserLevel.None);
                        #region "Failing as reading returns nothing and need to write '©', or else again no XML gets created"
                        try
                        {
                            if (Configfile.AppSettings.Settings["©"].ElementInformation.IsPresent == false)
                            {
                                Configfile.AppSettings.Settings.Add("©", "©");
                                Configfile.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("AppSettings");
                            }
                        }
                        catch (Exception Ex)
                        {
                            Configfile.AppSettings.Settings.Add("©", "©");
                            Configfile.Save(ConfigurationSaveMode.Modified);
                            ConfigurationManager.RefreshSection("AppSettings");
                        }
                        #endregion
                        
                        // A configuration without a file yields null, not an empty list.
                        if (!Configfile.HasFile)
                            return null;
                        fullList = new List<string>();
                        // values is an int compared against a long bound; with no keys the bound
                        // is -1 and an empty list comes back.
                        for (int values = 0; values <= Configfile.AppSettings.Settings.AllKeys.LongLength - 1; values++)
                        {
                            if (Configfile.AppSettings.Settings.AllKeys[values] != "©") //avoid the dummy entry that is written for avoiding failure
                            {
                                // Each value is fetched by a separate Read on the same file
                                // instead of from the open configuration. Example: key C:\d\a.txt
                                // with stored value "x" becomes "C:\d\a.txt|x".
                                string x = Configfile.AppSettings.Settings.AllKeys[values]+"|"+MainReaderWriterofConfigurationFiles.Read(Configurationfilepath, Configfile.AppSettings.Settings.AllKeys[values]);
                                fullList.Add(x);
                            }
                        }
                        return fullList;
                    }
                    catch (ConfigurationErrorsException confException)
                    {                    
                        if (confException.Message.Contains("Root element is missing"))
                        {
                            try
                            {
                                // As in FullListWhereAndWhat, a file without a root element is
                                // deleted without a backup restore, and the next pass rebuilds it
                                // with only the dummy key.
                                File.Delete(Configurationfilepath);
                            }
                            catch (Exception e1)
                            {
                                Configfile = null;
                                fullList = null;
                                Thread.Sleep(10);
                                Application.DoEvents();
                                continue;
                            }
                        }
                        Configfile = null;
                        fullList = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                    catch (Exception Exp)
                    {                    
                        // Any other exception waits and retries; with no pass limit, this repeats
                        // until a pass succeeds.
                        Configfile = null;
                        fullList = null;
                        Thread.Sleep(10);
                        Application.DoEvents();
                        continue;
                    }
                }
            }
        }
    }
}
