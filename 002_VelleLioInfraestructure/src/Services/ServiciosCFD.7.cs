using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Clase que contiene los metodos del core de comprobante fiscales
    /// </summary>
    public partial class ServiciosCFD : IServiciosCFD
    {
    }
}
