/*
 * A WCF client for the submission contract. Each method forwards to the channel, so a failed call,
 * such as one to an unreachable endpoint, reaches the caller as an exception.
 */
using System.ServiceModel;

namespace StudentAppFinal.SubmissionService {
    public class SubmissionServiceClient : ClientBase<ISubmissionService>, ISubmissionService {
        
        public SubmissionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void updateTime(string token, string rollnumber, string attempts, int timeLeft) {
            base.Channel.updateTime(token, rollnumber, attempts, timeLeft);
        }
        
        public void SubmitResult(string token, string rollnumber, string attempts) {
            base.Channel.SubmitResult(token, rollnumber, attempts);
        }
    }
}
