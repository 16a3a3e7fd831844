/*
 * Entity holding one record's identifier, validity window, serial number, certificate and key file
 * paths, a password string, a counter and an update flag, with no logic beyond get and set.
 */
using System;

namespace VelleLio.Infraestructure.Core
{
	/// <summary>
	/// Clase entidad que representa el objeto CSD.
	/// </summary>
	public class CSDTRASN
	{
		#region Propiedades de La Clase

		/// <summary>
		/// Fields default to 0, DateTime.MinValue, null and false until set; nothing checks that
		/// VigDesde precedes VigHasta or that the paths exist.
		/// </summary>
		private Int32 _id;
		private DateTime _vigDesde;
		private DateTime _vigHasta;
		private string _noSerie;
		private string _rutaCer;
		private string _rutaKey;
		private string _contrasena;
		private int _consecutivo;
		private bool _actualizado;


		/// <summary>
		/// Every property is virtual, so a subclass can override its accessors.
		/// </summary>
		public virtual Int32 Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual DateTime VigDesde
		{
			get { return _vigDesde; }
			set { _vigDesde = value; }
		}

		public virtual DateTime VigHasta
		{
			get { return _vigHasta; }
			set { _vigHasta = value; }
		}

		public virtual string NoSerie
		{
			get { return _noSerie; }
			set { _noSerie = value; }
		}

		public virtual string RutaCer
		{
			get { return _rutaCer; }
			set { _rutaCer = value; }
		}

		
		public virtual string RutaKey
		{
			get { return _rutaKey; }
			set { _rutaKey = value; }
		}

		public virtual string Contrasena
		{
			get { return _contrasena; }
			set { _contrasena = value; }
		}

		public virtual int Consecutivo
		{
			get { return _consecutivo; }
			set { _consecutivo = value; }
		}

		public virtual bool Actualizado
		{
			get { return _actualizado; }
			set { _actualizado = value; }
		}

		#endregion
	}
}
