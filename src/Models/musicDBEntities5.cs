/*
 * Entity Framework database-first context. The constructor reads the connection string named
 * musicDBEntities5 from configuration, and each DbSet maps one table to its entity class for
 * querying and saving.
 */
namespace MVC__音乐.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class musicDBEntities5 : DbContext
    {
        public musicDBEntities5()
            : base("name=musicDBEntities5")
        {
        }
    
        /// <summary>
        /// Throwing UnintentionalCodeFirstException stops Entity Framework from building the model
        /// from these classes. The model must come from the metadata named in the connection
        /// string, so a plain connection string ends up here and fails.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<admin> admin { get; set; }
        public virtual DbSet<area> area { get; set; }
        public virtual DbSet<cd> cd { get; set; }
        /// <summary>
        /// Image rows are reached through the set named img, not through a set named after
        /// CoverImage.
        /// </summary>
        public virtual DbSet<CoverImage> img { get; set; }
        public virtual DbSet<singer> singer { get; set; }
        public virtual DbSet<song> song { get; set; }
        public virtual DbSet<songlist> songlist { get; set; }
        public virtual DbSet<songListWithSong> songListWithSong { get; set; }
        public virtual DbSet<sysdiagrams> sysdiagrams { get; set; }
        public virtual DbSet<type> type { get; set; }
        public virtual DbSet<userr> userr { get; set; }
        public virtual DbSet<userWithCD> userWithCD { get; set; }
        public virtual DbSet<userWithSinger> userWithSinger { get; set; }
        public virtual DbSet<userWithSongList> userWithSongList { get; set; }
    }
}
