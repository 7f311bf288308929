namespace StudentAppFinal.RegisterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RegisterServiceClient : System.ServiceModel.ClientBase<StudentAppFinal.RegisterService.IRegisterService>, StudentAppFinal.RegisterService.IRegisterService {
        
        public RegisterServiceClient() {
        }
        
        public RegisterServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RegisterServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RegisterServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RegisterServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool isRegisterd(string token, string serial) {
            return base.Channel.isRegisterd(token, serial);
        }
        
        public System.Threading.Tasks.Task<bool> isRegisterdAsync(string token, string serial) {
            return base.Channel.isRegisterdAsync(token, serial);
        }
        
        public string[] RegisterStudentComputer(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails) {
            return base.Channel.RegisterStudentComputer(token, ip, mac, hardSerial, ostitle, ram, freehdd, username, pin, completeDetails, networkDetails);
        }
        
        public System.Threading.Tasks.Task<string[]> RegisterStudentComputerAsync(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails) {
            return base.Channel.RegisterStudentComputerAsync(token, ip, mac, hardSerial, ostitle, ram, freehdd, username, pin, completeDetails, networkDetails);
        }
        
        public MyLibrary.Models.AppMetaData getMetaData(string token) {
            return base.Channel.getMetaData(token);
        }
        
        public System.Threading.Tasks.Task<MyLibrary.Models.AppMetaData> getMetaDataAsync(string token) {
            return base.Channel.getMetaDataAsync(token);
        }
    }
}
