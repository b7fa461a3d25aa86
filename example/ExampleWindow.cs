using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlbumControlLibrary;
using MusicGadget;

namespace MusicGadgetExample
{
    /// <summary>
    /// Does the host program's part for one SelectBarControl: sets its hooks and texts, fills its
    /// player menu and album bar, and puts the albums dragged out of it on the window's canvas.
    /// </summary>
    public class ExampleWindow : Window
    {
        private Canvas canvas = new Canvas();
        private SelectBarControl bar = new SelectBarControl();
        private TextBlock tbStatus = new TextBlock();

        [STAThread]
        public static void Main()
        {
            new Application().Run(new ExampleWindow());
        }
        public ExampleWindow()
        {
            this.Title = "MusicGadget example";
            this.Width = 900;
            this.Height = 600;
            // The bar's own size is the bounds that an album is dropped back into.
            bar.Width = 800;
            bar.Height = 150;
            // Albums dragged out are put at the canvas's top left, clear of the bar.
            Canvas.SetTop(bar, 380);
            Canvas.SetTop(tbStatus, 340);
            canvas.Background = Brushes.White;
            canvas.Children.Add(tbStatus);
            canvas.Children.Add(bar);
            this.Content = canvas;
            bar.SetAlbumInfo(SelectControlAlbumTypeEnum.Music, canvas, bar);

            bar.AddMenuClickedHandler(index => Dispatcher.BeginInvoke(new Action(() => bar.SetSelectImg(index))));
            bar.AddSpeedChangedHandler(speed => ShowStatus("Speed: " + speed));
            bar.dlBarMouseDownDelegateHandler += () => ShowStatus("Bar pressed");
            bar.dlBarMenuMouseDownDelegateHandler += () => ShowStatus("Player menu pressed");
            bar.DelCheckIsAlbumAdd = () => ShowStatus("Edit playlist pressed");
            bar.CloseSelectBar = () => ShowStatus("Bar closed: right-click the window to show it again");
            bar.DelCheckIsAlbumDelete = cursorAlbum => true;
            bar.AddAlbumDragOutHandler((cursorAlbum, bIsPortalMode) =>
                Dispatcher.BeginInvoke(new Action(() => AddAlbumOutside(cursorAlbum))));
            bar.AddAlbumDragInHandler((cursorAlbum, bIsPortalMode) =>
                ShowStatus(cursorAlbum.AlbumInfo.AlbumText + " dropped back on the bar"));
            this.MouseRightButtonUp += (sender, e) => bar.Show();

            bar.mnuFile.Header = "Help file";
            bar.mnuTutorial.Header = "Tutorial";
            bar.tbEditPlaylist.Text = "Edit playlist";
            bar.tbSpinningSpeed.Text = "Speed";

            bar.AddMenuItem(new Uri("WMP_Icon.png", UriKind.Relative), bar.sMEDIAPLAYER);
            bar.AddMenuItem(new Uri("ITunes_Icon.png", UriKind.Relative), bar.sITUNES);
            bar.SetSelectImg(0);
            foreach (string sAlbumText in new string[] { "First album", "Second album", "Third album" })
            {
                MusicAlbum album = new MusicAlbum();
                album.AlbumInfo.AlbumText = sAlbumText;
                bar.AddBarItem(album);
            }
        }
        /// <summary>
        /// The bar's handlers run on the thread pool, so the status is written through the
        /// Dispatcher.
        /// </summary>
        private void ShowStatus(string sText)
        {
            Dispatcher.BeginInvoke(new Action(() => tbStatus.Text = sText));
        }
        private void AddAlbumOutside(MusicAlbum cursorAlbum)
        {
            MusicAlbumInfo info = cursorAlbum.AlbumInfo;
            MusicAlbum album = new MusicAlbum();
            album.AlbumInfo.AlbumUri = info.AlbumUri;
            album.SetAlbumInfo(info.AlbumType, info.AlbumUri, info.AlbumText, info.AlbumID, info.SourceID,
                info.PlaylistID, info.TrackID, info.TrackdatabaseID, null, info.AlbumGUID);
            bar.AddBarItemOutside(album);
        }
    }
}
