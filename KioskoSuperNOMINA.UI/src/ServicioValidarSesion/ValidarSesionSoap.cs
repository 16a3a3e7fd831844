namespace KioskoSuperNOMINA.UI.ServicioValidarSesion {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServicioValidarSesion.ValidarSesionSoap")]
    public interface ValidarSesionSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.IAsyncResult BeginHelloWorld(KioskoSuperNOMINA.UI.ServicioValidarSesion.HelloWorldRequest request, System.AsyncCallback callback, object asyncState);
        
        KioskoSuperNOMINA.UI.ServicioValidarSesion.HelloWorldResponse EndHelloWorld(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RecuperarSesion", ReplyAction="*")]
        System.IAsyncResult BeginRecuperarSesion(KioskoSuperNOMINA.UI.ServicioValidarSesion.RecuperarSesionRequest request, System.AsyncCallback callback, object asyncState);
        
        KioskoSuperNOMINA.UI.ServicioValidarSesion.RecuperarSesionResponse EndRecuperarSesion(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/EsServidorActivo", ReplyAction="*")]
        System.IAsyncResult BeginEsServidorActivo(KioskoSuperNOMINA.UI.ServicioValidarSesion.EsServidorActivoRequest request, System.AsyncCallback callback, object asyncState);
        
        KioskoSuperNOMINA.UI.ServicioValidarSesion.EsServidorActivoResponse EndEsServidorActivo(System.IAsyncResult result);
    }
}
