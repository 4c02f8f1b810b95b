using System;
using System.Collections.Generic;
using PromoNet.Services.Client;

namespace PromoNet.Services
{
    /// <summary>
    /// An entry into a promo, as sent to and returned by the entry service.
    /// </summary>
    public interface IPromoEntry
    {
        int EntryId { get; set; }
        int PromoId { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        int ProvinceId { get; set; }
        string PostalCode { get; set; }
        string Telephone { get; set; }
        byte Age { get; set; }
        string Email { get; set; }
        string IPAddress { get; set; }
        bool IsBonus { get; set; }
        bool IsUnique { get; set; }
        SerializableNameValueCollection ExtraFields { get; set; }
        DateTime? DateCreated { get; set; }
        string ServerName { get; set; }
    }

    /// <summary>
    /// An email queued through the email service.
    /// </summary>
    public interface IEmail
    {
        Guid EmailId { get; set; }
        string Campaign { get; set; }
        string ToAddress { get; set; }
        string FromAddress { get; set; }
        string Subject { get; set; }
        string Body { get; set; }
        DateTime DateCreated { get; set; }
        bool IsCompleted { get; set; }
        List<EmailLogDto> Log { get; set; }
    }

    /// <summary>
    /// One log line of an email.
    /// </summary>
    public interface IEmailLog
    {
        int LogId { get; set; }
        string ActionName { get; set; }
        string Message { get; set; }
        string Status { get; set; }
        DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// A metric logged against a promo.
    /// </summary>
    public interface IPromoMetric
    {
        int MetricId { get; set; }
        int PromoId { get; set; }
        string Metric { get; set; }
        string ReferenceValue { get; set; }
        DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// A province lookup record.
    /// </summary>
    public interface IProvince
    {
        int ProvinceId { get; set; }
        string ProvinceName { get; set; }
        string ProvinceAbbreviation { get; set; }
    }

    /// <summary>
    /// A poll with its options.
    /// </summary>
    public interface IPoll
    {
        int PollId { get; set; }
        string Name { get; set; }
        DateTime DateLive { get; set; }
        DateTime DateExpired { get; set; }
        DateTime DateCreated { get; set; }
        List<PollOptionDTO> Options { get; set; }
    }

    /// <summary>
    /// One option of a poll.
    /// </summary>
    public interface IPollOption
    {
        int OptionId { get; set; }
        int PollId { get; set; }
        string OptionText { get; set; }
        int DisplayOrder { get; set; }
    }
}
