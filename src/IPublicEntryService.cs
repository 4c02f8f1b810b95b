/*
 * Declares a WCF contract for contest entries, bonus entries, province and promotion lookups,
 * metric logging and winner lists; every operation returns a single string except the promotion
 * list for winners, which returns a string array.
 */
using System.ServiceModel;

namespace PromoNet.Services.Client
{
    /// <summary>
    /// Messages use XmlSerializer rather than DataContractSerializer, and the namespace matches the
    /// poll contract's.
    /// </summary>
    [XmlSerializerFormat]
    [ServiceContract(Namespace = "http://services.contest.example/v1")]
    public interface IPublicEntryService
    {
        /// <summary>
        /// Extra fields come as parallel name and value arrays, since XmlSerializer cannot
        /// serialize dictionaries.
        /// </summary>
        [OperationContract]
        string CreateEntry(int promoId,
            string firstName,
            string lastName,
            int provinceId,
            string postalCode,
            string telephone,
            int age,
            string email,
            string ipAddress,
            string serverName,
            string[] extraFieldNames,
            string[] extraFieldValues);

        [OperationContract]
        string CreateBonusEntry(int entryId);

        [OperationContract]
        string GetProvinces(string excludeFilter);

        [OperationContract]
        string GetPromoName(int promoId);

        [OperationContract]
        string LookupEntry(int entryId);

        [OperationContract]
        string LogMetric(int promoId, string metricName, string referenceValue);

        [OperationContract]
        string GetWinnersList(int promoId);
        
        [OperationContract]
        string[] GetPromoListForWinners();
    }
}
