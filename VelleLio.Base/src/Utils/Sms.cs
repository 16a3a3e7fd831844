/*
 * Declares a static SMS entry point whose empty body does nothing.
 */
namespace VelleLio.Base.Utils
{

    public static class Sms
    {
        public static void EnviarSMS()
       {
            
             
       }
    }
}
