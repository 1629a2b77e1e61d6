// Stand-in for SQL Server: the site's raw SQL is T-SQL, and SQLite runs in SQL Server's place here.
// Registered in config, this rewrites the three T-SQL forms the site uses before a command runs:
// "select top N ..." -> "select ... limit N", NEWID() -> random(), and '%'+x+'%' -> '%'||x||'%'.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Stubs
{
    public class TSqlInterceptor : DbCommandInterceptor
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
        private static readonly Regex LikeConcat = new Regex(@"'%'\s*\+\s*(@\w+)\s*\+\s*'%'");

        private static string Rewrite(string sql)
        {
            sql = Regex.Replace(sql, @"NEWID\(\)", "random()", RegexOptions.IgnoreCase);
            sql = LikeConcat.Replace(sql, "'%'||$1||'%'");
            var top = Top.Match(sql);
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            return sql;
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = Rewrite(command.CommandText);
        }
    }
}
