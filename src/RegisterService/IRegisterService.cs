using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using MyLibrary.Models;

namespace StudentAppFinal.RegisterService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "RegisterService.IRegisterService")]
    public interface IRegisterService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/isRegisterd", ReplyAction = "http://tempuri.org/IRegisterService/isRegisterdResponse")]
        bool isRegisterd(string token, string serial);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/isRegisterd", ReplyAction = "http://tempuri.org/IRegisterService/isRegisterdResponse")]
        Task<bool> isRegisterdAsync(string token, string serial);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/RegisterStudentComputer", ReplyAction = "http://tempuri.org/IRegisterService/RegisterStudentComputerResponse")]
        string[] RegisterStudentComputer(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/RegisterStudentComputer", ReplyAction = "http://tempuri.org/IRegisterService/RegisterStudentComputerResponse")]
        Task<string[]> RegisterStudentComputerAsync(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/getMetaData", ReplyAction = "http://tempuri.org/IRegisterService/getMetaDataResponse")]
        AppMetaData getMetaData(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegisterService/getMetaData", ReplyAction = "http://tempuri.org/IRegisterService/getMetaDataResponse")]
        Task<AppMetaData> getMetaDataAsync(string token);
    }
}
