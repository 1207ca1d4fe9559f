// Stand-in for the maker's online service (licence and update server), which can't be had here.
// It hosts, on this machine at the default of the plug-in's setting CODServiceAddress, only the
// operations that the plug-in calls. Like any stand-in of a licence server it refuses every licence.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace CODServiceStandIn
{
    [ServiceContract]
    public interface ICODService
    {
        [OperationContract]
        bool isExecutable(string _machineId, string _name, string _domain, string _os, string _key);

        [OperationContract]
        Dictionary<string, string> getLicenseInfoByMachineId(string _machineId, string _toolName, string _acadVersion);

        [OperationContract]
        int registerTool(string _toolName, string _acadVersion);

        [OperationContract]
        string getUpdateLocation(int productID, string version);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CODService : ICODService
    {
        public const string Address = "http://localhost:8731/CODService";

        private readonly Dictionary<string, int> _toolIds = new Dictionary<string, int>();

        public bool isExecutable(string _machineId, string _name, string _domain, string _os, string _key) => false;

        public Dictionary<string, string> getLicenseInfoByMachineId(string _machineId, string _toolName, string _acadVersion) =>
            new Dictionary<string, string>();

        public int registerTool(string _toolName, string _acadVersion)
        {
            lock (_toolIds)
            {
                string tool = _toolName + "\n" + _acadVersion;
                int id;
                if (!_toolIds.TryGetValue(tool, out id)) _toolIds[tool] = id = _toolIds.Count + 1;
                return id;
            }
        }

        public string getUpdateLocation(int productID, string version) => "";

        public static ServiceHost Start()
        {
            ServiceHost host = new ServiceHost(new CODService(), new Uri(Address));
            host.AddServiceEndpoint(typeof(ICODService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        public static void Main()
        {
            using (Start())
            {
                Console.WriteLine("CODService stand-in at " + Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
