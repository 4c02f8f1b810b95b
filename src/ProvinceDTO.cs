/*
 * Holds one province as an id, a name and an abbreviation for the IProvince contract; each
 * property reads and writes its own private field with no checks, so unset strings stay null and
 * the id stays zero.
 */
using System.Xml.Serialization;
using PromoNet.Services;

namespace PromoNet.Services.Client
{
    public class ProvinceDTO : IProvince
    {
        private int provinceIdField;
        private string provinceNameField;
        private string provinceAbbreviationField;

        #region Implementation of IProvince

        public int ProvinceId {
            get { return this.provinceIdField; }
            set { this.provinceIdField = value; }
        }

        public string ProvinceName {
            get { return this.provinceNameField; }
            set { this.provinceNameField = value; }
        }

        public string ProvinceAbbreviation {
            get { return this.provinceAbbreviationField; }
            set { this.provinceAbbreviationField = value; }
        }
        #endregion
    }
}
