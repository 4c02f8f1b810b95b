/*
 * Holds one email log record as five plain properties for the IEmailLog contract, each a get/set
 * over its own private field with no checks; EmailResponse carries a list of these in its Log
 * property.
 */
using System;
using System.Xml.Serialization;
using PromoNet.Services;

namespace PromoNet.Services.Client
{
    public class EmailLogDto : IEmailLog
    {
        private int logIdField;
        private string actionNameField;
        private string messageField;
        private string statusField;
        /// <summary>
        /// A value type, so a record whose date is never set reports DateTime.MinValue rather than
        /// null.
        /// </summary>
        private System.DateTime dateCreatedField;

        #region Implementation of IEmailLog

        public int LogId {
            get { return this.logIdField; }
            set { this.logIdField = value; }
        }

        public string ActionName {
            get { return this.actionNameField; }
            set { this.actionNameField = value; }
        }

        public string Message {
            get { return this.messageField; }
            set { this.messageField = value; }
        }

        public string Status {
            get { return this.statusField; }
            set { this.statusField = value; }
        }

        public System.DateTime DateCreated {
            get { return this.dateCreatedField; }
            set { this.dateCreatedField = value; }
        }

        #endregion
    }
}
