using AlbumControlLibrary;

namespace MusicGadget
{
    #region Delegate
    public delegate void MenuEventHandler(int index);
    public delegate void SpeedEventHandler(double speed);
    public delegate void CheckIsAlbumAddDelegate();
    public delegate void CloseSelectBarDelegate();
    /// <summary>
    /// Has the shape of SyncAlbumDragIn and SyncAlbumDragOut, so a program can hand one bar's
    /// event on to another bar.
    /// </summary>
    public delegate void AlbumDragEventHandler(MusicAlbum cursorAlbum, bool bIsPortalMode);
    /// <summary>
    /// Asked when an album is dropped back on the bar: true takes it off the outside canvas.
    /// </summary>
    public delegate bool CheckIsAlbumDeleteDelegate(MusicAlbum cursorAlbum);
    #endregion

    /// <summary>
    /// The kind of albums a bar holds.
    /// </summary>
    public enum SelectControlAlbumTypeEnum
    {
        Music,
        Photo
    }
}
