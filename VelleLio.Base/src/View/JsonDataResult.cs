/*
 * Action result that writes a prebuilt JSON string verbatim to the response and then ends it.
 */
using System.Web.Mvc;

namespace VelleLio.Base.View
{  
    public class JsonDataResult : ActionResult
    {
        private string _json;
        public string Json
        {
            get { return _json; }
            set { _json = value; }
        }

        public JsonDataResult(string result)
        {
            _json = result;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            context.HttpContext.Response.Write(_json);            
            // Ends the response at once, so nothing written after this call reaches the client.
            context.HttpContext.Response.End();
        }
    }
}
