/*
 * Checks that reads and writes of settings files and of the selective sync and OFTB lists end
 * within a minute and fall back to a default when a path is a folder, a file is empty, or a backup
 * cannot be written. Each risky call goes through Ends, which runs it on a worker task and fails
 * the test if it has not returned in time. The second test first starts the tray with
 * TrayTests.StartTray, so the per-user list paths exist, then empties those lists and deletes
 * their .bak copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests that share the started
    /// tray and its files never overlap.
    /// </summary>
    [Collection("stand-ins")]
    public class ConfigurationFileTests
    {
        /// <summary>Runs a settings call that used to retry for ever, and fails if it does not end.</summary>
        private static void Ends(Action call)
        {
            // Wait gives false once 60 seconds pass with the call still running, which fails the
            // assertion. An exception inside the call makes Wait throw instead, which also fails
            // the test.
            Task task = Task.Run(call);
            Assert.True(task.Wait(TimeSpan.FromSeconds(60)), "the call did not end");
        }

        [Fact]
        public void SettingsFilesThatCannotBeSavedOrReadGiveUpAndADamagedOneIsMadeAfresh()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renvenex-config-" + Guid.NewGuid().ToString("N"));
            string unsavable = Path.Combine(folder, "locked.config");
            // A folder sits where the file should be, so the path can be neither read nor written
            // as a file.
            Directory.CreateDirectory(unsavable);
            Ends(() => Assert.Equal(ConfigugrationKeys.NoFileorKey.ToString(), MainReaderWriterofConfigurationFiles.Read(unsavable, "key")));
            Ends(() => MainReaderWriterofConfigurationFiles.Write(unsavable, "key", "value"));

            string empty = Path.Combine(folder, "empty.config");
            // An empty file stands in for a damaged one. The write that follows must make it
            // afresh, so that the key reads back.
            File.WriteAllText(empty, "");
            Ends(() => Assert.Equal(ConfigugrationKeys.NoFileorKey.ToString(), MainReaderWriterofConfigurationFiles.Read(empty, "key")));
            MainReaderWriterofConfigurationFiles.Write(empty, "key", "value");
            Assert.Equal("value", MainReaderWriterofConfigurationFiles.Read(empty, "key"));

            string listed = Path.Combine(folder, "list.config");
            // A folder in place of the .bak path blocks the copy next to the list; the write must
            // still end and keep the value.
            Directory.CreateDirectory(listed + ".bak");
            Ends(() => new MainReaderWriterofConfigurationFiles().WriteDictionary(listed, new SortedDictionary<string, string> { { "a", "1" } }));
            Assert.Equal("1", MainReaderWriterofConfigurationFiles.Read(listed, "a"));
        }

        [Fact]
        public void DamagedListsWithoutABackupAreMadeAfreshAndAnUnsavableOneIsGivenUp()
        {
            StubStore account = TrayTests.StartTray();
            // These paths come with backslashes, which are turned to slashes before the test
            // touches the files directly.
            string serverList = PathOfConfigFiles.SelectiveSyncServerListXmlPath(account.User).Replace('\\', '/');
            string unselectedList = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(account.User).Replace('\\', '/');
            string oftbList = PathOfConfigFiles.OFTBXmlPath(account.User).Replace('\\', '/');
            foreach (string list in new[] { serverList, unselectedList, oftbList })
            {
                File.WriteAllText(list, "");
                // With no .bak copy left, the empty lists cannot be restored from a backup.
                File.Delete(list + ".bak");
            }
            ConfigurationReaderWriter.SelectiveSyncReaderWriter lists = new ConfigurationReaderWriter.SelectiveSyncReaderWriter();

            Ends(() => lists.RemoveSingleEntryFromServerXML(account.User, "docs"));
            Ends(() => lists.RemoveSingleEntryFromUncheckedXML(account.User, "docs"));
            Ends(() => ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusDelete(account.User, "/tmp/gone"));

            // After the removals, each damaged list reads as an empty list.
            Assert.Empty(lists.GetServerFullList(account.User));
            Assert.Empty(lists.GetUncheckedFullList(account.User));
            Assert.Empty(ConfigurationReaderWriter.OFTBReaderWriter.GetOFTBFullList(account.User));

            File.Delete(serverList);
            Directory.CreateDirectory(serverList);
            Ends(() => lists.RemoveSingleEntryFromServerXML(account.User, "docs"));
            // The folder is removed so that later tests in the collection find a normal list path.
            Directory.Delete(serverList);
        }
    }
}
