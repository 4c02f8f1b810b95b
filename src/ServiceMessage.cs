using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace PromoNet.Services.Client
{
    /// <summary>
    /// Base of every response from a service: the outcome of the call and what went wrong.
    /// ErrorMessage and ValidationErrors are plain strings and pairs, because XmlSerializer cannot
    /// build the ErrorMessage class, which has no parameterless constructor.
    /// </summary>
    public class ServiceMessage
    {
        ///<summary>Gets/Sets the status code: 200 OK, 400 validation failed, 404 not found, 409 conflict.</summary>
        public int StatusCode { get; set; }

        ///<summary>Gets/Sets the text that goes with the status code.</summary>
        public string StatusText { get; set; }

        ///<summary>Gets/Sets the message that describes a failed call.</summary>
        public string ErrorMessage { get; set; }

        ///<summary>Gets/Sets the validation errors, field name -> message.</summary>
        public SerializableNameValueCollection ValidationErrors { get; set; }

        ///<summary>Gets/Sets any other values the service returns with the message.</summary>
        public SerializableNameValueCollection Properties { get; set; }

        protected ServiceMessage()
        {
            ValidationErrors = new SerializableNameValueCollection();
            Properties = new SerializableNameValueCollection();
        }

        /// <summary>
        /// Copies the message state of another response. The collections are shared, not
        /// duplicated; a null source copies nothing.
        /// </summary>
        protected void CopyFrom(ServiceMessage source)
        {
            if (source == null) return;
            StatusCode = source.StatusCode;
            StatusText = source.StatusText;
            ErrorMessage = source.ErrorMessage;
            ValidationErrors = source.ValidationErrors;
            Properties = source.Properties;
        }
    }

    /// <summary>
    /// Reads the serialized messages the services return.
    /// </summary>
    internal class ServiceMessageSerializer
    {
        public static ServiceMessageSerializer Instance
        {
            get { return Singleton<ServiceMessageSerializer>.Instance; }
        }

        private ServiceMessageSerializer() { }

        /// <summary>
        /// Deserializes an XmlSerializer document whose root element is named after T.
        /// </summary>
        public T Deserialize<T>(string serializedMessage)
        {
            using (var reader = new StringReader(serializedMessage))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// A response that carries one page of a list.
    /// </summary>
    /// <typeparam name="T">The type of the list items.</typeparam>
    public class PagedServiceResponse<T> : PagedServiceMessage where T : class
    {
        ///<summary>Gets/Sets the items of the page.</summary>
        public List<T> Items { get; set; }

        ///<summary>Gets/Sets the number of items in the whole list.</summary>
        public int TotalRecords { get; set; }

        ///<summary>Gets/Sets the number of pages in the whole list.</summary>
        public int TotalPages { get; set; }

        protected PagedServiceResponse()
        {
            Items = new List<T>();
        }

        /// <summary>
        /// Keeps page pageIndex of pageSize items, or every item when pageSize is 0.
        /// </summary>
        protected PagedServiceResponse(IEnumerable<T> items, int pageIndex, int pageSize)
            : base(pageIndex, pageSize)
        {
            List<T> all = items.ToList();
            TotalRecords = all.Count;
            if (pageSize > 0)
            {
                TotalPages = (all.Count + pageSize - 1) / pageSize;
                Items = all.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
            else
            {
                TotalPages = all.Count > 0 ? 1 : 0;
                Items = all;
            }
        }
    }

    /// <summary>
    /// The winners of a promo.
    /// </summary>
    public class WinnersListResponse : PagedServiceResponse<EntryDto>
    {
        protected WinnersListResponse() { }

        internal static WinnersListResponse CreateFromMessage(string serializedMessage)
        {
            return ServiceMessageSerializer.Instance.Deserialize<WinnersListResponse>(serializedMessage);
        }
    }

    /// <summary>
    /// The outcome of storing or deleting a file.
    /// </summary>
    public class FileServiceResponse : ServiceMessage
    {
        ///<summary>Gets/Sets the address of the stored file.</summary>
        public string Url { get; set; }

        protected FileServiceResponse() { }

        internal static FileServiceResponse CreateFromMessage(string serializedMessage)
        {
            return ServiceMessageSerializer.Instance.Deserialize<FileServiceResponse>(serializedMessage);
        }
    }

    /// <summary>
    /// A poll option with the votes it has had.
    /// </summary>
    public class PollOptionData : PollOptionDTO
    {
        ///<summary>Gets/Sets the number of votes.</summary>
        public int Votes { get; set; }
    }

    /// <summary>
    /// One lazily made instance per type, made through the type's non-public parameterless constructor.
    /// </summary>
    internal static class Singleton<T> where T : class
    {
        private static readonly Lazy<T> instance =
            new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true));

        public static T Instance
        {
            get { return instance.Value; }
        }
    }
}
