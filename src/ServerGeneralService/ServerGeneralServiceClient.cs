using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;
using MyLibrary.Models;

namespace StudentAppFinal.ServerGeneralService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class ServerGeneralServiceClient : ClientBase<IServerGeneralService>, IServerGeneralService {
        
        public ServerGeneralServiceClient() {
        }
        
        public ServerGeneralServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServerGeneralServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServerGeneralServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServerGeneralServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string getTime(string token) {
            return base.Channel.getTime(token);
        }
        
        public Task<string> getTimeAsync(string token) {
            return base.Channel.getTimeAsync(token);
        }
        
        public void GetLiveStatus(string token, string ip, string hddSerial, string mac) {
            base.Channel.GetLiveStatus(token, ip, hddSerial, mac);
        }
        
        public Task GetLiveStatusAsync(string token, string ip, string hddSerial, string mac) {
            return base.Channel.GetLiveStatusAsync(token, ip, hddSerial, mac);
        }
        
        public AppMetaData GetAppMetaData(string token) {
            return base.Channel.GetAppMetaData(token);
        }
        
        public Task<AppMetaData> GetAppMetaDataAsync(string token) {
            return base.Channel.GetAppMetaDataAsync(token);
        }
    }
}
