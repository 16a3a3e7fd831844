namespace KioskoSuperNOMINA.Web.Classes
{
    /// <summary>
    /// Opciones del visor de reportes.
    /// </summary>
    public static class Configuraciones
    {
        /// <summary>
        /// Si el visor deja imprimir el PDF; con false lo cifra sin permisos y oculta su barra.
        /// </summary>
        public static bool ImprimirDialogo = true;
    }
}
