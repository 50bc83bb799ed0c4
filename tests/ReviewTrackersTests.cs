/*
 * Runs ReviewTrackersClient.SyncTormeLorXML on the example CreateReviewTrackerCampaign input,
 * aimed at the shared StandIn. Each failure case is reached by spoiling one piece of that input
 * with a plain text replacement. One StandIn serves every test of the class.
 */
using System.IO;
using SOLDANO.API.ReviewTrackers;
using Xunit;

namespace NorsaVex.Tests
{
    public class ReviewTrackersTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public ReviewTrackersTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        private string Input(string from = "APIUrl", string to = "APIUrl") =>
            File.ReadAllText(Path.Combine(StandIn.RepoRoot, "example", "inputs", "CreateReviewTrackerCampaign.xml"))
                .Replace("http://127.0.0.1:5080", standIn.Url).Replace(from, to);

        [Fact]
        public void CreatesAnEmailAndAnSmsCampaign()
        {
            var output = new ReviewTrackersClient().SyncTormeLorXML(Input());

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            Assert.Contains("<Value>Recipients:,:ann@example.com,bob@example.com</Value>", output);
            Assert.Contains("<Value>ReturnInd::E</Value>", output);
            Assert.Contains("<Value>Recipients:,:5550001111</Value>", output);
            Assert.Contains("<Value>ReturnInd::S</Value>", output);
            // The email campaign (ReturnInd E) and the SMS campaign (ReturnInd S) each answer with
            // their recipients, and at least one numeric id shows up in ReturnIds.
            Assert.Matches("ReturnIds::[0-9]+", output);
        }

        [Fact]
        public void RefusedLoginGivesF()
        {
            // Replacing rt-secret with "wrong" makes the login fail before any campaign is sent.
            var output = new ReviewTrackersClient().SyncTormeLorXML(Input("rt-secret", "wrong"));

            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
            Assert.Contains("Invalid email or password", output);
        }

        [Fact]
        public void CampaignAnswerWithoutIdGivesF()
        {
            // With LocationId emptied, no numeric ReturnIds appears and the result is F.
            var output = new ReviewTrackersClient().SyncTormeLorXML(Input("LocationId::loc-7", "LocationId::"));

            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
            Assert.DoesNotMatch("ReturnIds::[0-9]+", output);
        }

        [Fact]
        public void UnknownCallerMethodIsNotFound()
        {
            // The trailing '<' limits the replacement to text that ends right before a tag, such
            // as the CallerMethod value. Longer names that merely start with it are left alone.
            var output = new ReviewTrackersClient().SyncTormeLorXML(Input("CreateReviewTrackerCampaign<", "Nothing<"));

            Assert.Contains("Method Not Found: Nothing", output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }
    }
}
