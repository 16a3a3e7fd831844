namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Un país del catálogo de códigos postales; sus estados, municipios y ciudades viven en los archivos
    /// XML que nombra.
    /// </summary>
    public class Pais
    {
        public int Id { get; set; }
        public int Clave { get; set; }
        public string Nombre { get; set; }
        public string AbreviacionCP { get; set; }
        public string MunicipiosNombreArchivo { get; set; }
        public string CiudadesNombreArchivo { get; set; }
    }

    public class Estado
    {
        public int Id { get; set; }
        public int Clave { get; set; }
        public string Nombre { get; set; }
        public string Abreviacion { get; set; }
        public string SubClave { get; set; }
        public string Rango1 { get; set; }
        public string Rango2 { get; set; }
        public Pais Pais { get; set; }
    }

    /// <summary>
    /// Un estado tal como lo edita y lo muestra la pantalla de estados de un país.
    /// </summary>
    public class EstadoPais
    {
        public int Id { get; set; }
        public string Clave { get; set; }
        public string ClaveAnterior { get; set; }
        public int ClaveNumero { get; set; }
        public string Nombre { get; set; }
        public string NombreAnterior { get; set; }
        public string NombrePais { get; set; }
        public string ClaveNombre { get; set; }
        public string Abreviacion { get; set; }
        public string AbreviacionAnterior { get; set; }
        public string SubClave { get; set; }
        public string Rango1 { get; set; }
        public string Rango2 { get; set; }
    }

    public class Municipio
    {
        public int Id { get; set; }
        public int Clave { get; set; }
        public string Nombre { get; set; }
    }

    public class Ciudad
    {
        public int Id { get; set; }
        public int Clave { get; set; }
        public string Nombre { get; set; }
    }
}
