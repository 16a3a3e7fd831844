/*
 * Carries one row of imported data as a serializable data contract: a company and a branch number,
 * an accounting account string, a year and twelve decimal amounts numbered 01 to 12. Each property
 * declared here is a plain get/set over its own private field and is marked [DataMember], so
 * DataContractSerializer reads and writes these sixteen properties rather than the fields behind
 * them.
 */
using System.Runtime.Serialization;

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// [DataContract] makes serialization opt-in: only members marked [DataMember] are included,
    /// which is why the backing fields carry no attribute.
    /// </summary>
    [DataContract]
    public class PresupuestoImportar : EntidadBaseImportar
    {
		private int _empresa;
		private int _sucursal;
		/// <summary>
		/// Stays null when the import never sets it.
		/// </summary>
		private string _cuentaContable;
		private int _anio;
		/// <summary>
		/// Each amount defaults to 0 when its property is never set, so an absent amount cannot be
		/// told apart from an explicit zero.
		/// </summary>
		private decimal _importe01;
		private decimal _importe02;
		private decimal _importe03;
		private decimal _importe04;
		private decimal _importe05;
		private decimal _importe06;
		private decimal _importe07;
		private decimal _importe08;
		private decimal _importe09;
		private decimal _importe10;
		private decimal _importe11;
		private decimal _importe12;

		public PresupuestoImportar()
		{
		}

		[DataMember]
		public int Empresa { 
			get
			{
				return _empresa;
			}
			set
			{
				_empresa = value;
			}
		}
		
		[DataMember]
		public int Sucursal { 
			get
			{
				return _sucursal;
			}
			set
			{
				_sucursal = value;
			}
		}
		
		[DataMember]
		public string CuentaContable { 
			get
			{
				return _cuentaContable;
			}
			set
			{
				_cuentaContable = value;
			}
		}
		
		[DataMember]
		public int Anio { 
			get
			{
				return _anio;
			}
			set
			{
				_anio = value;
			}
		}
		
		/// <summary>
		/// Importe01 through Importe12 are independent values; no total or cross-check between them
		/// is kept here.
		/// </summary>
		[DataMember]
		public decimal Importe01 { 
			get
			{
				return _importe01;
			}
			set
			{
				_importe01 = value;
			}
		}
		
		[DataMember]
		public decimal Importe02 { 
			get
			{
				return _importe02;
			}
			set
			{
				_importe02 = value;
			}
		}
		
		[DataMember]
		public decimal Importe03 { 
			get
			{
				return _importe03;
			}
			set
			{
				_importe03 = value;
			}
		}
		
		[DataMember]
		public decimal Importe04 { 
			get
			{
				return _importe04;
			}
			set
			{
				_importe04 = value;
			}
		}
		
		[DataMember]
		public decimal Importe05 { 
			get
			{
				return _importe05;
			}
			set
			{
				_importe05 = value;
			}
		}
		
		[DataMember]
		public decimal Importe06 { 
			get
			{
				return _importe06;
			}
			set
			{
				_importe06 = value;
			}
		}
		
		[DataMember]
		public decimal Importe07 { 
			get
			{
				return _importe07;
			}
			set
			{
				_importe07 = value;
			}
		}
		
		[DataMember]
		public decimal Importe08 { 
			get
			{
				return _importe08;
			}
			set
			{
				_importe08 = value;
			}
		}
		
		[DataMember]
		public decimal Importe09 { 
			get
			{
				return _importe09;
			}
			set
			{
				_importe09 = value;
			}
		}
		
		[DataMember]
		public decimal Importe10 { 
			get
			{
				return _importe10;
			}
			set
			{
				_importe10 = value;
			}
		}
		
		[DataMember]
		public decimal Importe11 { 
			get
			{
				return _importe11;
			}
			set
			{
				_importe11 = value;
			}
		}
		
		[DataMember]
		public decimal Importe12 { 
			get
			{
				return _importe12;
			}
			set
			{
				_importe12 = value;
			}
		}
    }
}
