/*
 * Supplies the Renglon integer, defaulting to 0, and a MensajeError string that stays null until
 * set, to derived classes such as AsientoContableImportar.
 */
namespace VelleLio.Infraestructure.Core
{
    public class EntidadBaseImportar
    {
        int _renglon = 0;
        string _mensajeError;
        public int Renglon
        {
            get { return _renglon; }
            set { _renglon = value; }
        }
        public string MensajeError
        {
            get { return _mensajeError; }
            set { _mensajeError = value; }
        }
    }
}
