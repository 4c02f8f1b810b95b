namespace PromoNet.Services.Client
{
    /// <summary>
    /// Wrapper for calls to the Email Web Service: sends the configured address and token, as the
    /// other services do. Each call opens and disposes its own proxy.
    /// </summary>
    public class EmailService : BaseService<EmailWebService.EmailService>
    {
        public static EmailService Instance { get; private set; }

        private EmailService()
        {
        }

        static EmailService()
        {
            Instance = new EmailService();
        }

        public EmailResponse QueueEmailResponse(string campaign, string to, string from, string subject, string body)
        {
            return EmailResponse.CreateFromMessage(QueueEmail(campaign, to, from, subject, body));
        }

        public string QueueEmail(string campaign, string to, string from, string subject, string body)
        {
            using (var webService = CreateService())
            {
                return webService.QueueEmail(campaign, to, from, subject, body);
            }
        }

        protected override void DecorateService(EmailWebService.EmailService instance)
        {
            instance.AuthenticationHeaderValue = new EmailWebService.AuthenticationHeader
            {
                AuthenticationToken = PromoNetClientSection.LoadFromConfig().AuthToken
            };
        }
    }
}
