/*
 * Data contract grouping a named set of BaseDatos entries, so the group name and its list are both
 * carried when serialized with DataContractSerializer.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using VelleLio.Base;
using System.Security;

namespace VelleLio.Infraestructure.Core
{
    [DataContract]
    public class GrupoBaseDatos
    {
        private string _grupo;
        [DataMember]
        public string grupo
        {
            get { return _grupo; }
            set { _grupo = value; }
        }

        /// <summary>
        /// The list stays null until assigned.
        /// </summary>
        private List<BaseDatos> _basesdedatos;
        [DataMember]
        public List<BaseDatos> basesdedatos
        {
            get { return _basesdedatos; }
            set { _basesdedatos = value; }
        }
    }
}
