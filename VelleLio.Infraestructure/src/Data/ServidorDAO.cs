/*
 * Lists the SQL Server instances that SqlDataSourceEnumerator finds on the local network and turns
 * each row of the returned DataTable into a named entry sorted by name. Both methods repeat the
 * same steps and differ only in the result type and in ClaveNombre being filled for
 * ConsultaGenerica.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Transform;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using VelleLio.Base.Data;
using VelleLio.Base.Exceptions;
using VelleLio.Base.Security;

using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.Core;

using Spring.Context;
using System.Xml.Serialization;
using VelleLio.Base.View;

namespace VelleLio.Infraestructure.Data
{
	public class ServidorDAO : IServidorDAO
	{
		public IList<ConsultaGenerica> ObtenerListaServidoresSL()
		{

			System.Data.Sql.SqlDataSourceEnumerator instance = System.Data.Sql.SqlDataSourceEnumerator.Instance;
			System.Data.DataTable table = instance.GetDataSources();

			IList<ConsultaGenerica> lts = new List<ConsultaGenerica>();
			for (int i = 0; i < table.Rows.Count; i++)
			{
				ConsultaGenerica info = new ConsultaGenerica();
				// A named instance gets "server\instance", the form a connection string expects.
				// An empty InstanceName marks a default instance, so only the server name is kept.
				// Example: server SRV01 with instance SQLEXPRESS becomes SRV01\SQLEXPRESS.
				if (table.Rows[i]["InstanceName"].ToString().Length > 0)
				{
					info.Nombre = table.Rows[i]["ServerName"].ToString() + "\\" + table.Rows[i]["InstanceName"].ToString();
				}

				else
				{
					info.Nombre = table.Rows[i]["ServerName"].ToString();

				}
				// Id is the 1-based position in the enumerator's table and is set before sorting,
				// so after OrderBy the Ids are no longer in sequence.
				info.Id = i + 1;
                info.ClaveNombre = info.Nombre;
				lts.Add(info);
			}

			return lts.OrderBy(f => f.Nombre).ToList();
		}

		public IList<Servidor> ObtenerListaServidores()
		{

			System.Data.Sql.SqlDataSourceEnumerator instance = System.Data.Sql.SqlDataSourceEnumerator.Instance;
			System.Data.DataTable table = instance.GetDataSources();

			IList<Servidor> lts = new List<Servidor>();
			for (int i = 0; i < table.Rows.Count; i++)
			{
				Servidor info = new Servidor();
				if (table.Rows[i]["InstanceName"].ToString().Length > 0)
				{
					info.Nombre = table.Rows[i]["ServerName"].ToString() + "\\" + table.Rows[i]["InstanceName"].ToString();
				}

				else
				{
					info.Nombre = table.Rows[i]["ServerName"].ToString();

				}
				info.Id = i + 1;
				lts.Add(info);
			}

			return lts.OrderBy(f => f.Nombre).ToList();
		}
	}
}
