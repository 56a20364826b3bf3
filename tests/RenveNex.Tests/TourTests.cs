/*
 * Tests the tour window in both of its modes. The first-time tour, opened with true after the tray
 * has started, records the standard folders picked on page one when the user leaves that page.
 * Those choices are checked in the OFTB status settings, in FormOutofBoxMain.selectedFolderList
 * and by the "1000" message at the service. The tour opened without an argument must only page
 * forward and back, with its finish button hidden and its folder panel not shown on the first
 * page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class TourTests
    {
        [Fact]
        public void FirstTimeTourSavesTheChosenStandardFoldersWhenLeavingPageOne()
        {
            StubStore account = TrayTests.StartTray();
            // The folders are looked up under the special-folder paths with a trailing backslash
            // added, the form the status checks and selectedFolderList use here.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
            string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\";
            // The count is taken before the tour acts, so ServiceMessages[sent] is the first
            // message the tour causes.
            int sent = ServiceMessages.Count;
            using (FrmTour tour = new FrmTour(true))
            {
                tour.Show();
                Click(Find<PictureBox>(tour, "pbDesktop"));
                Click(Find<PictureBox>(tour, "pbPictures"));
                Click(Find<PictureBox>(tour, "pbNext"));

                // Status "0" is expected for both picked folders as soon as Next leaves page one.
                Assert.Equal("0", ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, desktop));
                Assert.Equal("0", ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, pictures));
                Assert.True(FormOutofBoxMain.selectedFolderList.ContainsKey(desktop));
                Assert.Equal("2", Find<Label>(tour, "lblPagecount").Text);
                PumpUntil(() => ServiceMessages.Count > sent && ServiceMessages[sent] == "1000", "1000 at the service");

                // Going back, clicking Pictures again and leaving page one once more must change
                // only the Pictures status, to "2". Desktop stays "0".
                Click(Find<PictureBox>(tour, "pbPrevious"));
                Click(Find<PictureBox>(tour, "pbPictures"));
                Click(Find<PictureBox>(tour, "pbNext"));
                Assert.Equal("2", ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, pictures));
                Assert.Equal("0", ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, desktop));
                Click(Find<PictureBox>(tour, "pbDesktop"));
            }
        }

        [Fact]
        public void TourFromTheMenuWalksItsPagesWithNextAndBackToItsOwnFirstPage()
        {
            using (FrmTour tour = new FrmTour())
            {
                tour.Show();
                // The finish button stays hidden on the first page of the menu tour.
                Assert.False(Find<PictureBox>(tour, "pbFinish").Visible);
                Click(Find<PictureBox>(tour, "pbNext"));
                // Next must not close the menu tour; it moves to page 2.
                Assert.False(tour.IsDisposed);
                Assert.Equal("2", Find<Label>(tour, "lblPagecount").Text);

                Click(Find<PictureBox>(tour, "pbPrevious"));
                Assert.Equal("1", Find<Label>(tour, "lblPagecount").Text);
                // Back on page 1, the folder panel stays hidden and the first info label is shown.
                Assert.False(Find<Panel>(tour, "panelOFTB").Visible);
                Assert.True(Find<Label>(tour, "lblInfo1_0").Visible);
            }
        }
    }
}
