/*
 * Stores an addenda's id, name, path, file name and tree of AddendaItem, and flattens that tree
 * into a single pipe-delimited field string. Reading camposAdenda resets _listUltimoNivel, fills
 * it through the recursive buscarUltimoNivel walk, then writes the collected leaves grouped by
 * parent name.
 */
using System.Collections.Generic;

using System.Text;
namespace VelleLio.Infraestructure.Core
{
    public class Addenda
    {
        #region variables privadas
        private int _id;
        private string _nombre;
        private string _ruta;
        private string _nombreArchivo;
        private IList<AddendaItem> _items;
        private List<AddendaItem> _listUltimoNivel;
        #endregion
        #region variables públicas
        /// Id
        public int Id
        {
            get { return _id; }
            set { this._id = value; }
        }
        /// NombreAddenda
        public string Nombre
        {
            get { return _nombre; }
            set { this._nombre = value; }
        }
        /// RutaAddenda
        public string Ruta
        {
            get { return _ruta; }
            set { this._ruta = value; }
        }
        /// NombreArchivoAddenda
        public string NombreArchivo
        {
            get { return _nombreArchivo; }
            set { this._nombreArchivo = value; }
        }
        /// IList<AddendaItem>
        public IList<AddendaItem> Items
        {
            get { return _items; }
            set { this._items = value; }
        }
        /// <summary>
        /// Example: Nombre "X" with leaves A and B under P, then C under Q, gives "(P)|A|B|(Q)|C|";
        /// after the trailing pipe is trimmed, the result is "[X](P)|A|B|(Q)|C". A header is
        /// written only when the parent differs from the previous leaf's, so a parent whose leaves
        /// are not adjacent gets its header more than once.
        /// </summary>
        public string camposAdenda {
            get {
                // The list is recreated here so repeated reads don't accumulate leaves from
                // earlier calls.
                _listUltimoNivel = new List<AddendaItem>();
                buscarUltimoNivel(_items);
                StringBuilder hijos = new StringBuilder();
                string grupo="";
                foreach (AddendaItem item in _listUltimoNivel)
                {
                    if (grupo!= item.NombrePadre)
                    {
                        hijos.Append("(" + item.NombrePadre + ")|");
                        grupo = item.NombrePadre;
                    }
                    hijos.Append(item.Campo + "|");
                }
                // With no leaves, the result is just "[Nombre]".
                if (hijos.Length > 0)
                {
                    hijos.Remove(hijos.Length - 1, 1);
                }
                return "[" + Nombre + "]" + hijos.ToString() ;
            }
        }
        #endregion
        /// <summary>
        /// Walks depth-first in list order. Items with null Items are skipped, items with an empty
        /// list are leaves, and the rest are descended into.
        /// </summary>
        private void buscarUltimoNivel(IList<AddendaItem> list)
        {
            foreach (AddendaItem item in list)
            {
                if (item.Items != null)
                {
                    if (item.Items.Count == 0)
                    {
                        if (item.NombrePadre != "Articulos")
	                    {
                            _listUltimoNivel.Add(item);
	                    }
                    }
                    else
                    {
                        buscarUltimoNivel(item.Items);
                    }
                }
            }
        }        
    }
}
