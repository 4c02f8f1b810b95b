/*
 * Carries a promotion entry as a ServiceMessage that also implements IPromoEntry, with the same
 * fifteen properties as EntryDto. CreateFromMessage hands a serialized reply string to the shared
 * ServiceMessageSerializer and returns the deserialized object as is. The protected constructor
 * copies any IPromoEntry property by property. The public constructor clones another
 * EntryResponse, passing it first to CopyFrom and then copying the same properties. No property
 * checks or changes its value.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using PromoNet.Services;

namespace PromoNet.Services.Client
{
    public class EntryResponse : ServiceMessage, IPromoEntry
    {
        private int entryIdField;
        private int promoIdField;
        private string firstNameField;
        private string lastNameField;
        private int provinceIdField;
        private string postalCodeField;
        private string telephoneField;
        private byte ageField;
        private string emailField;
        private string iPAddressField;
        private bool isBonusField;
        private bool isUniqueField;
        private SerializableNameValueCollection extraFieldsField;
        private global::System.Nullable<System.DateTime> dateCreatedField;
        private string serverNameField;

        #region Constructors

        /// <summary>
        /// Leaves ExtraFields null, unlike the EntryDto constructor, which starts it as an empty
        /// collection.
        /// </summary>
        protected EntryResponse() : base() { }

        protected EntryResponse(IPromoEntry item) : base()
        {
            // A null item leaves every property at its default: zeros, null strings, false and a
            // null DateCreated.
            if (item != null)
            {
                EntryId = item.EntryId;
                PromoId = item.PromoId;
                FirstName = item.FirstName;
                LastName = item.LastName;
                ProvinceId = item.ProvinceId;
                PostalCode = item.PostalCode;
                Telephone = item.Telephone;
                Age = item.Age;
                Email = item.Email;
                IPAddress = item.IPAddress;
                IsBonus = item.IsBonus;
                IsUnique = item.IsUnique;
                // ExtraFields is assigned rather than rebuilt, so this object holds whatever the
                // source's property returns instead of a collection built for it.
                ExtraFields = item.ExtraFields;
                DateCreated = item.DateCreated;
                ServerName = item.ServerName;
            }   
        }

        /// <summary>
        /// Clone from request - eg. for 'not-allowed' responses
        /// </summary>
        /// <param name="source"></param>
        public EntryResponse(EntryResponse source) : base()
        {
            // This constructor has no null guard, so source must not be null: even if CopyFrom
            // accepts null, the property reads that follow dereference it.
            this.CopyFrom(source);

            EntryId = source.EntryId;
            PromoId = source.PromoId;
            FirstName = source.FirstName;
            LastName = source.LastName;
            ProvinceId = source.ProvinceId;
            PostalCode = source.PostalCode;
            Telephone = source.Telephone;
            Age = source.Age;
            Email = source.Email;
            IPAddress = source.IPAddress;
            IsBonus = source.IsBonus;
            IsUnique = source.IsUnique;
            ExtraFields = source.ExtraFields;
            DateCreated = source.DateCreated;
            ServerName = source.ServerName;
        }

        

        #endregion

        internal static EntryResponse CreateFromMessage(string serializedMessage)
        {
            
            // Unlike the email and metric responses, the deserialized object is returned directly
            // instead of being copied through a constructor, so everything the serializer filled
            // in is kept.
            return ServiceMessageSerializer.Instance.Deserialize<EntryResponse>(serializedMessage);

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

        /// <summary>
        /// Byte-typed, so any value copied in is already within 0 through 255.
        /// </summary>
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

        /// <summary>
        /// Nullable; both the IPromoEntry constructor and the clone copy a null date through
        /// unchanged.
        /// </summary>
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
