/*
 * Declares a WCF contract for casting a poll vote and reading a poll or its report, each returning
 * a string.
 */
using System.ServiceModel;

namespace PromoNet.Services.Client
{
    [XmlSerializerFormat]
    [ServiceContract(Namespace = "http://services.contest.example/v1")]
    public interface IPublicPollService
    {
        [OperationContract]
        string CastVote(int optionId, string referenceValue);

        [OperationContract]
        string GetPoll(int pollId);

        [OperationContract]
        string GetPollReport(int pollId);
    }
}
