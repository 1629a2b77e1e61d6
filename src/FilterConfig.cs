/*
 * Registers HandleErrorAttribute as a global MVC filter, so exceptions thrown by any controller
 * action go through it.
 */
using System.Web;
using System.Web.Mvc;

namespace MVC__音乐
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
