// Example: the calls a contest site makes through the library, run against the services stand-in.
using System;
using System.Linq;
using System.Text;
using PromoNet.Services.Client;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            PromoService promo = PromoService.Instance;
            // The argument is one comma-separated string of province codes, passed as is; the
            // label printed next reads it as the provinces to leave out.
            ProvinceListResponse provinces = promo.GetProvincesResponse("QC,NS");
            Console.WriteLine("Provinces less QC and NS: {0}", string.Join(", ", provinces.Items.Select(p => p.ProvinceName)));

            var form = new EntryDto { PromoId = 1, FirstName = "Sam", LastName = "Wong", Email = "sam.wong@example.com", ProvinceId = 3, Age = 34, ServerName = "contest.example.com" };
            // Extra fields are set by name before the entry is created, and the printout below
            // reads the same key back from the returned entry's ExtraFields.
            form.ExtraFields["FavouriteStore"] = "Downtown";
            EntryResponse entry = promo.CreateEntryResponse(form);
            Console.WriteLine("Entered '{0}': entry {1}, status {2}, store {3}", promo.GetPromoName(entry.PromoId), entry.EntryId, entry.StatusCode, entry.ExtraFields["FavouriteStore"]);
            // The bonus entry and the lookup both take the EntryId the service just returned, so
            // they must come after CreateEntryResponse.
            EntryResponse bonus = promo.CreateBonusEntryResponse(entry.EntryId);
            Console.WriteLine("Bonus entry {0} (bonus: {1})", bonus.EntryId, bonus.IsBonus);
            EntryResponse found = promo.LookupEntryResponse(entry.EntryId);
            Console.WriteLine("Looked up entry {0}: {1} {2}, {3}", found.EntryId, found.FirstName, found.LastName, found.Email);

            PromoMetricResponse metric = promo.LogMetricResponse(1, "PageView", "home");
            Console.WriteLine("Metric {0} '{1}' logged at {2}", metric.MetricId, metric.Metric, metric.DateCreated);
            foreach (string name in promo.GetPromoListForWinners())
                Console.WriteLine("Promo with winners: {0}", name);
            // Promo 1 is the same promo the entry and the metric were made for.
            WinnersListResponse winners = promo.GetWinnersListResponse(1);
            Console.WriteLine("Winners of promo 1: {0}", string.Join(", ", winners.Items.Select(w => w.FirstName + " " + w.LastName)));

            // The file service takes its content as Base64 text, so the UTF-8 bytes of the message
            // are encoded first.
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes("Thanks for entering!"));
            // The four leading strings are site, application, subdir and filename; the final true
            // is the overwrite flag.
            FileServiceResponse stored = FileService.Instance.CreateResponse("contest.example.com", "summer", "notes", "thanks.txt", content, true);
            Console.WriteLine("Stored {0} ({1}): status {2}", stored.Url, MimeMap.Instance.GetContentType("thanks.txt"), stored.StatusCode);
            // Delete names the file by the same site, application, subdir and filename that Create
            // was given.
            FileServiceResponse deleted = FileService.Instance.DeleteResponse("contest.example.com", "summer", "notes", "thanks.txt");
            Console.WriteLine("Deleted it: status {0}", deleted.StatusCode);

            EmailResponse email = EmailService.Instance.QueueEmailResponse("summer", "sam.wong@example.com", "contest@example.com", "You're in!", "Thanks for entering.");
            // Log[0] expects the queued email to come back with at least one log line; an empty
            // Log list would throw ArgumentOutOfRangeException.
            Console.WriteLine("Email {0} to {1}: {2}", email.EmailId, email.ToAddress, email.Log[0].Message);

            // Option 11 gets the vote, the email address is sent as the reference value, and the
            // report returned holds each option's count after this vote.
            PollReportResponse report = PollService.Instance.CastVoteResponse(11, "sam.wong@example.com");
            Console.WriteLine("Voted in poll '{0}':", report.Name);
            foreach (PollOptionData option in report.Results)
                Console.WriteLine("  {0}: {1} vote(s)", option.OptionText, option.Votes);
        }
    }
}
