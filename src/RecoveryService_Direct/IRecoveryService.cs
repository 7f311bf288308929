using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace StudentAppFinal.RecoveryService_Direct {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "RecoveryService_Direct.IRecoveryService")]
    public interface IRecoveryService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRecoveryService/Recover", ReplyAction = "http://tempuri.org/IRecoveryService/RecoverResponse")]
        string[] Recover(string rollnumber, string ip, string mac, string hddSerial);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRecoveryService/Recover", ReplyAction = "http://tempuri.org/IRecoveryService/RecoverResponse")]
        Task<string[]> RecoverAsync(string rollnumber, string ip, string mac, string hddSerial);
    }
}
