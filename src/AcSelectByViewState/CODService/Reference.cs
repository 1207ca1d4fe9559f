/*
 * Declares a service contract for licensing, company data and update lookup, and a client class
 * that implements it. Each contract method carries an action name and a reply action name that
 * identify its request and response messages. The client methods add no logic: they pass their
 * arguments unchanged to the channel that ClientBase builds from the endpoint configuration or
 * binding given to the constructor. Update.checkUpdate shows the calling pattern: construct, Open,
 * call one operation, then Close, or Abort on failure.
 */
namespace AcSelectByViewState.CODService {
    using System;
    
    
    /// <summary>
    /// ConfigurationName is the name that endpoint configuration uses for this contract, so
    /// renaming it needs the same change in the configuration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="CODService.ICODService")]
    public interface ICODService {
        
        /// <summary>
        /// None of the operations is marked one-way. The client therefore sends the Action message
        /// and waits for the ReplyAction message, and void operations also wait for an empty reply.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/requestCompany", ReplyAction="http://tempuri.org/ICODService/requestCompanyResponse")]
        string[] requestCompany(string _machineid);
        
        /// <summary>
        /// Identifies the company by an int, while addCompany takes a string key instead and
        /// reports success as a bool.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/saveCompany", ReplyAction="http://tempuri.org/ICODService/saveCompanyResponse")]
        void saveCompany(int _companyID, string _name, string _ort, string _ansprechpartner, string _email, bool _doAdvertise);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/requestOffer", ReplyAction="http://tempuri.org/ICODService/requestOfferResponse")]
        void requestOffer(string _snr);
        
        /// <summary>
        /// Takes the tool identifier as a string, whereas getUpdateLocation takes its product
        /// identifier as an int.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/killLicenseUsage", ReplyAction="http://tempuri.org/ICODService/killLicenseUsageResponse")]
        void killLicenseUsage(string _toolID, string _toolName, string _acadVersion, string _machineID, string _key);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/registerTool", ReplyAction="http://tempuri.org/ICODService/registerToolResponse")]
        int registerTool(string _toolName, string _acadVersion);
        
        /// <summary>
        /// isExecutable and activateLicense take the same five string parameters and both return a
        /// bool.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/isExecutable", ReplyAction="http://tempuri.org/ICODService/isExecutableResponse")]
        bool isExecutable(string _machineId, string _name, string _domain, string _os, string _key);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/getActiveTestLicenseKey", ReplyAction="http://tempuri.org/ICODService/getActiveTestLicenseKeyResponse")]
        string getActiveTestLicenseKey(string _machineId, string _key);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/activateLicense", ReplyAction="http://tempuri.org/ICODService/activateLicenseResponse")]
        bool activateLicense(string _machineId, string _name, string _domain, string _os, string _key);
        
        /// <summary>
        /// Used by Update.checkUpdate. The returned string is passed to WebClient.DownloadFile as
        /// the download location, and a blank string means there is nothing to fetch.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/getUpdateLocation", ReplyAction="http://tempuri.org/ICODService/getUpdateLocationResponse")]
        string getUpdateLocation(int productID, string version);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/addCompany", ReplyAction="http://tempuri.org/ICODService/addCompanyResponse")]
        bool addCompany(string _name, string _ort, string _ansprechpartner, string _email, bool _doAdvertise, string _key);
        
        /// <summary>
        /// This and the two operations after it return string-to-string dictionaries whose keys are
        /// set by the service, not by this contract.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/getLicenseInfo", ReplyAction="http://tempuri.org/ICODService/getLicenseInfoResponse")]
        System.Collections.Generic.Dictionary<string, string> getLicenseInfo(string _key);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/getLicenseInfoByMachineId", ReplyAction="http://tempuri.org/ICODService/getLicenseInfoByMachineIdResponse")]
        System.Collections.Generic.Dictionary<string, string> getLicenseInfoByMachineId(string _machineId, string _toolName, string _acadVersion);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICODService/getCompany", ReplyAction="http://tempuri.org/ICODService/getCompanyResponse")]
        System.Collections.Generic.Dictionary<string, string> getCompany(string _key);
    }
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these forwarding methods. Opening, closing
    /// and aborting come from ClientBase.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CODServiceClient : global::System.ServiceModel.ClientBase<AcSelectByViewState.CODService.ICODService>, AcSelectByViewState.CODService.ICODService {
        
        /// <summary>
        /// Without arguments, ClientBase reads the endpoint for this contract from configuration.
        /// </summary>
        public CODServiceClient() {
        }
        
        public CODServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// The remote address given here replaces the address in the named endpoint configuration.
        /// </summary>
        public CODServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CODServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CODServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[] requestCompany(string _machineid) {
            // Every client method follows this pattern: it forwards to Channel and returns the
            // result. Communication and service faults reach the caller as exceptions, which is
            // why Update.checkUpdate wraps its call in a catch.
            return base.Channel.requestCompany(_machineid);
        }
        
        public void saveCompany(int _companyID, string _name, string _ort, string _ansprechpartner, string _email, bool _doAdvertise) {
            base.Channel.saveCompany(_companyID, _name, _ort, _ansprechpartner, _email, _doAdvertise);
        }
        
        public void requestOffer(string _snr) {
            base.Channel.requestOffer(_snr);
        }
        
        public void killLicenseUsage(string _toolID, string _toolName, string _acadVersion, string _machineID, string _key) {
            base.Channel.killLicenseUsage(_toolID, _toolName, _acadVersion, _machineID, _key);
        }
        
        public int registerTool(string _toolName, string _acadVersion) {
            return base.Channel.registerTool(_toolName, _acadVersion);
        }
        
        public bool isExecutable(string _machineId, string _name, string _domain, string _os, string _key) {
            return base.Channel.isExecutable(_machineId, _name, _domain, _os, _key);
        }
        
        public string getActiveTestLicenseKey(string _machineId, string _key) {
            return base.Channel.getActiveTestLicenseKey(_machineId, _key);
        }
        
        public bool activateLicense(string _machineId, string _name, string _domain, string _os, string _key) {
            return base.Channel.activateLicense(_machineId, _name, _domain, _os, _key);
        }
        
        public string getUpdateLocation(int productID, string version) {
            return base.Channel.getUpdateLocation(productID, version);
        }
        
        public bool addCompany(string _name, string _ort, string _ansprechpartner, string _email, bool _doAdvertise, string _key) {
            return base.Channel.addCompany(_name, _ort, _ansprechpartner, _email, _doAdvertise, _key);
        }
        
        public System.Collections.Generic.Dictionary<string, string> getLicenseInfo(string _key) {
            return base.Channel.getLicenseInfo(_key);
        }
        
        public System.Collections.Generic.Dictionary<string, string> getLicenseInfoByMachineId(string _machineId, string _toolName, string _acadVersion) {
            return base.Channel.getLicenseInfoByMachineId(_machineId, _toolName, _acadVersion);
        }
        
        public System.Collections.Generic.Dictionary<string, string> getCompany(string _key) {
            return base.Channel.getCompany(_key);
        }
    }
}
