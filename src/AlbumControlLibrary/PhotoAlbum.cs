namespace AlbumControlLibrary
{
    /// <summary>
    /// A photo album is used with exactly the members of a music album.
    /// </summary>
    public class PhotoAlbum : MusicAlbum
    {
    }
}
