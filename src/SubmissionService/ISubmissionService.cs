/*
 * Declares the submission service's two request-reply operations, neither of which returns a
 * value: updateTime sends progress with the time left, and SubmitResult sends the final attempts.
 * The Action names must match those the service expects.
 */
using System.ServiceModel;

namespace StudentAppFinal.SubmissionService {
    [ServiceContractAttribute(ConfigurationName = "SubmissionService.ISubmissionService")]
    public interface ISubmissionService {
        
        [OperationContractAttribute(Action = "http://tempuri.org/ISubmissionService/updateTime", ReplyAction = "http://tempuri.org/ISubmissionService/updateTimeResponse")]
        void updateTime(string token, string rollnumber, string attempts, int timeLeft);
        
        [OperationContractAttribute(Action = "http://tempuri.org/ISubmissionService/SubmitResult", ReplyAction = "http://tempuri.org/ISubmissionService/SubmitResultResponse")]
        void SubmitResult(string token, string rollnumber, string attempts);
    }
}
