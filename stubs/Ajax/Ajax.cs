// STAND-IN for the Ajax library that the screens use: no package registry serves that library.
// Written from the project's callers alone:
// - [AjaxMethod] marks a method of a page or user control that the browser may call;
// - Utility.RegisterTypeForAjax(type) gives the page a script object named after the type, with
//   one function per [AjaxMethod]: its arguments, then a callback that gets { value } or { error };
// - AjaxHandler (registered in web.config for ajax.ashx) calls that method on a new instance of
//   the type and answers with its return value as JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public static class Utility
    {
        private const string CoreScript =
            "function AjaxCall(url, args) {\n" +
            "  var a = Array.prototype.slice.call(args), cb = typeof a[a.length - 1] == 'function' ? a.pop() : null;\n" +
            "  var x = new XMLHttpRequest();\n" +
            "  x.open('POST', url, true);\n" +
            "  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');\n" +
            "  x.onload = function () { var r; try { r = JSON.parse(x.responseText); } catch (e) { r = { error: x.status + ' ' + x.statusText }; } if (cb) cb(r); };\n" +
            "  x.send(JSON.stringify(a));\n" +
            "}\n";

        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string url = VirtualPathUtility.ToAbsolute("~/ajax.ashx") + "?type="
                + HttpUtility.UrlEncode(type.FullName + ", " + type.Assembly.GetName().Name) + "&method=";
            StringBuilder js = new StringBuilder("var " + type.Name + " = {\n");
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.IsDefined(typeof(AjaxMethodAttribute), false))
                    js.Append("  " + method.Name + ": function () { AjaxCall('" + url + method.Name + "', arguments); },\n");
            }
            js.Append("};\n");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "AjaxCall", CoreScript, true);
            page.ClientScript.RegisterClientScriptBlock(type, type.FullName, js.ToString(), true);
        }
    }

    public class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            Dictionary<string, object> answer = new Dictionary<string, object>();
            try
            {
                Type type = Type.GetType(context.Request.QueryString["type"], true);
                MethodInfo method = type.GetMethod(context.Request.QueryString["method"]);
                if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), false))
                    throw new MissingMethodException(type.Name, context.Request.QueryString["method"]);
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = json.Deserialize<object[]>(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()) ?? new object[0];
                if (args.Length != parameters.Length)
                    throw new ArgumentException(method.Name + " takes " + parameters.Length + " arguments");
                for (int i = 0; i < args.Length; i++)
                {
                    args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
                }
                answer["value"] = method.Invoke(Activator.CreateInstance(type), args);
            }
            catch (TargetInvocationException ex)
            {
                answer["error"] = ex.InnerException.Message;
            }
            catch (Exception ex)
            {
                answer["error"] = ex.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(json.Serialize(answer));
        }
    }
}
