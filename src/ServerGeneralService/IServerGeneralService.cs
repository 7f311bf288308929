using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using MyLibrary.Models;

namespace StudentAppFinal.ServerGeneralService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "ServerGeneralService.IServerGeneralService")]
    public interface IServerGeneralService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/getTime", ReplyAction = "http://tempuri.org/IServerGeneralService/getTimeResponse")]
        string getTime(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/getTime", ReplyAction = "http://tempuri.org/IServerGeneralService/getTimeResponse")]
        Task<string> getTimeAsync(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/GetLiveStatus", ReplyAction = "http://tempuri.org/IServerGeneralService/GetLiveStatusResponse")]
        void GetLiveStatus(string token, string ip, string hddSerial, string mac);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/GetLiveStatus", ReplyAction = "http://tempuri.org/IServerGeneralService/GetLiveStatusResponse")]
        Task GetLiveStatusAsync(string token, string ip, string hddSerial, string mac);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/GetAppMetaData", ReplyAction = "http://tempuri.org/IServerGeneralService/GetAppMetaDataResponse")]
        AppMetaData GetAppMetaData(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IServerGeneralService/GetAppMetaData", ReplyAction = "http://tempuri.org/IServerGeneralService/GetAppMetaDataResponse")]
        Task<AppMetaData> GetAppMetaDataAsync(string token);
    }
}
