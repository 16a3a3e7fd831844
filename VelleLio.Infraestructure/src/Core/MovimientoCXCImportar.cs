/*
 * Carries one import record: company and branch keys, a date, the creating user, and a list of
 * detail lines. The constructor always leaves Detalle as an empty list, so callers can add lines
 * right away. Anio and Mes are not stored on their own. They are read from Fecha every time, so
 * they follow any change to Fecha. Setting Anio or Mes changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VelleLio.Infraestructure.Core
{
    public class MovimientoCXCImportar : EntidadBaseImportar
    {
        private int _claveEmpresa;
        private int _claveSucursal;
        private DateTime _fecha;

        private int _usuarioElabora;

        private List<MovimientoCXCDetalleImportar> _detalle;

        public MovimientoCXCImportar()
        {

            // Without this, Detalle would start out null. A caller can still replace the list
            // later through the setter, including with null.
            if (Detalle == null)
            {
                Detalle = new List<MovimientoCXCDetalleImportar>();
            }
        }

        /// <summary>
        /// ClaveEmpresa and ClaveSucursal are the only members in this class marked with
        /// DataMember.
        /// </summary>
        [DataMember]
        public int ClaveEmpresa
        {
            get
            {
                return _claveEmpresa;
            }
            set
            {
                _claveEmpresa = value;
            }
        }

        [DataMember]
        public int ClaveSucursal
        {
            get
            {
                return _claveSucursal;
            }
            set
            {
                _claveSucursal = value;
            }
        }

        public DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
            }
        }
        /// <summary>
        /// This value is computed from Fecha, not stored. For example, a Fecha in year 2020 gives
        /// Anio 2020.
        /// </summary>
        public int Anio
        {
            get
            {
                return Fecha.Year;
            }
            set
            {

            }
        }

        /// <summary>
        /// This is the month of Fecha, from 1 to 12. A default Fecha gives 1.
        /// </summary>
        public int Mes
        {
            get
            {
                return Fecha.Month;
            }
            set
            {

            }
        }
        public int UsuarioElabora
        {
            get
            {
                return _usuarioElabora;
            }
            set
            {
                _usuarioElabora = value;
            }
        }
        public List<MovimientoCXCDetalleImportar> Detalle
        {
            get
            {
                return _detalle;
            }
            set
            {
                _detalle = value;
            }
        }
    }
}
