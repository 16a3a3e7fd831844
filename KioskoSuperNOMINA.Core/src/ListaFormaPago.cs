/*
 * ObservableCollection of FormaPago; adding or removing items raises CollectionChanged.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    public class ListaFormaPago : ObservableCollection<FormaPago>
    {
        public ListaFormaPago()
            : base()
        {

        }
    }
}
