/*
 * Drives NorsaVexLocal.SyncNorsaVex with hand-built WebServicesInput XML and checks the returned
 * text. The static helpers Input, CriteriaInput and Value are also used by the other test classes:
 * they build requests and read single properties out of an answer. The cases cover the mock jobs,
 * an unknown caller method, XML that does not parse and the rules for Key:Delimiter:Value
 * properties. Value returns an empty string when the key is absent. Its pattern accepts both
 * "Key::V" and "Key:,:V", so "PositionsList:,:11,12" gives "11,12".
 */
using System.Linq;
using NorsaVex.ClassLibrary;
using Xunit;

namespace NorsaVex.Tests
{
    public class NorsaVexLocalTests
    {
        /// <summary>
        /// A WebServicesInput whose request properties are given as Key:Delimiter:Value texts.
        /// </summary>
        public static string Input(string callerMethod, string requestType, params string[] properties) =>
            CriteriaInput("", callerMethod, requestType, properties);

        /// <summary>
        /// The same, with more WebServicesCriteria elements (endpoint, credentials) given as XML.
        /// </summary>
        public static string CriteriaInput(string criteria, string callerMethod, string requestType, params string[] properties) =>
            "<WebServicesInput><LoginCredentials><LoginCorpCode>CORP1</LoginCorpCode><LoginLocCode>LOC1</LoginLocCode></LoginCredentials>" +
            $"<WebServicesCriteria><CallerMethod>{callerMethod}</CallerMethod>{criteria}<PropertyList><Property><Value>{requestType}</Value><PropertyList>" +
            string.Concat(properties.Select(x => $"<Property><Value>{x}</Value></Property>")) +
            "</PropertyList></Property></PropertyList></WebServicesCriteria></WebServicesInput>";

        /// <summary>
        /// The value of a Key::Value or Key:,:List output property.
        /// </summary>
        public static string Value(string output, string key) =>
            System.Text.RegularExpressions.Regex.Match(output, $"<Value>{key}::?,?:([^<]*)</Value>").Groups[1].Value;

        /// <summary>
        /// Creates a new NorsaVexLocal for each call, so no state carries over between cases.
        /// </summary>
        private static string Sync(string xml) => new NorsaVexLocal().SyncNorsaVex(xml);

        [Fact]
        public void HelloWorldGreets()
        {
            Assert.Equal("Hello World.", new NorsaVexLocal().HelloWorld("World"));
        }

        [Theory]
        [InlineData("MockSyncEmployee", "SyncEmployeeRequest", "VendorEmployeeID::2042#3084")]
        [InlineData("MockSyncCustomer", "SyncCustomerRequest", "VendorCustomerNo::2303")]
        [InlineData("MockSyncContact", "SyncCustomerContactRequest", "VendorAdminUserID::2014")]
        public void MockJobsAnswerTheirFixedReply(string callerMethod, string requestType, string expected)
        {
            // The expected reply does not depend on the FirstName property sent with it.
            var output = Sync(Input(callerMethod, requestType, "FirstName::Ann"));

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            Assert.Contains($"<Value>{expected}</Value>", output);
        }

        [Fact]
        public void AnEmptyPropertyListStillReachesTheJobAndSettingsAreReportedOncePerCall()
        {
            // One instance serves both calls, so the second output shows whether anything piles up
            // on a reused instance.
            var local = new NorsaVexLocal();
            local.SyncNorsaVex(Input("MockSyncEmployee", "SyncEmployeeRequest"));

            // This input has no LoginCredentials and an empty PropertyList, yet the mock job still
            // answers its fixed value.
            var output = local.SyncNorsaVex("<WebServicesInput><WebServicesCriteria><CallerMethod>MockSyncEmployee</CallerMethod><PropertyList/></WebServicesCriteria></WebServicesInput>");

            Assert.Contains("<Value>VendorEmployeeID::2042#3084</Value>", output);
            // responseDelimiter appears exactly once in the second output, even after an earlier
            // call on the same instance.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "responseDelimiter"));
        }

        [Fact]
        public void UnknownCallerMethodIsNotFound()
        {
            var output = Sync(Input("NoSuchJob", "SyncEmployeeRequest"));

            Assert.Contains("{NorsaVex Error} Method Not Found: NoSuchJob", output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }

        [Fact]
        public void XmlThatDoesNotParseIsReported()
        {
            // The input is cut off inside a tag, so the failure is reported in the output text
            // rather than thrown.
            var output = Sync("<WebServicesInput><broken");

            Assert.Contains("Error deserializing input from ZalreRo", output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }

        [Theory]
        [InlineData("ShiftStartDate::", "ShiftStartDate cannot be empty or whitespace")]
        [InlineData("ShiftStartDate:01/02/2026", "Incorrect format {NodeKey}:{Delimiter}:{NodeValue}")]
        [InlineData("VendorEmployeeId::1#2", "Missing Delimiter for property of type List&lt;string&gt;")]
        [InlineData("ShiftStartDate:,:01/02/2026", "Delimiter ',' not expected for property of type string")]
        public void PropertyListRulesRefuseTheRequest(string property, string expected)
        {
            // Each row breaks one rule. "ShiftStartDate::" has an empty value. A single colon is
            // the wrong format. A '#' list for a List<string> property has no delimiter. A ','
            // delimiter is put on a string property. The expected texts are XML-escaped because
            // they are read from XML output.
            var output = Sync(Input("EmployeeHoursVerifiedbyStaff", "EmployeeHoursVerifiedbyStaffRequest", property));

            Assert.Contains(expected, output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }
    }
}
