using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace StudentAppFinal.PaperService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "PaperService.IPaperService")]
    public interface IPaperService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/IPaperService/GetPaperBytes", ReplyAction = "http://tempuri.org/IPaperService/GetPaperBytesResponse")]
        byte[] GetPaperBytes(string token, string ip, string combination_id, string day, string session);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IPaperService/GetPaperBytes", ReplyAction = "http://tempuri.org/IPaperService/GetPaperBytesResponse")]
        Task<byte[]> GetPaperBytesAsync(string token, string ip, string combination_id, string day, string session);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IPaperService/GetServerIP", ReplyAction = "http://tempuri.org/IPaperService/GetServerIPResponse")]
        string GetServerIP(string token);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IPaperService/GetServerIP", ReplyAction = "http://tempuri.org/IPaperService/GetServerIPResponse")]
        Task<string> GetServerIPAsync(string token);
    }
}
