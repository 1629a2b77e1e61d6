/*
 * A flat row tying a song's id, name and singer name to a playlist id. All ids are non-nullable.
 */
namespace MVC__音乐.Models
{
    public partial class gedan
    {
        public int songId { get; set; }
        public string songName { get; set; }
        public string singerName { get; set; }
        public int songListId { get; set; }
    }
}
