/*
 * A flat join row with non-nullable playlist and song ids and a count column.
 */
namespace MVC__音乐.Models
{
    public partial class songListWithSongs
    {
        public int slSongId { get; set; }
        public int songListId { get; set; }
        public int songId { get; set; }
        public int count { get; set; }
    }
}
