using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlbumControlLibrary;

namespace MusicGadget
{
    /// <summary>
    /// The scrolling bar of album icons. Pressing an album drags it out; an album that the
    /// program puts on outsideCanvas can be dragged about and dropped back on xBoundElement.
    /// </summary>
    public class DraggableListView : ListView
    {
        #region global variable
        private const double SMALL_SCALE_VALUE = 0.7;
        public double SCALE_VALUE = 0.6;
        public Thickness photoMarginValue = new Thickness(4);
        public Thickness musicMarginValue = new Thickness(4);
        /// <summary>
        /// Every item in the bar shares this transform, so changing it resizes them all at once.
        /// </summary>
        public ScaleTransform scaleTransform = new ScaleTransform(1, 1);
        /// <summary>
        /// This bar's albums now on the outside canvas.
        /// </summary>
        public int iDragoutAlbumCount = 0;
        public SelectControlAlbumTypeEnum albumType;
        public Canvas outsideCanvas;
        public UIElement xBoundElement;
        #endregion
        #region delegate
        public CheckIsAlbumDeleteDelegate DelCheckIsAlbumDelete;
        #endregion
        #region event
        public event AlbumDragEventHandler AlbumDragIn;
        public event AlbumDragEventHandler AlbumDragOut;
        #endregion
        #region private variant
        private Point pCursorOffset;
        #endregion
        public bool bIsSmall
        {
            set
            {
                scaleTransform.ScaleX = value ? SMALL_SCALE_VALUE : 1;
                scaleTransform.ScaleY = scaleTransform.ScaleX;
            }
        }
        public void albumIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SyncAlbumDragOut(sender as MusicAlbum, false);
        }
        public void cursorAlbum_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MusicAlbum cursorAlbum = sender as MusicAlbum;
            pCursorOffset = e.GetPosition(cursorAlbum);
            cursorAlbum.CaptureMouse();
        }
        public void cursorAlbum_MouseMove(object sender, MouseEventArgs e)
        {
            MusicAlbum cursorAlbum = sender as MusicAlbum;
            if (cursorAlbum.IsMouseCaptured)
            {
                Point p = e.GetPosition(outsideCanvas);
                Canvas.SetLeft(cursorAlbum, p.X - pCursorOffset.X);
                Canvas.SetTop(cursorAlbum, p.Y - pCursorOffset.Y);
            }
        }
        public void cursorAlbum_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MusicAlbum cursorAlbum = sender as MusicAlbum;
            cursorAlbum.ReleaseMouseCapture();
            // A release with the pointer inside xBoundElement drops the album back on the bar.
            if (new Rect(xBoundElement.RenderSize).Contains(e.GetPosition(xBoundElement)))
                SyncAlbumDragIn(cursorAlbum, false);
        }
        public void SyncAlbumDragIn(MusicAlbum cursorAlbum, bool bIsPortalMode)
        {
            // DelCheckIsAlbumDelete must be assigned before an album is dropped back.
            if (DelCheckIsAlbumDelete(cursorAlbum))
            {
                outsideCanvas.Children.Remove(cursorAlbum);
                // Only music albums are counted by AddBarItemOutside.
                if (albumType == SelectControlAlbumTypeEnum.Music)
                    iDragoutAlbumCount--;
            }
            RaiseAlbumDrag(ref AlbumDragIn, cursorAlbum, bIsPortalMode);
        }
        public void SyncAlbumDragOut(MusicAlbum cursorAlbum, bool bIsPortalMode)
        {
            RaiseAlbumDrag(ref AlbumDragOut, cursorAlbum, bIsPortalMode);
        }
        /// <summary>
        /// As with SelectBarControl's MenuClicked, the event must have a subscriber, and each
        /// handler is queued on the thread pool.
        /// </summary>
        private void RaiseAlbumDrag(ref AlbumDragEventHandler albumDrag, MusicAlbum cursorAlbum, bool bIsPortalMode)
        {
            foreach (AlbumDragEventHandler dlc in albumDrag.GetInvocationList())
            {
                try
                {
                    dlc.BeginInvoke(cursorAlbum, bIsPortalMode, null, null);
                }
                catch (Exception)
                {
                    albumDrag -= dlc;
                }
            }
        }
    }
}
