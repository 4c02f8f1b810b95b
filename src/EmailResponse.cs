/*
 * Carries an email record (addresses, subject, body, completion flag and log entries) as a
 * ServiceMessage that also implements IEmail. A serialized reply string enters through
 * CreateFromMessage, is deserialized by the shared ServiceMessageSerializer, and is then copied
 * field by field into a new instance through the IEmail constructor. The public constructor clones
 * another EmailResponse, first through CopyFrom and then through the same property copy. No
 * property validates or transforms its value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PromoNet.Services.Client
{
    public class EmailResponse : ServiceMessage, IEmail
    {
        private Guid emailIdField;
        private string campaignField;
        private string toAddressField;
        private string fromAddressField;
        private string subjectField;
        private string bodyField;
        private System.DateTime dateCreatedField;
        private bool isCompletedField;
        private List<EmailLogDto> logField;

        #region Constructors

        protected internal EmailResponse() : base() { }

        protected internal EmailResponse(IEmail item) : base()
        {
            // A null item is accepted and leaves every property at its default: an empty Guid,
            // null strings, DateTime.MinValue, false and a null Log.
            if (item != null)
            {
                EmailId = item.EmailId;
                Campaign = item.Campaign;
                ToAddress = item.ToAddress;
                FromAddress = item.FromAddress;
                Subject = item.Subject;
                Body = item.Body;
                DateCreated = item.DateCreated;
                IsCompleted = item.IsCompleted;
                // The list is assigned by reference, so this object and the source share one List,
                // and entries added or removed through either are seen by both.
                Log = item.Log;
            }
        }

        /// <summary>
        /// Clone from request - eg. for 'not-allowed' responses
        /// </summary>
        /// <param name="response"></param>
        public EmailResponse(EmailResponse response)
            : base()
        {
            // CopyFrom runs before the null check, so it is handed the argument even when that
            // argument is null; only the property copy below is guarded.
            this.CopyFrom(response);
            if (response != null)
            {
                EmailId = response.EmailId;
                Campaign = response.Campaign;
                ToAddress = response.ToAddress;
                FromAddress = response.FromAddress;
                Subject = response.Subject;
                Body = response.Body;
                DateCreated = response.DateCreated;
                IsCompleted = response.IsCompleted;
                Log = response.Log;
            }
        }

        #endregion

        internal static EmailResponse CreateFromMessage(string serializedResponse)
        {
            // The result is a second object built from the deserialized one, and only the IEmail
            // properties carry over; that constructor copies nothing else of the deserialized
            // message.
            return new EmailResponse(ServiceMessageSerializer.Instance.Deserialize<EmailResponse>(serializedResponse));
        }

        #region Implementation of IEmail

        public Guid EmailId {
            get { return this.emailIdField; }
            set { this.emailIdField = value; }
        }

        public string Campaign {
            get { return this.campaignField; }
            set { this.campaignField = value; }
        }

        public string ToAddress {
            get { return this.toAddressField; }
            set { this.toAddressField = value; }
        }

        public string FromAddress {
            get { return this.fromAddressField; }
            set { this.fromAddressField = value; }
        }

        public string Subject {
            get { return this.subjectField; }
            set { this.subjectField = value; }
        }

        public string Body {
            get { return this.bodyField; }
            set { this.bodyField = value; }
        }

        public System.DateTime DateCreated {
            get { return this.dateCreatedField; }
            set { this.dateCreatedField = value; }
        }

        public bool IsCompleted {
            get { return this.isCompletedField; }
            set { this.isCompletedField = value; }
        }

        public List<EmailLogDto> Log {
            get { return this.logField; }
            set { this.logField = value; }
        }

        #endregion

    }
}
