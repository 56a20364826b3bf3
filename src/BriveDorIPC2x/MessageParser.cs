/*
 * Lists the push-notification codes as an enum, so a numeric code from a message can be cast to a
 * named case.
 */
namespace BriveDorIPC2x
{
    /// <summary>The server push messages (PNS) that the old WM_COPYDATA protocol carries.</summary>
    public class MessageParser
    {
        public enum PnsNotifications
        {
            /// <summary>
            /// Members without a value count up from here: DirectoryChangeSync is 1102 and
            /// DirectoryRejected is 1120.
            /// </summary>
            FileChangeSync = 1101,
            DirectoryChangeSync,
            FileDeleted,
            DirectoryDeleted,
            FileRenamed,
            DirectoryRenamed,
            FileModified,
            DirectoryAddedWithNoFileChange,
            FilePermanentlyDeleted,
            DirectoryPermanentlyDeleted,
            FileRestoredFromTrash,
            DirectoryRestoredFromTrash,
            FileShared,
            DirectoryShared,
            FileUnShared,
            DirectoryUnShared,
            SharedFileAccepted,
            SharedDirectoryAccepted,
            FileRejected,
            DirectoryRejected,
            /// <summary>
            /// Account and link events start a separate range at 1201, with each value written out.
            /// </summary>
            AccountCancelled = 1201,
            AccountPwdChanged = 1202,
            ComputerUnlinked = 1203,
            ComputerLinked = 1204
        }
    }
}
