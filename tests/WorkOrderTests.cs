using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NorsaVex.ClassLibrary;
using Xunit;

namespace NorsaVex.Tests
{
    /// <summary>
    /// Work-order and shift jobs through NorsaVexLocal against the PelleRa stand-in, on orders with
    /// two positions and workers created with SyncEmployee.
    /// </summary>
    public class WorkOrderTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// 480 minutes from 08:00 gives an 08:00–16:00 shift on Day, which the clock and hours
        /// tests rely on.
        /// </summary>
        private const string Day = "2027-01-11", Time = "08:00", Minutes = "480";
        /// <summary>
        /// Shared by Worker and Order and never reset, so employee ids ("T-n") and order prefixes
        /// ("n-1-1") don't collide on the one server. Tests run one at a time, so the increment
        /// isn't raced.
        /// </summary>
        private static int next;
        private readonly StandIn standIn;
        /// <summary>
        /// Null means jobs get no JSON output criteria. WriteJsonOutput sets it and SentJson clears
        /// it.
        /// </summary>
        private string jsonFolder;

        public WorkOrderTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Runs a job; rows become the list property named listName, one object per row.
        /// </summary>
        private string Run(string callerMethod, string requestType, string[] properties, string listName = null, params string[][] rows)
        {
            // The JSON output elements are appended to the criteria only while a capture folder is
            // set.
            var input = NorsaVexLocalTests.CriteriaInput(standIn.PelleRa() + (jsonFolder == null ? "" : $"<JSONOutput>Y</JSONOutput><JSONOutputFolder>{jsonFolder}</JSONOutputFolder>"), callerMethod, requestType, properties);
            // Rows are spliced in by replacing the exact closing tail of the criteria input. If
            // that tail isn't present, Replace changes nothing and the rows are dropped. Each row
            // becomes a property with an unnamed PropertyList of its values.
            if (rows.Length > 0)
                input = input.Replace("</PropertyList></Property></PropertyList></WebServicesCriteria>",
                    $"<Property><Value>{listName}</Value><PropertyList>" +
                    string.Concat(rows.Select(row => "<Property><PropertyList>" + string.Concat(row.Select(x => $"<Property><Value>{x}</Value></Property>")) + "</PropertyList></Property>")) +
                    "</PropertyList></Property></PropertyList></Property></PropertyList></WebServicesCriteria>");
            // A new NorsaVexLocal per job.
            return new NorsaVexLocal().SyncNorsaVex(input);
        }

        /// <summary>
        /// Makes the following jobs write the JSON they send into a new folder.
        /// </summary>
        private void WriteJsonOutput() =>
            jsonFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"))).FullName + "/";

        /// <summary>
        /// The requests of one API call that the jobs sent since WriteJsonOutput; ends the JSON output.
        /// </summary>
        private string[] SentJson(string apiCall)
        {
            // Only files whose names contain "<apiCall>_Input" are read, so other calls' requests
            // in the folder are ignored.
            var sent = Directory.GetFiles(jsonFolder, $"*{apiCall}_Input*").Select(File.ReadAllText).ToArray();
            // Deleting the folder and clearing the field ends the capture, so later jobs write no
            // JSON. WriteJsonOutput must run before the next SentJson.
            Directory.Delete(jsonFolder, true);
            jsonFolder = null;
            return sent;
        }

        /// <summary>
        /// Collects every value of key in output order. For example, two rows with AssignedFlag Y
        /// and N give ["Y","N"]. The key is inserted into the pattern unescaped.
        /// </summary>
        private static string[] Values(string output, string key) =>
            Regex.Matches(output, $"<Value>{key}::([^<]*)</Value>").Cast<Match>().Select(x => x.Groups[1].Value).ToArray();

        /// <summary>
        /// Every worker gets the credential 21 and, by default, skill 11, which is the first
        /// position's JobPositionId in Order.
        /// </summary>
        private string Worker(string skills = "11")
        {
            // Pre-increment, so the first worker is "T-1". GetSmartLink later rebuilds this id
            // from next.
            var id = "T-" + ++next;
            return NorsaVexLocalTests.Value(Run("SyncEmployee", "SyncEmployeeRequest", new[] { $"EmployeeId::{id}", $"AppUserName::{id}@example.com",
                "FirstName::Tess", "Status::A", $"PositionsList:,:{skills}", "CredentialsList:,:21" }), "VendorEmployeeID");
        }

        /// <summary>
        /// An order with two positions: the first assigns one worker and offers another, the second has none.
        /// More workers are assigned as (position index, vendor employee id, pay rate). Answers the ZalreRo position ids and the vendor ids.
        /// </summary>
        private (string[] positions, string[] vendorIds, string output) Order(string callerMethod, string assigned, string offered, string day = Day, string past = "N",
            params (int position, string worker, string payRate)[] alsoAssigned)
        {
            // Drawn from the same counter as workers, so position ids such as "7-1-1" and "7-1-2"
            // are unique across tests.
            var wo = ++next;
            var positions = new[] { $"{wo}-1-1", $"{wo}-1-2" };
            var output = Run(callerMethod, "CreateWorkOrderRequest", new[] { $"WoPositionId:,:{positions[0]},{positions[1]}", "JobPositionId:,:11,12",
                    "WorkersRequested:,:2,1", "CredentialsList:,:NULL,NULL", "PositionPayRate:,:20,NULL", $"StartWorkDate::{day}", $"EndWorkDate::{day}",
                    $"StartWorkTime::{Time}", $"WorkDuration::{Minutes}", "RequestSessionTypeId::1", "JobName::Dock", $"PastWorkOrder::{past}" },
                "CreateWorkOrderEmployeeRequest",
                new[] { new[] { $"WoPositionId::{positions[0]}", $"VendorEmployeeId::{assigned}", "Assigned::Y", "EmployeePayRate::21" },
                    new[] { $"WoPositionId::{positions[0]}", $"VendorEmployeeId::{offered}", "Assigned::N" } }
                .Concat(alsoAssigned.Select(x => new[] { $"WoPositionId::{positions[x.position]}", $"VendorEmployeeId::{x.worker}", "Assigned::Y", $"EmployeePayRate::{x.payRate}" })).ToArray());
            // One vendor id per position, in the order of positions, taken from the comma list the
            // job answers.
            var vendorIds = NorsaVexLocalTests.Value(output, "VendorWoPositionId").Split(',');
            return (positions, vendorIds, output);
        }

        /// <summary>
        /// Lists the assignment rows of one position. The tests read their AssignedFlag values.
        /// </summary>
        private string Assigned(string position) =>
            Run("GetWorkOrderAssignedEmployees", "GetWorkOrderAssignedEmployeesRequest", new[] { $"WoPositionId:,:{position}" });

        [Fact]
        public void CreateWorkOrderAssignsAndOffersPerPosition()
        {
            // Two new workers, so the order's assignment and offer can't clash with other tests'
            // rows.
            var (assigned, offered) = (Worker(), Worker());
            var (positions, vendorIds, output) = Order("CreateWorkOrder", assigned, offered);

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            // Each vendor position id has the shape digits#1#digits.
            Assert.All(vendorIds, x => Assert.Matches("^[0-9]+#1#[0-9]+$", x));
            // Exactly one assignment row on the first position, and it is assigned. The offered
            // worker doesn't appear here.
            Assert.Single(Values(Assigned(positions[0]), "AssignedFlag"), "Y");
            // The offered worker is the one notified employee of the first position.
            var notified = Run("GetWorkOrderNotifiedEmployees", "GetWorkOrderNotifiedEmployeesRequest", new[] { $"WoPositionId:,:{positions[0]}" });
            Assert.Single(Values(notified, "EmployeeId"));
            // A work order with only a position id fails validation on the missing JobPositionId.
            Assert.Contains("Job Position ID cannot be empty or blank", Run("CreateWorkOrder", "CreateWorkOrderRequest", new[] { "WoPositionId:,:1-1-1" }));
        }

        [Fact]
        public void OnlyAnInterestWorkOrderHasInterestedWorkers()
        {
            var (assigned, offered) = (Worker(), Worker());
            // The same two workers go on both orders, so only the job type differs between them.
            var plain = Order("CreateWorkOrder", assigned, offered).positions[0];
            var interest = Order("CreateInterestWorkOrder", assigned, offered).positions[0];
            string Interested(string position) => Run("GetWorkOrderInterestedEmployees", "GetWorkOrderInterestedEmployeesRequest", new[] { $"WoPositionId:,:{position}" });

            // A plain work order records no interest even though it offers a worker.
            Assert.Empty(Values(Interested(plain), "EmployeeId"));
            Assert.Single(Values(Interested(interest), "EmployeeId"));

            // The list pairs the interest order's position id with the offered worker.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("DeclineInterestedEmployees", "DeclineInterestedEmployeesRequest",
                new[] { $"VendorEmployeeId:,:{interest},{offered}", $"WorkOrderDate::{Day}", $"WorkOrderTime::{Time}" }));
            // Declining empties the interested list of that position.
            Assert.Empty(Values(Interested(interest), "EmployeeId"));
            // After the decline the worker is no longer interested, so removal is refused with
            // that message.
            Assert.Contains("is not interested", Run("RemoveInterestedEmployees", "RemoveInterestedEmployeesRequest",
                new[] { $"VendorEmployeeId:,:{interest},{offered}", $"WorkOrderDate::{Day}", $"WorkOrderTime::{Time}" }));
        }

        [Fact]
        public void VendorEmployeeIdsGroupUnderTheWorkOrderHeadBeforeThem()
        {
            // These two are added through the pick list, not the order.
            var (first, second) = (Worker(), Worker());
            var positions = Order("CreateInterestWorkOrder", Worker(), Worker()).positions;

            // Position ids and workers alternate, so first is grouped under positions[0] and
            // second under positions[1].
            var output = Run("UpdateWorkOrderPickList", "UpdateWorkOrderPickListRequest", new[] { $"VendorEmployeeId:,:{positions[0]},{first},{positions[1]},{second}" });

            // The answer lists each position head once, in input order.
            Assert.Equal($"{positions[0]},{positions[1]}", NorsaVexLocalTests.Value(output, "WoPositionId"));
            var interested = Run("GetWorkOrderInterestedEmployees", "GetWorkOrderInterestedEmployeesRequest", new[] { $"WoPositionId:,:{positions[1]}" });
            // positions[1] started with no one interested, so its single row comes from second
            // being grouped under it.
            Assert.Equal(new[] { positions[1] }, Values(interested, "WoPositionId"));
        }

        [Fact]
        public void QualifiedEmployeesHaveThePositionsSkill()
        {
            // No other test makes a worker with skill 77, so this worker should be the only match.
            var skilled = Worker("77");

            // Position 9-9-9 was never created. The search runs from the skill, credential and
            // shift window given here.
            var output = Run("GetWorkOrderQualifiedEmployees", "GetWorkOrderQualifiedEmployeesRequest", new[] { "WoPositionId:,:9-9-9", "JobPositionId:,:77",
                "CredentialsList:,:21", $"StartWorkDate::{Day}", $"EndWorkDate::{Day}", $"StartWorkTime::{Time}", $"WorkDuration::{Minutes}", "RequestSessionTypeId::1" });

            // An exact array, so any second match fails the test.
            Assert.Equal(new[] { skilled }, Values(output, "VendorEmployeeId"));
        }

        [Fact]
        public void AssignAndRemoveAnEmployee()
        {
            // Not on the order yet. It is assigned to the second position, which Order leaves
            // without workers.
            var extra = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", Worker(), Worker());

            var assignment = Run("AssignEmployeetoWorkOrder", "AssignEmployeetoWorkOrderRequest",
                new[] { $"WoPositionId::{positions[1]}", $"VendorEmployeeId::{extra}", "EmployeePayRate::19" });
            Assert.Contains("<ResponseCode>S</ResponseCode>", assignment);
            Assert.Equal(positions[1], NorsaVexLocalTests.Value(assignment, "WoPositionId"));
            // The second position now has exactly this one assigned row.
            Assert.Single(Values(Assigned(positions[1]), "AssignedFlag"), "Y");

            // Removal addresses the vendor position id, not the ZalreRo position id.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("RemoveEmployeefromWorkOrder", "RemoveEmployeefromWorkOrderRequest",
                new[] { $"VendorWoPositionId::{vendorIds[1]}", $"VendorEmployeeId::{extra}" }));
            // The row stays but flips to N, so a single row is still expected.
            Assert.Single(Values(Assigned(positions[1]), "AssignedFlag"), "N");
            // A second removal of the same worker is refused.
            Assert.Contains("is not assigned", Run("RemoveEmployeefromWorkOrder", "RemoveEmployeefromWorkOrderRequest",
                new[] { $"VendorWoPositionId::{vendorIds[1]}", $"VendorEmployeeId::{extra}" }));
        }

        [Fact]
        public void UpdateWorkOrderChangesAndTheCancelBranchCountsTheCanceledShiftsOfTheLastDay()
        {
            var assigned = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", assigned, Worker());
            // Shared by both updates, which differ only in WorkersRequested. The pay rate of the
            // first position changes from 20 to 22.
            var update = new[] { $"WoPositionId:,:{positions[0]},{positions[1]}", $"VendorWoPositionId:,:{vendorIds[0]},{vendorIds[1]}", "JobPositionId:,:11,12",
                "CredentialsList:,:NULL,NULL", "PositionPayRate:,:22,NULL", $"StartWorkDate::{Day}", $"EndWorkDate::{Day}", $"StartWorkTime::{Time}",
                $"WorkDuration::{Minutes}", "RequestSessionTypeId::1" };

            var changed = Run("UpdateWorkOrder", "UpdateWorkOrderRequest", update.Concat(new[] { "WorkersRequested:,:3,1" }).ToArray());
            Assert.Contains("<ResponseCode>S</ResponseCode>", changed);
            // An update keeps the vendor ids created by the order.
            Assert.Equal(string.Join(",", vendorIds), NorsaVexLocalTests.Value(changed, "VendorWoPositionId"));

            // This runs before WriteJsonOutput, so its requests don't enter the capture.
            Run("RemoveEmployeefromWorkOrder", "RemoveEmployeefromWorkOrderRequest", new[] { $"VendorWoPositionId::{vendorIds[0]}", $"VendorEmployeeId::{assigned}" });
            WriteJsonOutput();
            // All counts set to 0 take the cancel branch.
            var cancel = Run("UpdateInterestWorkOrder", "UpdateWorkOrderRequest", update.Concat(new[] { "WorkersRequested:,:0,0" }).ToArray());
            Assert.Contains("<ResponseCode>S</ResponseCode>", cancel);
            var sent = SentJson("change_job_order");
            // Both counts must show among the change_job_order requests. The trailing comma stops
            // 1 from matching 10 or 12.
            Assert.Contains(sent, x => x.Contains("\"worker_count\":1,"));
            Assert.Contains(sent, x => x.Contains("\"worker_count\":0,"));

            // Only the VendorWoPositionId entry contains the vendor id, so only it points at the
            // unknown order.
            Assert.Contains("Unknown job order", Run("UpdateWorkOrder", "UpdateWorkOrderRequest",
                update.Select(x => x.Replace(vendorIds[0], "999999#1#1")).Concat(new[] { "WorkersRequested:,:3,1" }).ToArray()));
        }

        [Fact]
        public void CancelWorkOrderRemovesTheEmployees()
        {
            var assigned = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", assigned, Worker());
            // Here the pair is the vendor position id followed by the worker, and the single
            // ShiftDate covers one day.
            var cancel = new[] { $"VendorEmployeeId:,:{vendorIds[0]},{assigned}", $"ShiftDate:,:{Day}", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}" };

            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("CancelWorkOrder", "CancelWorkOrderRequest", cancel));
            // Canceling leaves the row with flag N rather than deleting it.
            Assert.Single(Values(Assigned(positions[0]), "AssignedFlag"), "N");
            // Repeating the cancel through the interest variant finds no assigned worker.
            Assert.Contains("is not assigned", Run("CancelInterestWorkOrder", "CancelInterestWorkOrderRequest", cancel));
        }

        [Fact]
        public void PastWorkOrderIsCreatedAheadThenItsShiftsMovedToThePastDates()
        {
            var (assigned, second, third) = (Worker(), Worker(), Worker());
            // The capture starts before the order, so its change_job_assignment requests are kept.
            WriteJsonOutput();
            // 2026-11-02 is before Day, and PastWorkOrder Y marks it as past. Extra assignments
            // put second on the first position at 23 and third on the second position at 22.
            var (positions, vendorIds, output) = Order("CreatePastWorkOrder", assigned, Worker(), "2026-11-02", "Y", (0, second, "23"), (1, third, "22"));
            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            // Each request becomes "provider_id=rate", for example "12=21".
            var payRates = SentJson("change_job_assignment")
                .Select(x => Regex.Match(x, "\"provider_id\":([0-9]+)").Groups[1].Value + "=" + Regex.Match(x, "\"value_text\":\"([0-9.]+)\"").Groups[1].Value);
            // The second '#' part of a vendor employee id is expected to equal provider_id. Both
            // sides are sorted, so request order doesn't matter.
            Assert.Equal(new[] { assigned.Split('#')[1] + "=21", second.Split('#')[1] + "=23", third.Split('#')[1] + "=22" }.OrderBy(x => x), payRates.OrderBy(x => x));

            var shift = Run("GetWoEmployeeShiftDetails", "GetWoEmployeeShiftDetailsRequest", new[] { $"VendorEmployeeId:,:{positions[0]},{assigned}",
                $"VendorWoPositionId:,:{vendorIds[0]}", "ShiftDate:,:2026-11-02", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}" });

            // The shift ends up on the past date at the order's start time.
            Assert.Equal("2026-11-02 08:00:00", NorsaVexLocalTests.Value(shift, "PlannedCheckIn"));
            Assert.Equal("2", NorsaVexLocalTests.Value(shift, "Status"));
            // The interest variant of a past order succeeds too.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Order("CreatePastInterestWorkOrder", Worker(), Worker(), "2026-11-02", "Y").output);
        }

        [Fact]
        public void UpdateWorkOrderEmployeesChangesEachAssignment()
        {
            var assigned = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", assigned, Worker());

            // A single pay rate of 25 and a new date, 2027-01-12, for the worker's assignment on
            // the first position.
            var output = Run("UpdateWorkOrderEmployees", "UpdateWorkOrderEmployeesRequest", new[] { $"VendorEmployeeId:,:{vendorIds[0]},{assigned}",
                "EmployeePayRate:,:25", "StartWorkDate::2027-01-12", "EndWorkDate::2027-01-12", $"StartWorkTime::{Time}", $"WorkDuration::{Minutes}" });

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            // The answer names the vendor position that was changed.
            Assert.Equal(vendorIds[0], NorsaVexLocalTests.Value(output, "VendorWoPositionId"));
            // The worker was never on the second position, so that update is refused.
            Assert.Contains("is not assigned", Run("UpdateWorkOrderEmployees", "UpdateWorkOrderEmployeesRequest", new[] { $"VendorEmployeeId:,:{vendorIds[1]},{assigned}",
                "EmployeePayRate:,:25,25", $"StartWorkDate::{Day}", $"EndWorkDate::{Day}", $"StartWorkTime::{Time}", $"WorkDuration::{Minutes}" }));
        }

        [Fact]
        public void GetSmartLinkAnswersALinkPerKnownEmployee()
        {
            Worker();
            // Worker returns the vendor id, so the EmployeeId it sent is rebuilt from the counter
            // it just raised.
            var id = "T-" + next;

            var output = Run("GetSmartLink", "GetSmartLinkRequest", new[] { $"EmployeeIDs:,:{id}", "IsResendLink::N" });

            Assert.Equal(id, NorsaVexLocalTests.Value(output, "EmployeeIDs"));
            Assert.Matches($"^{Regex.Escape(standIn.Url)}/welcome/[0-9a-f]+$", NorsaVexLocalTests.Value(output, "SmartLinkList"));
            Assert.Contains("No worker has these ext_employee_ids", Run("GetSmartLink", "GetSmartLinkRequest", new[] { "EmployeeIDs:,:nobody", "IsResendLink::N" }));
        }

        /// <summary>
        /// Clocks a shift on one day at 08:00 for 480 minutes. The worked minutes, rating and
        /// latitude are fixed, so the hours test can read them back.
        /// </summary>
        private string ClockShift(string vendorEmployeeId, string vendorWoPositionId, string action, string clock, string day = Day) =>
            Run("EmployeeCheckInOutByStaff", "EmployeeCheckInOutByStaffRequest", new[] { $"VendorEmployeeId::{vendorEmployeeId}", $"VendorWoPositionId::{vendorWoPositionId}",
                $"ShiftExpectedStartDate::{day}", $"ShiftExpectedStartTime::{Time}", $"ShiftExpectedDuration::{Minutes}", $"ClockDateTime::{clock}", $"ActionInd::{action}",
                "ShiftWorkedDuration::485", "CustomerRating::5", "Latitude::36.7378" });

        [Fact]
        public void CheckInAndOutFindTheShiftOfTheGivenJobInstanceInTheLocalShiftWindow()
        {
            var worker = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", worker, Worker());
            // The same worker on a second order on the same day, so the shift must be told apart
            // by the job, not by worker and date.
            var other = Order("CreateWorkOrder", worker, Worker()).vendorIds[0];

            var checkIn = ClockShift(worker, vendorIds[0], "I", $"{Day} 08:05");
            var checkOut = ClockShift(worker, vendorIds[0], "O", $"{Day} 16:10");

            Assert.Contains("<ResponseCode>S</ResponseCode>", checkOut);
            // In and out land on the same shift request.
            Assert.Equal(NorsaVexLocalTests.Value(checkIn, "RequestID"), NorsaVexLocalTests.Value(checkOut, "RequestID"));
            // A check-in on the other order's vendor position picks a different shift.
            Assert.NotEqual(NorsaVexLocalTests.Value(checkIn, "RequestID"), NorsaVexLocalTests.Value(ClockShift(worker, other, "I", $"{Day} 08:06"), "RequestID"));
            // No shift exists on 2027-01-20 for this worker.
            Assert.Contains("No shifts were found for the given date", ClockShift(worker, vendorIds[0], "I", "2027-01-20 08:05", "2027-01-20"));

            var hours = Run("GetWoEmployeeShiftHoursWorked", "GetWoEmployeeShiftHoursWorkedRequest", new[] { $"VendorEmployeeId:,:{positions[0]},{worker}",
                $"VendorWoPositionId:,:{vendorIds[0]}", $"ShiftDate:,:{Day}", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}" });
            Assert.Equal($"{Day} 08:05:00", NorsaVexLocalTests.Value(hours, "CheckInTime"));
            Assert.Equal($"{Day} 16:10:00", NorsaVexLocalTests.Value(hours, "CheckOutTime"));
            // 485 agrees with both the ShiftWorkedDuration sent and the span from 08:05 to 16:10.
            Assert.Equal("485", NorsaVexLocalTests.Value(hours, "TotalMinutesWorked"));
            Assert.Equal("36.7378", NorsaVexLocalTests.Value(hours, "CheckInLat"));
            Assert.Equal("5", NorsaVexLocalTests.Value(hours, "Status"));
            // The worker has no shift on the second position.
            Assert.Contains("Unable to find specified shift", Run("GetWoEmployeeShiftHoursWorked", "GetWoEmployeeShiftHoursWorkedRequest", new[] {
                $"VendorEmployeeId:,:{positions[0]},{worker}", $"VendorWoPositionId:,:{vendorIds[1]}", $"ShiftDate:,:{Day}", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}" }));
        }

        [Fact]
        public void VerifiedHoursKeepTheirBreakMinutesAndShowInTheShiftDetails()
        {
            var worker = Worker();
            var (positions, vendorIds, _) = Order("CreateWorkOrder", worker, Worker());
            // The same shift query is sent before and after the verification.
            var shift = new[] { $"VendorEmployeeId:,:{positions[0]},{worker}", $"VendorWoPositionId:,:{vendorIds[0]}", $"ShiftDate:,:{Day}", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}" };
            var requestId = NorsaVexLocalTests.Value(Run("GetWoEmployeeShiftDetails", "GetWoEmployeeShiftDetailsRequest", shift), "RequestId");

            var verified = Run("EmployeeHoursVerifiedbyStaff", "EmployeeHoursVerifiedbyStaffRequest", new[] { $"VendorEmployeeId:,:{positions[0]},{worker}",
                $"ShiftStartDate::{Day}", $"ShiftStartTime::{Time}", $"ShiftDuration::{Minutes}", "Rating::4", $"CheckInTime::{Day} 08:00",
                $"CheckOutTime::{Day} 16:30", "TotalMinutesWorked::480", "TotalMinutesBreak::30" });
            // Verification updates the existing shift request instead of creating one.
            Assert.Equal(requestId, NorsaVexLocalTests.Value(verified, "RequestId"));

            var details = Run("GetWoEmployeeShiftDetails", "GetWoEmployeeShiftDetailsRequest", shift);
            // The 30 break minutes sent with the verification come back unchanged.
            Assert.Equal("30", NorsaVexLocalTests.Value(details, "TotalMinutesBreak"));
            Assert.Equal("True", NorsaVexLocalTests.Value(details, "Verified"));
            // The same shift can also be read by its request id alone.
            var byId = Run("GetWoEmployeeShiftDetailsbyRequestId", "GetWoEmployeeShiftDetailsbyRequestIdRequest", new[] { $"ShiftRequestId::{requestId}" });
            Assert.Equal("480", NorsaVexLocalTests.Value(byId, "TotalMinutesWorked"));
            Assert.Equal($"{Day} 16:30:00", NorsaVexLocalTests.Value(byId, "CheckOutTime"));
            // An empty request id is rejected before any lookup.
            Assert.Contains("ShiftRequestId cannot be empty or whitespace", Run("GetWoEmployeeShiftDetailsbyRequestId", "GetWoEmployeeShiftDetailsbyRequestIdRequest", new[] { "ShiftRequestId::" }));
            // An unknown request id is reported with its value.
            Assert.Contains("Unknown request_id: 999999", Run("GetWoEmployeeShiftDetailsbyRequestId", "GetWoEmployeeShiftDetailsbyRequestIdRequest", new[] { "ShiftRequestId::999999" }));
        }
    }
}
