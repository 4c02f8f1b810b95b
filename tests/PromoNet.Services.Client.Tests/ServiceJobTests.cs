using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Services.Protocols;
using Xunit;

namespace PromoNet.Services.Client.Tests
{
    /// <summary>
    /// The collection name ties this class to the StandInFixture that xUnit passes to the
    /// constructor; classes in the same collection are not run in parallel with each other.
    /// </summary>
    [Collection("stand-in")]
    public class ServiceJobTests
    {
        private readonly StandInFixture standIn;
        private readonly PromoService promo = PromoService.Instance;

        public ServiceJobTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Builds a valid entry for promo 1 with one extra field; each caller passes its own email,
        /// which keeps its entries apart from those of other tests.
        /// </summary>
        private EntryResponse Enter(string email)
        {
            var entry = new EntryDto { PromoId = 1, FirstName = "Sam", LastName = "Wong", Email = email, Age = 34 };
            entry.ExtraFields["Store"] = "Downtown";
            return promo.CreateEntryResponse(entry);
        }

        [Fact]
        public void EntersAContestFromAPostedForm()
        {
            // The form's Province=3 and its ExtraFields list (Store, Size) are expected to map
            // onto ProvinceId and onto extra fields in listed order, and ServerName is expected to
            // come from the request host.
            var request = new HttpRequest("enter.aspx", "http://contest.example/enter.aspx",
                "PromoId=1&FirstName=Ann&LastName=Lee&Email=form@example.com&Age=41&Province=3&ExtraFields=Store,Size&Store=Main&Size=M");

            EntryResponse entry = promo.CreateEntryResponse(request);

            Assert.Equal(200, entry.StatusCode);
            Assert.True(entry.EntryId > 0);
            Assert.Equal(new object[] { 1, "Ann", "Lee", "form@example.com", (byte)41, 3, "contest.example" },
                new object[] { entry.PromoId, entry.FirstName, entry.LastName, entry.Email, entry.Age, entry.ProvinceId, entry.ServerName });
            Assert.Equal(new[] { "Store", "Size" }, entry.ExtraFields.Keys.ToArray());
            Assert.Equal("M", entry.ExtraFields["Size"]);
            Assert.NotNull(entry.DateCreated);
            Assert.True(entry.IsUnique);
            // Posting the same form again, with the same promo and email, expects IsUnique to be
            // false: the first entry with this email is unique and a repeat is not.
            Assert.False(promo.CreateEntryResponse(request).IsUnique);
        }

        [Fact]
        public void AddsABonusEntryAndLooksEntriesUp()
        {
            EntryResponse entry = Enter("bonus@example.com");

            // The bonus entry is expected to copy the source's fields, such as Email, while
            // getting its own id and IsBonus; the original, looked up afterwards, stays non-bonus
            // and keeps its extra field.
            EntryResponse bonus = promo.CreateBonusEntryResponse(entry.EntryId);
            Assert.True(bonus.IsBonus);
            Assert.NotEqual(entry.EntryId, bonus.EntryId);
            Assert.Equal("bonus@example.com", bonus.Email);

            EntryResponse found = promo.LookupEntryResponse(entry.EntryId);
            Assert.Equal(entry.EntryId, found.EntryId);
            Assert.False(found.IsBonus);
            Assert.Equal("Downtown", found.ExtraFields["Store"]);
        }

        [Fact]
        public void RefusedEntriesCarryTheirStatus()
        {
            // Only LastName is empty, so exactly one validation key, "lastName", is expected with
            // status 400; 99999 is an id that no test creates, so lookup and bonus both expect
            // 404.
            var entry = new EntryDto { PromoId = 1, FirstName = "Sam", LastName = "", Email = "x@example.com" };
            EntryResponse invalid = promo.CreateEntryResponse(entry);
            Assert.Equal(400, invalid.StatusCode);
            Assert.Equal(new[] { "lastName" }, invalid.ValidationErrors.Keys.ToArray());

            Assert.Equal(404, promo.LookupEntryResponse(99999).StatusCode);
            Assert.Equal(404, promo.CreateBonusEntryResponse(99999).StatusCode);
        }

        [Fact]
        public void ListsProvincesLessTheFilter()
        {
            // The filter mixes a space and lower case ("QC, ns"); dropping QC and NS from the five
            // starting provinces is expected to leave AB, BC and ON in stored order, with
            // TotalRecords counting only those three.
            ProvinceListResponse provinces = promo.GetProvincesResponse("QC, ns");

            Assert.Equal(new[] { "AB", "BC", "ON" }, provinces.Items.Select(p => p.ProvinceAbbreviation).ToArray());
            Assert.Equal(3, provinces.TotalRecords);
        }

        [Fact]
        public void NamesAPromo()
        {
            Assert.Equal("Summer Getaway Sweepstakes", promo.GetPromoName(1));
            // An unknown promo id is expected to give an empty string, not null or a fault.
            Assert.Equal("", promo.GetPromoName(42));
        }

        [Fact]
        public void LogsAMetric()
        {
            PromoMetricResponse metric = promo.LogMetricResponse(2, "PageView", "home");

            Assert.Equal(200, metric.StatusCode);
            Assert.True(metric.MetricId > 0);
            Assert.Equal(new object[] { 2, "PageView", "home" }, new object[] { metric.PromoId, metric.Metric, metric.ReferenceValue });
        }

        [Fact]
        public void ListsWinners()
        {
            // Only promos that have at least one winner are named, so promo 2 is absent here and
            // its winners list below is empty.
            Assert.Equal(new[] { "Summer Getaway Sweepstakes" }, promo.GetPromoListForWinners());

            WinnersListResponse winners = promo.GetWinnersListResponse(1);
            Assert.Equal(new[] { "Ann Lee", "Raj Patel" }, winners.Items.Select(w => w.FirstName + " " + w.LastName).ToArray());
            Assert.Empty(promo.GetWinnersListResponse(2).Items);
        }

        [Fact]
        public void StoresAndDeletesAFileThroughTheOverride()
        {
            FileService files = FileService.Instance;
            string hello = Convert.ToBase64String(Encoding.UTF8.GetBytes("hello"));
            // The upload is expected under the fixture's OverrideFilesFolder, while FilesFolder
            // must stay empty, which shows that the client sends the override location.
            string path = Path.Combine(standIn.OverrideFilesFolder, "site.example", "app", "docs", "a.txt");

            FileServiceResponse stored = files.CreateResponse("site.example", "app", "docs", "a.txt", hello, false);
            Assert.Equal(200, stored.StatusCode);
            Assert.Equal("http://site.example/app/docs/a.txt", stored.Url);
            Assert.Equal("hello", File.ReadAllText(path));
            Assert.Empty(Directory.GetFileSystemEntries(standIn.FilesFolder));

            string other = Convert.ToBase64String(Encoding.UTF8.GetBytes("other"));
            // A second create without overwrite expects 409 and leaves the first content in place;
            // deleting twice then gives 200 and 404.
            Assert.Equal(409, files.CreateResponse("site.example", "app", "docs", "a.txt", other, false).StatusCode);
            Assert.Equal("hello", File.ReadAllText(path));

            Assert.Equal(200, files.DeleteResponse("site.example", "app", "docs", "a.txt").StatusCode);
            Assert.False(File.Exists(path));
            Assert.Equal(404, files.DeleteResponse("site.example", "app", "docs", "a.txt").StatusCode);
        }

        [Fact]
        public void QueuesAnEmail()
        {
            EmailResponse email = EmailService.Instance.QueueEmailResponse("summer", "sam@example.com", "contest@example.com", "Hi", "Thanks");

            Assert.Equal(200, email.StatusCode);
            Assert.NotEqual(Guid.Empty, email.EmailId);
            Assert.Equal(new object[] { "summer", "sam@example.com", "contest@example.com", "Hi", "Thanks", false },
                new object[] { email.Campaign, email.ToAddress, email.FromAddress, email.Subject, email.Body, email.IsCompleted });
            Assert.Single(email.Log);
            Assert.Equal(400, EmailService.Instance.QueueEmailResponse("summer", "", "contest@example.com", "Hi", "Thanks").StatusCode);
        }

        /// <summary>
        /// Builds the generated SOAP proxy directly instead of using EmailService.Instance, so a
        /// test can choose the token sent in the AuthenticationHeader.
        /// </summary>
        private EmailWebService.EmailService EmailProxy(string token)
        {
            return new EmailWebService.EmailService
            {
                Url = "http://" + standIn.Config.Domain + "/v1/EmailService.asmx",
                AuthenticationHeaderValue = new EmailWebService.AuthenticationHeader { AuthenticationToken = token }
            };
        }

        [Fact]
        public void TheEmailProxyQueuesAsynchronously()
        {
            using (var proxy = EmailProxy(standIn.Config.AuthToken))
            using (var done = new ManualResetEvent(false))
            {
                string result = null;
                // The handler stores the raw result string and signals the event; the 20-second
                // wait makes the test fail instead of hanging if no reply comes, and the result is
                // the serialized response XML, so a substring check on ToAddress is enough.
                proxy.QueueEmailCompleted += (sender, e) => { result = e.Result; done.Set(); };
                proxy.QueueEmailAsync("fall", "async@example.com", "contest@example.com", "Hi", "Body");

                Assert.True(done.WaitOne(TimeSpan.FromSeconds(20)));
                Assert.Contains("<ToAddress>async@example.com</ToAddress>", result);
            }
        }

        [Fact]
        public void AWrongTokenIsRefused()
        {
            using (var proxy = EmailProxy("not-the-token"))
            {
                // A wrong token is expected to come back as a SOAP fault, which the synchronous
                // proxy call raises as a SoapException.
                Assert.ThrowsAny<SoapException>(() => proxy.QueueEmail("fall", "a@example.com", "b@example.com", "Hi", "Body"));
            }
        }

        [Fact]
        public void ReadsAPollAndCastsAVote()
        {
            PollService polls = PollService.Instance;
            PollResponse poll = polls.GetPollResponse(1);
            Assert.Equal(new[] { "Spring", "Summer", "Winter" }, poll.Options.Select(o => o.OptionText).ToArray());

            int before = polls.GetPollReportResponse(1).Results.Single(r => r.OptionId == 12).Votes;
            PollReportResponse report = polls.CastVoteResponse(12, "voter@example.com");
            Assert.Equal(200, report.StatusCode);
            Assert.Equal("Which season suits a contest best?", report.Name);
            Assert.Equal(before + 1, report.Results.Single(r => r.OptionId == 12).Votes);

            // 99 is neither a poll id nor an option id, so both calls expect 404.
            Assert.Equal(404, polls.GetPollResponse(99).StatusCode);
            Assert.Equal(404, polls.CastVoteResponse(99, "voter@example.com").StatusCode);
        }

        [Fact]
        public void CopyConstructorsCloneReceivedResponses()
        {
            EntryResponse entry = Enter("clone@example.com");
            // Each copy constructor is expected to carry over both the data fields and the status
            // (200, "OK"); the empty filter below returns all five provinces.
            var entryCopy = new EntryResponse(entry);
            Assert.Equal(new object[] { entry.EntryId, entry.Email, 200, "OK" }, new object[] { entryCopy.EntryId, entryCopy.Email, entryCopy.StatusCode, entryCopy.StatusText });

            var provinces = new ProvinceListResponse(promo.GetProvincesResponse(""));
            Assert.Equal(5, provinces.Items.Count);
            Assert.Equal(200, provinces.StatusCode);

            var report = new PollReportResponse(PollService.Instance.GetPollReportResponse(1));
            Assert.Equal(3, report.Results.Count);
            Assert.Equal(1, report.PollId);

            var metric = new PromoMetricResponse(promo.LogMetricResponse(1, "Share", "fb"));
            Assert.Equal("Share", metric.Metric);
            Assert.Equal(200, metric.StatusCode);
        }
    }
}
