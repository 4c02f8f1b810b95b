/*
 * Carries a promotion metric (ids, metric name, reference value and creation date) as a
 * ServiceMessage that also implements IPromoMetric. CreateFromMessage deserializes a reply string
 * with the shared ServiceMessageSerializer and copies its IPromoMetric properties into a new
 * instance through the protected constructor. The public constructor clones another response
 * through CopyFrom, followed by the same property copy.
 */
using System;
using System.Linq;

namespace PromoNet.Services.Client
{
    public class PromoMetricResponse : ServiceMessage, IPromoMetric
    {
        private int metricIdField;
        private int promoIdField;
        private string metricField;
        private string referenceValueField;
        private DateTime dateCreatedField;

        #region Constructors

        protected PromoMetricResponse()
            : base()
        {
        }

        protected PromoMetricResponse(IPromoMetric metric)
            : base()
        {
            // A null metric leaves the ids at zero, the strings null and DateCreated at
            // DateTime.MinValue, since the date is not nullable.
            if (metric != null)
            {
                this.MetricId = metric.MetricId;
                this.PromoId = metric.PromoId;
                this.Metric = metric.Metric;
                this.ReferenceValue = metric.ReferenceValue;
                this.DateCreated = metric.DateCreated;
            }
            
        }

        /// <summary>
        /// Clone from request - eg. for 'not-allowed' responses
        /// </summary>
        /// <param name="response"></param>
        public PromoMetricResponse(PromoMetricResponse response)
            : base()
        {
            // Called before the null check, so it receives the argument even when it is null; only
            // the property copy below is guarded.
            this.CopyFrom(response);
            if (response != null)
            {
                this.MetricId = response.MetricId;
                this.PromoId = response.PromoId;
                this.Metric = response.Metric;
                this.ReferenceValue = response.ReferenceValue;
                this.DateCreated = response.DateCreated;
            }            
        }

        #endregion
        
        #region Statics

        internal static PromoMetricResponse CreateFromMessage(string serializedResponse)
        {
            // Only the five IPromoMetric properties reach the returned object; nothing else of the
            // deserialized message passes through that constructor.
            return new PromoMetricResponse(ServiceMessageSerializer.Instance.Deserialize<PromoMetricResponse>(serializedResponse));
        }
        #endregion

        #region Implementation of IPromoMetric

        public int MetricId {
            get { return this.metricIdField; }
            set { this.metricIdField = value; }
        }

        public int PromoId {
            get { return this.promoIdField; }
            set { this.promoIdField = value; }
        }

        public string Metric {
            get { return this.metricField; }
            set { this.metricField = value; }
        }

        public string ReferenceValue {
            get { return this.referenceValueField; }
            set { this.referenceValueField = value; }
        }

        public DateTime DateCreated {
            get { return this.dateCreatedField; }
            set { this.dateCreatedField = value; }
        }

        #endregion
    }
}
