using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace StudentAppFinal.InvigilatorAuthenticationService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "InvigilatorAuthenticationService.IInvigilatorAuthenticationService")]
    public interface IInvigilatorAuthenticationService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IInvigilatorAuthenticationService/Authenticated", ReplyAction = "http://tempuri.org/IInvigilatorAuthenticationService/AuthenticatedResponse")]
        bool Authenticated(string token, string pin, string block_id);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IInvigilatorAuthenticationService/Authenticated", ReplyAction = "http://tempuri.org/IInvigilatorAuthenticationService/AuthenticatedResponse")]
        Task<bool> AuthenticatedAsync(string token, string pin, string block_id);
    }
}
