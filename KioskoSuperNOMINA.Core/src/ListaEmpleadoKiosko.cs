/*
 * ObservableCollection of EmpleadoKiosko that raises change notifications when employees are
 * added, removed or replaced.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaEmpleadoKiosko : ObservableCollection<EmpleadoKiosko>
    {
        public ListaEmpleadoKiosko():base()
        {

        }
    }
}
