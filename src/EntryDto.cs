/*
 * Holds one promotion entry for the IPromoEntry contract: entrant name, province id, postal code,
 * telephone, age, email, IP address, bonus and unique flags, extra name/value fields, an optional
 * creation date and a server name. Every property is a get/set over its own private field with no
 * validation, so any value, including null strings, passes through unchanged. The only logic is in
 * the constructor, which gives each new instance an empty extra-fields collection.
 */
using System;
using System.Xml.Serialization;
using PromoNet.Services;


namespace PromoNet.Services.Client
{
    public class EntryDto : IPromoEntry
    {
        private int entryIdField;
        private int promoIdField;
        private string firstNameField;
        private string lastNameField;
        private int provinceIdField;
        private string postalCodeField;
        private string telephoneField;
        /// <summary>
        /// A byte, so the age is limited to 0 through 255.
        /// </summary>
        private byte ageField;
        private string emailField;
        private string iPAddressField;
        /// <summary>
        /// A plain flag with no link to IsUnique; both are stored exactly as set.
        /// </summary>
        private bool isBonusField;
        private bool isUniqueField;
        private SerializableNameValueCollection extraFieldsField;
        /// <summary>
        /// Nullable, so null stands for an entry with no recorded creation date, unlike the
        /// non-nullable dates on the log and metric types.
        /// </summary>
        private global::System.Nullable<System.DateTime> dateCreatedField;
        private string serverNameField;

        public EntryDto()
        {
            // Starting with an empty collection lets callers add extra fields to a fresh entry
            // without creating one first; the ExtraFields setter can still replace it with null.
            this.ExtraFields = new SerializableNameValueCollection();
        }

        #region Implementation of IPromoEntry

        public int EntryId {
            get { return this.entryIdField; }
            set { this.entryIdField = value; }
        }

        public int PromoId {
            get { return this.promoIdField; }
            set { this.promoIdField = value; }
        }

        public string FirstName {
            get { return this.firstNameField; }
            set { this.firstNameField = value; }
        }

        public string LastName {
            get { return this.lastNameField; }
            set { this.lastNameField = value; }
        }

        public int ProvinceId {
            get { return this.provinceIdField; }
            set { this.provinceIdField = value; }
        }

        public string PostalCode {
            get { return this.postalCodeField; }
            set { this.postalCodeField = value; }
        }

        public string Telephone {
            get { return this.telephoneField; }
            set { this.telephoneField = value; }
        }

        public byte Age {
            get { return this.ageField; }
            set { this.ageField = value; }
        }

        public string Email {
            get { return this.emailField; }
            set { this.emailField = value; }
        }

        public string IPAddress {
            get { return this.iPAddressField; }
            set { this.iPAddressField = value; }
        }

        public bool IsBonus {
            get { return this.isBonusField; }
            set { this.isBonusField = value; }
        }

        public bool IsUnique {
            get { return this.isUniqueField; }
            set { this.isUniqueField = value; }
        }

        public SerializableNameValueCollection ExtraFields
        {
            get { return this.extraFieldsField; }
            set { this.extraFieldsField = value; }
        }

        public global::System.Nullable<System.DateTime> DateCreated {
            get { return this.dateCreatedField; }
            set { this.dateCreatedField = value; }
        }

        public string ServerName {
            get { return this.serverNameField; }
            set { this.serverNameField = value; }
        }

        #endregion
    }
}
