using System.IO;

namespace VelleLio.Base.Handlers
{
    /// <summary>
    /// Un archivo subido por el cliente, guardado en la sesión (Session["file"]) hasta que una acción lo usa.
    /// </summary>
    public class PostedFile
    {
        public string FileName { get; set; }

        public Stream FileFisic { get; set; }

        public void SaveAs(string ruta)
        {
            FileFisic.Position = 0;
            using (FileStream destino = File.Create(ruta))
                FileFisic.CopyTo(destino);
        }
    }
}
