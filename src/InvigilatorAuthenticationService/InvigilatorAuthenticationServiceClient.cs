using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;

namespace StudentAppFinal.InvigilatorAuthenticationService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class InvigilatorAuthenticationServiceClient : ClientBase<IInvigilatorAuthenticationService>, IInvigilatorAuthenticationService {
        
        public InvigilatorAuthenticationServiceClient() {
        }
        
        public InvigilatorAuthenticationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InvigilatorAuthenticationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InvigilatorAuthenticationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InvigilatorAuthenticationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Authenticated(string token, string pin, string block_id) {
            return base.Channel.Authenticated(token, pin, block_id);
        }
        
        public Task<bool> AuthenticatedAsync(string token, string pin, string block_id) {
            return base.Channel.AuthenticatedAsync(token, pin, block_id);
        }
    }
}
