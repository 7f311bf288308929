namespace StudentAppFinal.RecoveryService_Direct {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RecoveryServiceClient : System.ServiceModel.ClientBase<StudentAppFinal.RecoveryService_Direct.IRecoveryService>, StudentAppFinal.RecoveryService_Direct.IRecoveryService {
        
        public RecoveryServiceClient() {
        }
        
        public RecoveryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RecoveryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RecoveryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RecoveryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[] Recover(string rollnumber, string ip, string mac, string hddSerial) {
            return base.Channel.Recover(rollnumber, ip, mac, hddSerial);
        }
        
        public System.Threading.Tasks.Task<string[]> RecoverAsync(string rollnumber, string ip, string mac, string hddSerial) {
            return base.Channel.RecoverAsync(rollnumber, ip, mac, hddSerial);
        }
    }
}
