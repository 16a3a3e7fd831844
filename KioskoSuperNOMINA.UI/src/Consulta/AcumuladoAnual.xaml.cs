using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using System.Windows.Controls.Primitives;

namespace KioskoSuperNOMINA.UI.Consulta
{
	public partial class AcumuladoAnual : VelleLio.Silverlight.Controls.PaginaBase
	{

		#region Constructor

		/// <summary>
		/// Constructor de la Pagina
		/// </summary>
		public AcumuladoAnual()
		{
			// Requerido para inicializar variables
			InitializeComponent();

		}

		#endregion

        
	}
}
