using System.IO;
using System.Web;
using System.Web.SessionState;

namespace VelleLio.Base.Handlers
{
    /// <summary>
    /// Recibe el archivo que sube el cliente (un POST multipart/form-data con un campo de archivo) y lo
    /// guarda en la sesión como PostedFile (Session["file"]) para la acción que lo usa después
    /// (Home/GuardarImagen). Registrado en web.config como FileUpload.axd.
    /// </summary>
    public class FileUploadHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpPostedFile archivo = context.Request.Files[0];

            // The request's stream ends with the request; the session keeps its own copy.
            MemoryStream contenido = new MemoryStream();
            archivo.InputStream.CopyTo(contenido);

            context.Session["file"] = new PostedFile
            {
                FileName = Path.GetFileName(archivo.FileName),
                FileFisic = contenido
            };

            context.Response.ContentType = "text/plain";
            context.Response.Write("{success:true}");
        }
    }
}
