/*
 * Extends the VelleLio generic CentroCosto DAO with a lookup by string clave and a method
 * returning the full list.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;


namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ICentroCostoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<CentroCosto,int>
    {
        CentroCosto ObtenerCentroCosto(string clave);
        IList<CentroCosto> ObtenerCentroCostosLista();
    }
}
