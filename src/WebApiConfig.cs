/*
 * Sets up Web API routing. Attribute routes are mapped first, then a conventional route sends
 * api/{controller}/{id} requests to controllers; for example, api/song/5 sets id to 5, and id may
 * be left out.
 */
using System.Web;
using System.Web.Http;

namespace MVC__音乐
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API 路由
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
