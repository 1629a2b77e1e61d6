/*
 * Pairs an integer score with an integer rank and holds no other state.
 */
namespace MVC__音乐.Models
{
    public partial class Ranking
    {
        public int Score { get; set; }
        public int Rank { get; set; }
    }
}
