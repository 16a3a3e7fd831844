namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Entidad que contiene indexacion de columna y tabla
    /// </summary>
    public class Indexado
    {
        private string _tabla;
        private string _columna;

        /// <summary>
        /// Constructor por default de la clase
        /// </summary>
        public Indexado()
        { }

        /// <summary>
        /// Nombre de la tabla
        /// </summary>
        public string Tabla
        {
            get { return _tabla; }
            set { _tabla = value; }
        }

        /// <summary>
        /// Nombre de la columna
        /// </summary>
        public string Columna
        {
            get { return _columna; }
            set { _columna = value; }
        }


        /// <summary>
        /// Builds a T-SQL script that creates a nonclustered index named Tabla_Columna on
        /// dbo.Tabla. For example, Tabla "Saldos" and Columna "Anio" give [Saldos_Anio]. The check
        /// on that name lets the script run again without error once the index exists.
        /// </summary>
        public string Imprimir()
        {
            // Ends with CRLF so the output for several columns can be joined into one script.
            return string.Format("IF not exists (SELECT ind.name indice FROM sys.columns cols, sys.indexes ind , sys.index_columns ind_cols where cols.object_id = ind.object_id and cols.object_id = ind_cols.object_id and cols.column_id = ind_cols.column_id and ind.index_id = ind_cols.index_id and object_name(cols.object_id) = '{0}' and ind.name = '{0}_{1}') BEGIN CREATE NONCLUSTERED INDEX [{0}_{1}] ON [dbo].[{0}]([{1}] ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) END\r\n", Tabla, Columna);
        }
    }
}
