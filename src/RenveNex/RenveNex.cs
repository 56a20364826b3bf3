/*
 * Stores string settings in the appSettings section of XML configuration files, turns strings into
 * TripleDES ciphertext in Base64 and back, and holds process-wide values in static fields. Read,
 * Write and WriteDictionary share one pattern: map the given path, open it, make sure a "©" entry
 * exists, do the work, and on any failure wait briefly and retry, for up to 100 passes. A "Root
 * element is missing" error restores the file from path + ".bak" or deletes it, and
 * WriteDictionary writes that backup after every save. A path containing the NoFileorKey text is
 * refused, and Read returns that same text as its failure value.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace RenveNex {
    /// <summary>
    /// Gets the class RenveNex.MainReaderWriterofConfigurationFiles
    /// </summary>
    public class MainReaderWriterofConfigurationFiles
    {
        /// <summary>
        /// Read the value of the file with the key specified
        /// </summary>
        /// <param name="Configurationfilepath">file path of the configuration file</param>
        /// <param name="keyTobeRead">key to be read, and get the value</param>
        public static string Read(string Configurationfilepath, string keyTobeRead)
        {
            // The NoFileorKey name serves as the failure marker. A path that contains it is
            // refused at once, and the same text is returned, so callers compare against it rather
            // than against null.
            if (Configurationfilepath.Contains(ConfigugrationKeys.NoFileorKey.ToString()))
            {
                TraceWriter.WriteCriticalTrace("Configuration file path contained NOFILEORKEY, so exiting Read");
                return ConfigugrationKeys.NoFileorKey.ToString();
            }
            // Mapping the path lets OpenMappedExeConfiguration load any file as an exe
            // configuration, apart from the running program's own .config file.
            System.Configuration.ExeConfigurationFileMap configFile = new System.Configuration.ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Configurationfilepath;
            // A failure that does not clear within 100 passes gives up, so the caller is not held.
            int tries = 0;
            while (tries++ < 100)
            {
                System.Configuration.Configuration config;
                try
                {
                    // The file is opened afresh on each pass, so a file restored from backup in
                    // the pass before is read again.
                    config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, System.Configuration.ConfigurationUserLevel.None);
                    try
                    {
                        // When "©" is absent the indexer yields null and reading
                        // ElementInformation throws. The catch below then adds the entry and saves
                        // it, so a missing marker is written to the file before the key is looked
                        // up.
                        if (!config.AppSettings.Settings["©"].ElementInformation.IsPresent)
                        {
                            config.AppSettings.Settings.Add("©", "©");
                            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                            System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                        }
                    }
                    catch (System.Exception exc)
                    {
                        config.AppSettings.Settings.Add("©", "©");
                        config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                        System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                    }
                    // A file that does not exist and a key that is absent both give the
                    // NoFileorKey text. A key stored with an empty value returns "".
                    if (config.HasFile && config.AppSettings.Settings[keyTobeRead] != null)
                    {
                        string val = config.AppSettings.Settings[keyTobeRead].Value;
                        configFile = null;
                        config = null;
                        return val;
                    }
                    else
                    {
                        configFile = null;
                        config = null;
                        return ConfigugrationKeys.NoFileorKey.ToString();
                    }
                }
                catch (System.Configuration.ConfigurationErrorsException ex1)
                {
                    // Only XML with no root element, such as a zero-length file, is repaired here.
                    // Every other configuration error falls through to the short wait and retry
                    // below.
                    if (ex1.Message.Contains("Root element is missing"))
                    {
                        try
                        {
                            TraceWriter.WriteCriticalTrace("### Exception Root element is missing during Read normal in " + System.IO.Path.GetFileName(Configurationfilepath));
                            TraceWriter.WriteInformativeTrace("Retrieving XML backup");
                            // The backup is always the configuration path with ".bak" added.
                            // WriteDictionary writes it, and this branch restores from it.
                            string SourceFilePath = Configurationfilepath + ".bak";
                            // With no backup the damaged file is dropped, and the next pass makes
                            // it afresh.
                            if (!System.IO.File.Exists(SourceFilePath))
                                System.IO.File.Delete(Configurationfilepath);
                            int LoopCount = 0;
                            // Copying with overwrite replaces the damaged file. After 100 failed
                            // copies the failure is logged and the loop stops, and the next outer
                            // pass opens whatever file is there.
                            while (System.IO.File.Exists(SourceFilePath))
                            {
                                try
                                {
                                    System.IO.File.Copy(SourceFilePath, Configurationfilepath, true);
                                    break;
                                }
                                catch (System.Exception exc)
                                {
                                    LoopCount++;
                                    if (LoopCount >= 100)
                                    {
                                        TraceWriter.WriteFailureTrace("###  Backup file Retrieving failed during Copy for: " + System.IO.Path.GetFileName(Configurationfilepath) + " Loop: " + LoopCount + System.Environment.NewLine + "Exception: " + exc.Message + System.Environment.NewLine + exc.StackTrace);
                                        break;
                                    }
                                }
                            }

                        }
                        catch (System.Exception ex)
                        {
                            // A failed repair ends the pass like any other error. Sleeping 10 ms
                            // and then calling DoEvents keeps the calling thread's window messages
                            // served while it waits, so 100 failed passes take at least about one
                            // second.
                            config = null;
                            System.Threading.Thread.Sleep(10);
                            System.Windows.Forms.Application.DoEvents();
                            continue;
                        }
                    }
                    // After a repair attempt the pass ends here, so the restored or deleted file
                    // is reopened at the top of the loop.
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                catch (System.Exception ex)
                {
                    // Any failure that is not a configuration error gets the same short wait and
                    // another pass.
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            // This is reached only after all 100 passes have failed, because every pass that
            // succeeds returns from inside the loop.
            TraceWriter.WriteFailureTrace("### Read gave up on " + System.IO.Path.GetFileName(Configurationfilepath));
            return ConfigugrationKeys.NoFileorKey.ToString();
        }

        /// <summary>
        /// Writes key value pair to the given configuration file
        /// </summary>
        /// <param name="Configurationfilepath">file path of the configuration file</param>
        /// <param name="keyTobeModified">key to be modified or written</param>
        /// <param name="valueOftheKey">value of the key to be written</param>
        public static void Write(string Configurationfilepath, string keyTobeModified, string valueOftheKey)
        {

            // This is the same guard as in Read, but Write returns nothing, so a refused path
            // shows only in the trace.
            if (Configurationfilepath.Contains(ConfigugrationKeys.NoFileorKey.ToString()))
            {
                TraceWriter.WriteCriticalTrace("Configuration file path contained NOFILEORKEY, so exiting write");
                return ;
            }
            System.Configuration.ExeConfigurationFileMap configFile = new System.Configuration.ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Configurationfilepath;
            // A failure that does not clear within 100 passes gives up, so the caller is not held.
            int tries = 0;
            while (tries++ < 100)
            {
                System.Configuration.Configuration config;
                try
                {
                    config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, System.Configuration.ConfigurationUserLevel.None);
                    try
                    {
                        if (!config.AppSettings.Settings["©"].ElementInformation.IsPresent)
                        {
                            config.AppSettings.Settings.Add("©", "©");
                            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                            System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                        }
                    }
                    catch (System.Exception exc)
                    {
                        config.AppSettings.Settings.Add("©", "©");
                        config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                        System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                    }
                    // Removing first keeps a single value for the key. Adding to a key that
                    // already exists in this collection would join the new value to the old one
                    // with a comma instead of replacing it.
                    config.AppSettings.Settings.Remove(keyTobeModified);
                    config.AppSettings.Settings.Add(keyTobeModified, valueOftheKey);
                    // Each call saves the whole change at once. A failure here is caught below and
                    // the pass is tried again, with Remove and Add repeated on a freshly opened
                    // file.
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                    configFile = null;
                    config = null;
                }
                catch (System.Configuration.ConfigurationErrorsException ex1)
                {
                    // The repair path matches Read's. Write makes no backup itself, so it can
                    // restore only a .bak that WriteDictionary has left.
                    if (ex1.Message.Contains("Root element is missing"))
                    {
                        try
                        {
                            TraceWriter.WriteCriticalTrace("### Exception Root element is missing during Write normal in " + System.IO.Path.GetFileName(Configurationfilepath));
                            string SourceFilePath = Configurationfilepath + ".bak";
                            // With no backup the damaged file is dropped, and the next pass makes
                            // it afresh.
                            if (!System.IO.File.Exists(SourceFilePath))
                                System.IO.File.Delete(Configurationfilepath);
                            int LoopCount = 0;
                            while (System.IO.File.Exists(SourceFilePath))
                            {
                                try
                                {
                                    System.IO.File.Copy(SourceFilePath, Configurationfilepath, true);
                                    break;
                                }
                                catch (System.Exception exc)
                                {
                                    LoopCount++;
                                    if (LoopCount >= 100)
                                    {
                                        TraceWriter.WriteFailureTrace("###  Backup file Retrieving failed during Copy  : " +System.IO.Path.GetFileName(Configurationfilepath) + " Loop: " + LoopCount + System.Environment.NewLine + "Exception: " + exc.Message + System.Environment.NewLine + exc.StackTrace);
                                        break;
                                    }
                                }
                            }

                        }
                        catch (System.Exception ex)
                        {
                            config = null;
                            System.Threading.Thread.Sleep(10);
                            System.Windows.Forms.Application.DoEvents();
                            continue;
                        }
                    }
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                catch (System.Exception ex2)
                {
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                // The break is reached only after a pass with no exception, because every catch
                // continues the loop.
                break;
            }
            // If the third pass succeeds, the break leaves tries at 3. After 100 failed passes,
            // the 101st check of the while condition raises tries to 101, so only the give-up case
            // is logged.
            if (tries > 100)
                TraceWriter.WriteFailureTrace("### Write gave up on " + System.IO.Path.GetFileName(Configurationfilepath));
        }


        /// <summary>
        /// Writes the items list to the given configuration file
        /// </summary>
        /// <param name="Configurationfilepath">file path of the configuration file</param>
        /// <param name="ItemList">dictionary of item list</param>
        public void WriteDictionary(string Configurationfilepath, SortedDictionary<string, string> ItemList)
        {

            // This guard matches Read and Write. Unlike those two static methods, WriteDictionary
            // is an instance method and needs an object to be called on.
            if (Configurationfilepath.Contains(ConfigugrationKeys.NoFileorKey.ToString()))
            {
                TraceWriter.WriteCriticalTrace("Configuration file path contained NOFILEORKEY, so exiting write dictionary");
                return;
            }
            System.Configuration.ExeConfigurationFileMap configFile = new System.Configuration.ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Configurationfilepath;
            // A failure that does not clear within 100 passes gives up, so the caller is not held.
            int tries = 0;
            while (tries++ < 100)
            {
                System.Configuration.Configuration config;
                try
                {
                    config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, System.Configuration.ConfigurationUserLevel.None);
                    try
                    {
                        if (!config.AppSettings.Settings["©"].ElementInformation.IsPresent)
                        {
                            config.AppSettings.Settings.Add("©", "©");
                            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                            System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                        }
                    }
                    catch (System.Exception exc)
                    {
                        config.AppSettings.Settings.Add("©", "©");
                        config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                        System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                    }
                    // Each key in the sorted dictionary replaces its old entry, and one Save
                    // writes the whole batch. An empty dictionary still saves the file and
                    // refreshes the backup.
                    foreach (string key in ItemList.Keys)
                    {
                        config.AppSettings.Settings.Remove(key);
                        config.AppSettings.Settings.Add(key, ItemList[key]);
                    }
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
                    configFile = null;
                    config = null;
                    // The backup is refreshed only after a save that did not throw. Of the three
                    // methods, only this one writes the .bak copy that the "Root element is
                    // missing" branches restore from.
                    string destFilePath = Configurationfilepath + ".bak";
                    int LoopCount = 0;
                    // The old backup is deleted first. After 100 failed deletions the failure is
                    // logged and the code goes on to the copy anyway.
                    while (System.IO.File.Exists(destFilePath))
                    {

                        try
                        {
                            System.IO.File.Delete(destFilePath);
                            break;
                        }
                        catch (System.Exception exc)
                        {
                            LoopCount++;
                            if (LoopCount >= 100)
                            {
                                TraceWriter.WriteFailureTrace("###  Backup file deletion failed for  : " + System.IO.Path.GetFileName(Configurationfilepath) + " Loop: " + LoopCount + System.Environment.NewLine + "Exception: " + exc.Message + System.Environment.NewLine + exc.StackTrace);
                                break;
                            }
                        }
                    }
                    LoopCount = 0;
                    // The copy overwrites any backup that is still there. Errors in both loops are
                    // caught inside them, so a failed backup never sends the pass to the outer
                    // catch or repeats the save.
                    while (true)
                    {
                        try
                        {
                            System.IO.File.Copy(Configurationfilepath, Configurationfilepath + ".bak", true);
                            break;
                        }
                        catch (System.Exception exc)
                        {
                            LoopCount++;
                            if (LoopCount >= 100)
                            {
                                TraceWriter.WriteFailureTrace("###Backup file write failed for : " + System.IO.Path.GetFileName(Configurationfilepath) + " Loop: " + LoopCount + System.Environment.NewLine + "Exception: " + exc.Message + System.Environment.NewLine + exc.StackTrace);
                                break;
                            }
                        }
                    }
                }
                catch (System.Configuration.ConfigurationErrorsException ex1)
                {
                    if (ex1.Message.Contains("Root element is missing"))
                    {
                        try
                        {
                            TraceWriter.WriteCriticalTrace("### Exception Root element is missing during Write dictionary normal in " + System.IO.Path.GetFileName(Configurationfilepath));
                            string SourceFilePath = Configurationfilepath + ".bak";
                            // With no backup the damaged file is dropped, and the next pass makes
                            // it afresh.
                            if (!System.IO.File.Exists(SourceFilePath))
                                System.IO.File.Delete(Configurationfilepath);
                            int LoopCount = 0;
                            while (System.IO.File.Exists(SourceFilePath))
                            {
                                try
                                {
                                    System.IO.File.Copy(SourceFilePath, Configurationfilepath, true);
                                    break;
                                }
                                catch (System.Exception exc)
                                {
                                    LoopCount++;
                                    if (LoopCount >= 100)
                                    {
                                        TraceWriter.WriteFailureTrace("### Backup file Retrieving failed during Copy  : " +System.IO.Path.GetFileName(Configurationfilepath) + " Loop: " + LoopCount + System.Environment.NewLine + "Exception: " + exc.Message + System.Environment.NewLine + exc.StackTrace);
                                        break;
                                    }
                                }
                            }

                        }
                        catch (System.Exception ex)
                        {
                            config = null;
                            System.Threading.Thread.Sleep(10);
                            System.Windows.Forms.Application.DoEvents();
                            continue;
                        }
                    }
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                catch (System.Exception ex2)
                {
                    config = null;
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                    continue;
                }
                break;
            }
            if (tries > 100)
                TraceWriter.WriteFailureTrace("### Write gave up on " + System.IO.Path.GetFileName(Configurationfilepath));
        }

    }

    /// <summary>
    /// Gets the class RenveNex.EncryptionDecryption
    /// </summary>
    public class EncryptionDecryption
    {
        /// <summary>
        /// Both methods hash this same constant into the key, so a value round-trips only between
        /// Encrypt and Decrypt while the constant stays unchanged.
        /// </summary>
        private const string SecurityKey = "SECURITY_KEY_PLACEHOLDER";

        /// <summary>
        /// Decrypts the encrypted string
        /// </summary>
        /// <param name="cipherstring">cipherstring to be decrypted</param>
        /// <returns>decrypted string</returns>
        public static string Decrypt(string cipherstring)
        {
            // An empty string returns "" without going near the cipher.
            if (cipherstring.Length > 0)
            {
                bool useHashing = true;
                byte[] keyArray;
                byte[] toDecryptArray;
                // Text that is not valid Base64 is returned unchanged, so a value stored without
                // encryption passes through Decrypt as it is.
                try{
                     toDecryptArray = Convert.FromBase64String(cipherstring);
                }
                catch (FormatException){
                    return cipherstring;
                }
                string key = SecurityKey;

                if (useHashing)
                {
                    // MD5 always gives 16 bytes, which is a valid two-key TripleDES key size
                    // whatever the length of the key text.
                    var hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    keyArray = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                    hash.Clear();
                }
                else
                    keyArray = System.Text.Encoding.UTF8.GetBytes(key);

                // The ECB mode and PKCS7 padding must match the settings in Encrypt. No IV is set
                // because ECB does not use one.
                var tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
                tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7; 

                var cTransform = tdes.CreateDecryptor();
                // Valid Base64 that is not ciphertext made by Encrypt with this key can make
                // TransformFinalBlock throw a CryptographicException, for example when its length
                // is not a multiple of 8 bytes or its padding is wrong. That exception is not
                // caught here and reaches the caller.
                var resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                tdes.Clear();
                // Decoding as UTF-8 mirrors the UTF-8 encoding in Encrypt, so characters outside
                // ASCII round-trip.
                return System.Text.Encoding.UTF8.GetString(resultArray);

            }
            else
                return "";
        }

        /// <summary>
        /// Encrypts the string with a hard coded security key
        /// </summary>
        /// <param name="Toencrypt">string to be encrypted</param>
        /// <returns>encrypted string</returns>
        public static string Encrypt(string Toencrypt)
        {
            // As in Decrypt, an empty string returns "" at once, and an empty string is never
            // encrypted.
            if (Toencrypt.Length > 0)
            {
                byte[] keyArray;
                // For example, "hello" is 5 UTF-8 bytes, and PKCS7 adds 3 bytes, each of value 3,
                // to fill one 8-byte block that Base64 turns into 12 characters. An 8-byte input
                // gets a whole extra padding block: 16 bytes, which become 24 characters.
                byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(Toencrypt);
                bool useHashing = true;
                string key = SecurityKey;
                if (useHashing)
                {
                    var hash= new System.Security.Cryptography.MD5CryptoServiceProvider();
                    keyArray = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                    hash.Clear();
                }
                else
                    keyArray = System.Text.Encoding.UTF8.GetBytes(key);

                var tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
                tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                var cTransform = tdes.CreateEncryptor();
                var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                // Base64 turns the cipher bytes into text, which Decrypt turns back with
                // FromBase64String.
                return Convert.ToBase64String(resultArray, 0, resultArray.Length).ToString();
            }
            else
                return "";

        }

    }

    /// <summary>
    /// An extendable structure to hold information regarding the backup set
    /// </summary>
    public struct Credentials
    {
        /// <summary>
        /// Every member is static, so the values are shared state for the whole process and are
        /// never tied to an instance of the struct. Any code can change them at any time.
        /// </summary>
        public static string password;
        public static string userID = "";
        public static string serverAddress;
        /// <summary>
        /// 443 is the value used until some code assigns a different port.
        /// </summary>
        public static int PortNumber = 443;
        public static string privateKey;
        public static string connectionEstablished = "connection established";
        public static string ReasonPathnotfound = "Path not found";
        public static string noVersionfound = "no version found";
        public static string ExplorerfolderName = "\\RenveNex";
        public static string RenveNexExplorerPath = System.IO.Directory.GetParent(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)) + ExplorerfolderName;
        public static string Versiondownload = "Versiondownload.txt";
        public static bool bLoginFormClose = false;
        public static bool bFBLogin = false;
        public static bool bFBLoginSuccess = true;
    }
}

#pragma warning restore 1591
