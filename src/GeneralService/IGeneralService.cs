using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using MyLibrary.Models;

namespace StudentAppFinal.GeneralService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "GeneralService.IGeneralService")]
    public interface IGeneralService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/getTime", ReplyAction = "http://tempuri.org/IGeneralService/getTimeResponse")]
        string getTime(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/getTime", ReplyAction = "http://tempuri.org/IGeneralService/getTimeResponse")]
        Task<string> getTimeAsync(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/GetLiveStatus", ReplyAction = "http://tempuri.org/IGeneralService/GetLiveStatusResponse")]
        void GetLiveStatus(string token, string ip, string hddSerial, string mac);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/GetLiveStatus", ReplyAction = "http://tempuri.org/IGeneralService/GetLiveStatusResponse")]
        Task GetLiveStatusAsync(string token, string ip, string hddSerial, string mac);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/GetAppMetaData", ReplyAction = "http://tempuri.org/IGeneralService/GetAppMetaDataResponse")]
        AppMetaData GetAppMetaData(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IGeneralService/GetAppMetaData", ReplyAction = "http://tempuri.org/IGeneralService/GetAppMetaDataResponse")]
        Task<AppMetaData> GetAppMetaDataAsync(string token);
    }
}
