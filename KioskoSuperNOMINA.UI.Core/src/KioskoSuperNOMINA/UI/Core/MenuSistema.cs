/*
 * Describes one entry of the system menu (link id, level, image, text, tab name, help text and
 * flags for consulta, mantenimiento, activado and oculto) and can hold a child ListaMenuSistema of
 * further entries. Unlike the other models here it does not derive from PropertyChange, so none of
 * its setters raise change notifications; ListaMenuSistema, as an ObservableCollection, still
 * reports additions and removals.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class MenuSistema
    {
        int _idLink;

        public int idLink
        {
            get { return this._idLink; }
            set { this._idLink = value; }
        }
        int _nivel;

        public int nivel
        {
            get { return this._nivel; }
            set { this._nivel = value; }
        }
        string _imagen;

        public string imagen
        {
            get { return this._imagen; }
            set { this._imagen = value; }
        }
        string _text;

        public string text
        {
            get { return this._text; }
            set { this._text = value; }
        }
        string _nombreTab;

        public string nombreTab
        {
            get { return this._nombreTab; }
            set { this._nombreTab = value; }
        }
        /// <summary>
        /// Child entries of the same type, so menus can nest to any depth; it is null until
        /// assigned, and nivel is set on its own rather than derived from the nesting.
        /// </summary>
        ListaMenuSistema _menu;

        public ListaMenuSistema menu
        {
            get { return this._menu; }
            set { this._menu = value; }
        }
        private bool _consulta;

        public bool consulta
        {
            get { return _consulta; }
            set { _consulta = value; }
        }

        private bool _mantenimiento;

        public bool mantenimiento
        {
            get { return _mantenimiento; }
            set { _mantenimiento = value; }
        }

        private bool _activado;

        public bool activado
        {
            get { return _activado; }
            set { _activado = value; }
        }

        private bool _oculto;

        public bool oculto
        {
            get { return _oculto; }
            set { _oculto = value; }
        }

        private string _ayuda;

        public string Ayuda
        {
            get { return _ayuda; }
            set { _ayuda = value; }
        }
    }
    public class ListaMenuSistema : System.Collections.ObjectModel.ObservableCollection<MenuSistema>
    {
    }
}
