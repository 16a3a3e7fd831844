/*
 * ObservableCollection of EmpleadoMovimientoIMSS that notifies listeners on each add, remove or
 * replace, but not on edits inside an item.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaEmpleadoMovimientoIMSS : ObservableCollection<EmpleadoMovimientoIMSS>
    {
        public ListaEmpleadoMovimientoIMSS()
            : base()
        {

        }
    }
}
