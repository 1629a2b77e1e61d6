/*
 * An MVC controller whose only action, Index, renders the view of the same name with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MVC__音乐.Models;
namespace MVC__音乐.Controllers
{
    public class APIController : Controller
    {
        // GET: API
        public ActionResult Index()
        {
            return View();
        }
    }
}
