using System;
using System.Text;
using System.Web;
using System.Web.Security;

namespace MVC__音乐.Controllers
{
    /// <summary>
    /// 登录cookie "word"：密码加密后写入，读出时解密，cookie里没有明文密码
    /// </summary>
    public static class WordCookie
    {
        public static string Protect(string password)
        {
            // "word" is the MachineKey purpose string. Unprotect must pass the same one, or no
            // cookie decodes and every visitor counts as logged out.
            return HttpServerUtility.UrlTokenEncode(MachineKey.Protect(Encoding.UTF8.GetBytes(password), "word"));
        }

        /// <summary>
        /// 解不开的值（被改过的、旧的明文cookie、换过密钥的）返回null，当作没有登录
        /// </summary>
        public static string Unprotect(string value)
        {
            try
            {
                return Encoding.UTF8.GetString(MachineKey.Unprotect(HttpServerUtility.UrlTokenDecode(value), "word"));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
