/*
 * Observable list of EmpleadoMovimientoIMSS entries that raises collection-change events as rows
 * are added or removed.
 */
using KioskoSuperNOMINA.UI.Core;
using System.Collections.ObjectModel;
namespace KioskoSuperNOMINA.UI.Core
{
    public class ListaEmpleadoMovimientoIMSS : ObservableCollection<EmpleadoMovimientoIMSS>
    {
        public ListaEmpleadoMovimientoIMSS()
        {
        }
    }
}
