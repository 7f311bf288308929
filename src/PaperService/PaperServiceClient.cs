using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;

namespace StudentAppFinal.PaperService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class PaperServiceClient : ClientBase<IPaperService>, IPaperService {
        
        public PaperServiceClient() {
        }
        
        public PaperServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PaperServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PaperServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PaperServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public byte[] GetPaperBytes(string token, string ip, string combination_id, string day, string session) {
            return base.Channel.GetPaperBytes(token, ip, combination_id, day, session);
        }
        
        public Task<byte[]> GetPaperBytesAsync(string token, string ip, string combination_id, string day, string session) {
            return base.Channel.GetPaperBytesAsync(token, ip, combination_id, day, session);
        }
        
        public string GetServerIP(string token) {
            return base.Channel.GetServerIP(token);
        }
        
        public Task<string> GetServerIPAsync(string token) {
            return base.Channel.GetServerIPAsync(token);
        }
    }
}
