using System.IO;
using System.Text.RegularExpressions;
using NorsaVex.ClassLibrary;
using Xunit;

namespace NorsaVex.Tests
{
    /// <summary>
    /// Worker, customer, contact, login and dump jobs through NorsaVexLocal against the PelleRa stand-in.
    /// </summary>
    public class PelleRaAccountTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public PelleRaAccountTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Each run uses a new NorsaVexLocal. standIn.PelleRa() supplies the extra criteria XML,
        /// which is placed before the PropertyList.
        /// </summary>
        private string Run(string callerMethod, string requestType, params string[] properties) =>
            new NorsaVexLocal().SyncNorsaVex(NorsaVexLocalTests.CriteriaInput(standIn.PelleRa(), callerMethod, requestType, properties));

        /// <summary>
        /// An empty vendorEmployeeId adds a worker, and a returned UserId#ProviderId id updates
        /// that worker. PositionsList carries the ',' delimiter because it is a list property.
        /// </summary>
        private string AddEmployee(string employeeId, string userName, string vendorEmployeeId = "") =>
            Run("SyncEmployee", "SyncEmployeeRequest", $"EmployeeId::{employeeId}", "CorpLocCode::CORP1-LOC1",
                $"AppUserName::{userName}", "AppPassword::pw", "FirstName::Ann", "LastName::Lee", "StateDesc::Ohio",
                "Status::A", "PositionsList:,:11,12", $"VendorEmployeeId::{vendorEmployeeId}");

        [Fact]
        public void SyncEmployeeAddsUpdatesAndResyncs()
        {
            var added = NorsaVexLocalTests.Value(AddEmployee("E-1", "e1@example.com"), "VendorEmployeeID");
            // A new worker's id has the UserId#ProviderId form: digits, '#', digits.
            Assert.Matches("^[0-9]+#[0-9]+$", added);

            // Sending the returned id back updates the same worker, so the answered id does not
            // change.
            var updated = AddEmployee("E-1", "e1@example.com", added);
            Assert.Contains("<ResponseCode>S</ResponseCode>", updated);
            Assert.Equal(added, NorsaVexLocalTests.Value(updated, "VendorEmployeeID"));

            // "RESYNC" under a new EmployeeId yields a fresh id, unlike the update above.
            var resynced = NorsaVexLocalTests.Value(AddEmployee("E-1R", "e1r@example.com", "RESYNC"), "VendorEmployeeID");
            Assert.Matches("^[0-9]+#[0-9]+$", resynced);
            Assert.NotEqual(added, resynced);
        }

        [Fact]
        public void SyncEmployeeRefusesAVendorIdNotInUserProviderForm()
        {
            // "abc" has no '#' between UserId and ProviderId, so the id is refused and the job
            // fails.
            var output = AddEmployee("E-2", "e2@example.com", "abc");

            Assert.Contains("Invalid User ID: abc; Expected {UserId}#{ProviderId}", output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }

        [Fact]
        public void SyncEmployeeAddRetriesATakenUserNameWithTheCorpCode()
        {
            // The first add takes the user name, so the second add meets a clash.
            AddEmployee("E-3", "taken@example.com");

            var output = AddEmployee("E-4", "taken@example.com");

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            Assert.Equal("taken@example.lfCORP1.com", NorsaVexLocalTests.Value(output, "AppUserName"));
        }

        [Fact]
        public void RefusedLoginFailsTheJob()
        {
            var output = new NorsaVexLocal().SyncNorsaVex(NorsaVexLocalTests.CriteriaInput(standIn.PelleRa("wrong"), "SyncEmployee", "SyncEmployeeRequest", "EmployeeId::E-5"));

            Assert.Contains("Invalid username or password", output);
            Assert.Contains("<ResponseCode>F</ResponseCode>", output);
        }

        [Fact]
        public void GetEmployeeDetailsMapsTheStoredWorkerBackByRealmAttribute()
        {
            var vendorId = NorsaVexLocalTests.Value(AddEmployee("E-6", "e6@example.com"), "VendorEmployeeID");

            // The lookup uses the caller's own EmployeeId E-6, not the vendor id.
            var output = Run("GetEmployeeDetails", "GetEmployeeDetailsRequest", "ExtEmployeeId::E-6");

            // The key casing differs: the sync answer says VendorEmployeeID and the details answer
            // says VendorEmployeeId.
            Assert.Equal(vendorId, NorsaVexLocalTests.Value(output, "VendorEmployeeId"));
            Assert.Equal("e6@example.com", NorsaVexLocalTests.Value(output, "AppUserName"));
            Assert.Equal("Ohio", NorsaVexLocalTests.Value(output, "StateDesc"));
            Assert.Equal("A", NorsaVexLocalTests.Value(output, "Status"));
            // The list comes back in the same Key:,:List form it was sent in.
            Assert.Contains("<Value>PositionsList:,:11,12</Value>", output);
        }

        [Fact]
        public void SyncCustomerAddsThenUpdatesByVendorCustomerNo()
        {
            var added = NorsaVexLocalTests.Value(Run("SyncCustomer", "SyncCustomerRequest", "CustomerNo::C-1", "CustomerName::Acme"), "VendorCustomerNo");
            // Customer numbers are plain digits with no '#' part, unlike worker and contact ids.
            Assert.Matches("^[0-9]+$", added);

            var updated = Run("SyncCustomer", "SyncCustomerRequest", "CustomerNo::C-1", "CustomerName::Acme Corp", $"VendorCustomerNo::{added}");
            Assert.Contains("<ResponseCode>S</ResponseCode>", updated);
            Assert.Equal(added, NorsaVexLocalTests.Value(updated, "VendorCustomerNo"));

            Assert.Contains("Unknown enterprise_id: 999999", Run("SyncCustomer", "SyncCustomerRequest", "CustomerNo::C-2", "CustomerName::X", "VendorCustomerNo::999999"));
        }

        [Fact]
        public void SyncCustomerContactAddAnswersTheNewIdsAndGetAPIUserInfoReadsThem()
        {
            var contactId = NorsaVexLocalTests.Value(Run("SyncCustomerContact", "SyncCustomerContactRequest", "CustomerContactId::K-1", "AdminType::3",
                "FirstName::Cara", "LastName::Dunn", "AppUserName::cara@example.com", "Email::cara@example.com", "CrossLocationIds:,:10,11"), "VendorAdminUserID");
            // Contacts get the UserId#ProviderId form too.
            Assert.Matches("^[0-9]+#[0-9]+$", contactId);

            // The contact id answered by the add goes back in as VendorAPIUserID.
            var info = Run("GetAPIUserInfo", "GetAPIUserInfoRequest", $"VendorAPIUserID::{contactId}", "CustomerContactId::K-1");

            // APIUserName carries the value that was sent as AppUserName.
            Assert.Equal("cara@example.com", NorsaVexLocalTests.Value(info, "APIUserName"));
            Assert.Equal("Dunn", NorsaVexLocalTests.Value(info, "LastName"));
            Assert.Contains("<Value>CrossLocationIds:,:10,11</Value>", info);
        }

        [Fact]
        public void SyncOfficeasAdminUserCreatesAnAdmin()
        {
            var output = Run("SyncOfficeasAdminUser", "SyncOfficeasAdminUserRequest", "CustomerContactId::O-1", "AdminType::6", "FirstName::Office");

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            Assert.Matches("^[0-9]+#[0-9]+$", NorsaVexLocalTests.Value(output, "VendorAdminUserID"));
        }

        [Fact]
        public void SyncLoginPasswordAndCredentialsChangeWhatTheUserLogsInWith()
        {
            var workerId = NorsaVexLocalTests.Value(AddEmployee("E-7", "e7@example.com"), "VendorEmployeeID");
            // VendorId takes the worker's UserId#ProviderId id.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("SyncLoginPassword", "SyncLoginPasswordRequest", $"VendorId::{workerId}", "AppPassword::new-pw"));

            var workerLogin = new NorsaVexLocal().SyncNorsaVex(NorsaVexLocalTests.CriteriaInput(standIn.PelleRa("new-pw").Replace("api.user", "e7@example.com"), "GetEmployeeDetails", "GetEmployeeDetailsRequest", "ExtEmployeeId::E-7"));
            Assert.Equal(workerId, NorsaVexLocalTests.Value(workerLogin, "VendorEmployeeId"));

            var contactId = NorsaVexLocalTests.Value(Run("SyncCustomerContact", "SyncCustomerContactRequest", "CustomerContactId::K-2", "AdminType::3", "AppUserName::k2@example.com"), "VendorAdminUserID");
            // Changes the contact's user name and password. The GetAPIUserInfo call that follows
            // reads the new name back.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("SyncLoginCredentials", "SyncLoginCredentialsRequest", $"VendorId::{contactId}", "CallerInd::C", "AdminType::3", "AppUserName::k2b@example.com", "AppPassword::pw2"));
            Assert.Equal("k2b@example.com", NorsaVexLocalTests.Value(Run("GetAPIUserInfo", "GetAPIUserInfoRequest", $"VendorAPIUserID::{contactId}"), "APIUserName"));

            // Only the part before '#' appears in the error: VendorId 999999#1 is reported as
            // user_id 999999.
            Assert.Contains("Unknown user_id: 999999", Run("SyncLoginCredentials", "SyncLoginCredentialsRequest", "VendorId::999999#1", "AppPassword::pw3"));
        }

        [Fact]
        public void ParseRepeatWoTakesTheFirstOrderThatIsNotAnInterestOrder()
        {
            // The first array element, WO-1-I, is passed over and WO-1 supplies the answer.
            // repeat_order true gives "Y" and worker_cnt 2 gives "2".
            var output = Run("ParseRepeatWo", "ParseRepeatWoRequest",
                "JsonString::[{\"ext_order_id\":\"WO-1-I\",\"repeat_data\":{}},{\"ext_order_id\":\"WO-1\",\"repeat_data\":{\"repeat_order\":true,\"worker_cnt\":2,\"comment\":\"weekly\"}}]");

            Assert.Equal("WO-1", NorsaVexLocalTests.Value(output, "WorkOrderNo"));
            Assert.Equal("Y", NorsaVexLocalTests.Value(output, "RepeatWo"));
            Assert.Equal("2", NorsaVexLocalTests.Value(output, "RepeatWoWorkersRequested"));
            // A JsonString that is not JSON is reported as a parse error in the output.
            Assert.Contains("Error parsing Repeat Data", Run("ParseRepeatWo", "ParseRepeatWoRequest", "JsonString::not json"));
        }

        /// <summary>
        /// The customer CSV quotes "Beta, LLC", so under CSV quoting that comma belongs to the
        /// name.
        /// </summary>
        [Theory]
        [InlineData("SyncEmployeeDump", "SyncEmployeeDumpRequest", "employeeid,appusername,corploccode,vendoremployeeid\nD-1,d1@example.com,CORP1-LOC1,\nD-2,d2@example.com,CORP1-LOC1,bad\n", "Employees_Output_Dump.csv")]
        [InlineData("SyncCustomerDump", "SyncCustomerDumpRequest", "customerno,customername\nD-1,\"Beta, LLC\"\nD-2,\n", "Customers_Output_Dump.csv")]
        [InlineData("SyncCustomerContactDump", "SyncCustomerContactDumpRequest", "customercontactid,admintype,appusername\nD-1,3,d1@beta.example\nD-2,9,d2@beta.example\n", "Customer_Contacts_Output_Dump.csv")]
        public void DumpsWriteOneResultRowPerCsvRow(string callerMethod, string requestType, string csv, string outputName)
        {
            // Each row gets its own temp folder. The job writes its result CSV beside the input,
            // under a fixed name for each job.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(folder, "input.csv"), csv);

            var output = Run(callerMethod, requestType, $"InputCSVFile::{Path.Combine(folder, "input.csv")}");

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            var lines = File.ReadAllLines(Path.Combine(folder, outputName));
            Assert.Equal("ZalreRoId,VendorId,ResponseCode,ErrorDescription", lines[0]);
            Assert.Matches("^D-1,[0-9#]+,S,,$", lines[1]);
            Assert.Matches("^D-2,,F,.+,$", lines[2]);
            Directory.Delete(folder, true);
        }
    }
}
