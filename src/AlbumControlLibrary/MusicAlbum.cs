using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AlbumControlLibrary
{
    /// <summary>
    /// An album icon: the cover picture above the title.
    /// </summary>
    public class MusicAlbum : UserControl
    {
        #region global variable
        private const double DEFAULT_WIDTH = 100;
        private const double DEFAULT_HEIGHT = 120;
        private const double LARGE_TEXT_SIZE = 16;
        private const double SMALL_TEXT_SIZE = 12;
        #endregion
        #region private variant
        private MusicAlbumInfo albumInfo = new MusicAlbumInfo();
        private Image imgAlbum = new Image();
        private TextBlock tbAlbumText = new TextBlock();
        #endregion
        #region Public Member
        public bool bRotateEffectEnable = true;
        #endregion
        public MusicAlbum()
        {
            this.Width = DEFAULT_WIDTH;
            this.Height = DEFAULT_HEIGHT;
            // A transparent background lets the whole album, not only its drawn parts, take the
            // mouse.
            this.Background = Brushes.Transparent;
            tbAlbumText.TextAlignment = TextAlignment.Center;
            tbAlbumText.TextTrimming = TextTrimming.CharacterEllipsis;
            tbAlbumText.FontSize = SMALL_TEXT_SIZE;
            DockPanel.SetDock(tbAlbumText, Dock.Bottom);
            DockPanel panel = new DockPanel();
            panel.Children.Add(tbAlbumText);
            panel.Children.Add(imgAlbum);
            this.Content = panel;
        }
        public MusicAlbumInfo AlbumInfo
        {
            get { return albumInfo; }
        }
        /// <summary>
        /// True gives the larger title used in the bar, false the smaller one used outside it.
        /// </summary>
        public bool LargeTextMode
        {
            set
            {
                tbAlbumText.FontSize = value ? LARGE_TEXT_SIZE : SMALL_TEXT_SIZE;
            }
        }
        /// <summary>
        /// Shows albumImage, or the picture at uri when albumImage is null, above albumText.
        /// AlbumInfo.AlbumUri is left as the program set it.
        /// </summary>
        public void SetAlbumInfo(MusicAlbumType albumType, Uri uri, string albumText, int albumID, int sourceID,
            int playlistID, int trackID, int trackdatabaseID, ImageSource albumImage, string albumGUID)
        {
            imgAlbum.Source = albumImage ?? new BitmapImage(uri);
            tbAlbumText.Text = albumText;
            albumInfo.AlbumType = albumType;
            albumInfo.AlbumText = albumText;
            albumInfo.AlbumID = albumID;
            albumInfo.SourceID = sourceID;
            albumInfo.PlaylistID = playlistID;
            albumInfo.TrackID = trackID;
            albumInfo.TrackdatabaseID = trackdatabaseID;
            albumInfo.AlbumGUID = albumGUID;
        }
    }
}
