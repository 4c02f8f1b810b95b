namespace PromoNet.Services.Client
{
    /// <summary>
    /// Wrapper for calls to the Poll Web Service. Each call opens and disposes its own proxy.
    /// </summary>
    public class PollService : BaseService<PollWebService.PollService>, IPublicPollService
    {
        public static PollService Instance { get; private set; }

        private PollService() { }

        static PollService()
        {
            Instance = new PollService();
        }

        /// <summary>
        /// Gets the poll with its options.
        /// </summary>
        public PollResponse GetPollResponse(int pollId)
        {
            return PollResponse.CreateFromMessage(GetPoll(pollId));
        }

        /// <summary>
        /// Gets the poll with the votes of each option.
        /// </summary>
        public PollReportResponse GetPollReportResponse(int pollId)
        {
            return PollReportResponse.CreateFromMessage(GetPollReport(pollId));
        }

        /// <summary>
        /// Casts a vote for an option and returns the poll's results after the vote.
        /// </summary>
        public PollReportResponse CastVoteResponse(int optionId, string referenceValue)
        {
            return PollReportResponse.CreateFromMessage(CastVote(optionId, referenceValue));
        }

        public string CastVote(int optionId, string referenceValue)
        {
            using (PollWebService.PollService service = CreateService())
            {
                return service.CastVote(optionId, referenceValue);
            }
        }

        public string GetPoll(int pollId)
        {
            using (PollWebService.PollService service = CreateService())
            {
                return service.GetPoll(pollId);
            }
        }

        public string GetPollReport(int pollId)
        {
            using (PollWebService.PollService service = CreateService())
            {
                return service.GetPollReport(pollId);
            }
        }

        /// <summary>
        /// Sets the authentication header on every proxy before a web method is called.
        /// </summary>
        protected override void DecorateService(PollWebService.PollService instance)
        {
            instance.AuthenticationHeaderValue = new PollWebService.AuthenticationHeader
            {
                AuthenticationToken = PromoNetClientSection.LoadFromConfig().AuthToken
            };
        }
    }
}
