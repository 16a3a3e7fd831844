/*
 * Pairs a group name with a ListaBaseDatos and exposes the name a second time as EtiquetaCombo.
 * ListaGrupoBaseDatos collects groups in an ObservableCollection.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class GrupoBaseDatos : PropertyChange
    {
        private string _grupo;
        private ListaBaseDatos _basesdedatos;

        #region "Propiedades"

        public string grupo
        {
            get
            {
                return _grupo;
            }
            set
            {
                _grupo = value;
                RaisePropertyChange("grupo");
            }
        }
        public ListaBaseDatos basesdedatos
        {
            get
            {
                return _basesdedatos;
            }
            set
            {
                _basesdedatos = value;
                RaisePropertyChange("basesdedatos");
            }
        }
        /// <summary>
        /// EtiquetaCombo has no field of its own and reads and writes through grupo. Setting it
        /// therefore raises a notification for "grupo" only, never for "EtiquetaCombo".
        /// </summary>
        public string EtiquetaCombo
        {
            get
            {
                return grupo;
            }
            set
            {
                grupo = value;
            }
        }
        #endregion "Propiedades"
    }

    public class ListaGrupoBaseDatos : ObservableCollection<GrupoBaseDatos>
    {
        public ListaGrupoBaseDatos()
        {

        }
    }
}
