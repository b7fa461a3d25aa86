using System;

namespace AlbumControlLibrary
{
    public enum MusicAlbumType
    {
        music,
        video
    }

    /// <summary>
    /// What MusicAlbum.AlbumInfo holds. A program fills it on a new album before AddBarItem.
    /// </summary>
    public class MusicAlbumInfo
    {
        public MusicAlbumType AlbumType;
        public Uri AlbumUri;
        public string AlbumText;
        public int AlbumID;
        public int SourceID;
        public int PlaylistID;
        public int TrackID;
        public int TrackdatabaseID;
        public string AlbumGUID;
    }
}
