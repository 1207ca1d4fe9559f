using System;
using System.ServiceModel;

using AcSelectByViewState.CODService;
using AcSelectByViewState.Properties;

namespace AcSelectByViewState.CODOnlineServiceClient
{
    /// <summary>
    /// Verbindung zum Onlinedienst; die Adresse steht in der Einstellung CODServiceAddress.
    /// </summary>
    internal static class Connector
    {
        public static BasicHttpBinding ConfigBinding()
        {
            return new BasicHttpBinding();
        }

        public static EndpointAddress Address()
        {
            return new EndpointAddress(Settings.Default.CODServiceAddress);
        }

        /// <summary>
        /// Öffnet, ruft auf, schließt; ein fehlgeschlagener Aufruf gibt _failed.
        /// </summary>
        public static T Call<T>(Func<CODServiceClient, T> _call, T _failed)
        {
            CODServiceClient cl = null;
            try
            {
                cl = new CODServiceClient(ConfigBinding(), Address());
                cl.Open();
                T result = _call(cl);
                cl.Close();
                return result;
            }
            catch
            {
                if (cl != null) cl.Abort();
                return _failed;
            }
        }
    }
}
