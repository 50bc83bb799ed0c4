/*
 * Connects the PelleRa client to an ODBC database and to the vendor REST API. The connection is
 * wrapped in a GenericResponse, and each execute method checks that wrapper's Exception first, so
 * an earlier failure comes back as an error result instead of being thrown.
 * GetSQSValuesFromResponse turns queued messages into flat, ordered ODBC parameter lists, getting
 * one key per message through GetNextPrimaryKeyId, which uses ExecuteSelect. Public operations
 * such as CancelWorkOrderPosition and FindFakeEmployee run inside APIMethodWrapper, which sets the
 * time zone and endpoint, checks initialization, and works out the S/F response code. Helper
 * methods reshape vendor dates, times and worker profiles into the common models.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text;
using AWS_SQS;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.WorkOrder;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Threading.Tasks;
using RestAPI;
using RestAPI.Utility;
using PelleRa.Models;
using PelleRa.Models.GetJobOrderTimePay;
using PelleRa.Models.Mapping;
using TimeZoneConverter;

namespace PelleRa
{
    public partial class Client: INorsaVexServices
    {
        /// <summary>
        /// Builds one flat parameter list with 20 entries per message, always in the same order, so
        /// the caller's SQL placeholders must follow that order exactly. With two messages the list
        /// holds 40 entries, and the second message's key sits at index 20.
        /// </summary>
        public GenericResponse<List<KeyValuePair<OdbcType, object>>> GetSQSValuesFromResponse(GenericResponse<OdbcConnection> connection, List<SQSMessage> messageList, string dsn, string corpCode, string locCode, string username, string password)
        {
            // A null or empty list gives a successful, empty parameter list rather than an error,
            // so the caller has nothing to bind.
            if (messageList == null || messageList.Count() == 0)
            {
                return new GenericResponse<List<KeyValuePair<OdbcType, object>>>(
                    new List<KeyValuePair<OdbcType, object>>());
            }

            // Any exception from key lookup or serialization discards the partly built list and
            // returns a failed response tagged with this method's name.
            try
            {
                List<KeyValuePair<OdbcType, object>> parameters =
                    new List<KeyValuePair<OdbcType, object>>();

                foreach (SQSMessage m in messageList)
                {
                    // Each message costs one database round trip. When the codes are not numeric
                    // or the lookup fails, the key is an empty string, and it is still added
                    // below.
                    var primaryKeyZalrero =
                        GetNextPrimaryKeyId(connection, "lfc_sqs_message_id", corpCode,
                            locCode);

                    // The job orders are stored as JSON text. A message without job_orders gives
                    // an empty string.
                    var jobOrderStr = m?.job_orders != null ? JSONUtility.Serialize(m.job_orders) : "";
                    // The serialized job orders are limited to 1024 characters. When the text is
                    // longer, the comment in the last job order's repeat data is shortened to make
                    // room.
                    if (!string.IsNullOrWhiteSpace(jobOrderStr) && jobOrderStr.Length > 1024)
                    {
                        // Example: a 1100-character JSON string gives an overflow of 76. A
                        // 200-character comment is then cut to 200 - 76 - 1 = 123 characters.
                        int overFlowLengthFromRecord = jobOrderStr.Length - 1024;
                        string lastNote = m.job_orders.Last().repeat_data.comment;
                        // Trimming happens only when the comment alone is longer than the
                        // overflow. Otherwise the JSON is kept at its full length.
                        if (lastNote.Length > overFlowLengthFromRecord)
                        {
                            m.job_orders.Last().repeat_data.comment = lastNote.Substring(0, lastNote.Length - overFlowLengthFromRecord - 1);
                            // Serializes again so the stored text matches the shortened comment.
                            jobOrderStr = m?.job_orders != null ? JSONUtility.Serialize(m.job_orders) : "";
                        }
                    }

                    // The order of these Add calls fixes the binding positions, because
                    // ExecuteCommand names them @param0, @param1 and so on by index.
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, primaryKeyZalrero));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.SmallInt,
                        corpCode));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.SmallInt,
                        locCode));
                    // locCode is bound twice in a row, first as SmallInt and then as Int, so it
                    // fills two consecutive positions.
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Int,
                        locCode));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.VarChar, m.MessageID));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.VarChar, m.ReceiptHandle));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char,
                        m.VendorCustomerNo));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char,
                        m.VendorCorpLocCode));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, m.EventTypeId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.DateTime, m.EventDateTime));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, m.VendorWoPositionId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.VarChar,
                        m.ZalreRoWoPositionId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char,
                        m.VendorEmployeeId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char,
                        m.ShiftRequestId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, m.CancelTypeId));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, m.CancelUserId));
                    // The processing timestamp uses this machine's local clock, not the message's
                    // event time.
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.DateTime, DateTime.Now));
                    // A literal "N" and an empty string fill two fixed positions in every row, and
                    // the job order JSON comes last.
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.Char, "N"));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.VarChar, ""));
                    parameters.Add(new KeyValuePair<OdbcType, object>(OdbcType.VarChar, jobOrderStr));

                }
                return new GenericResponse<List<KeyValuePair<OdbcType, object>>>(parameters);
            }
            catch (Exception ex)
            {
                return new GenericResponse<List<KeyValuePair<OdbcType, object>>>(ex, nameof(GetSQSValuesFromResponse));
            }
        }

        /// <summary>
        /// Runs a statement without parameters. The returned pair holds an empty string and the
        /// affected-row count from ExecuteNonQuery.
        /// </summary>
        public GenericResponse<KeyValuePair<string, int>> ExecuteCommand(
            GenericResponse<OdbcConnection> aConnection, string asSQL)
        {
            // A connection wrapper that already carries an exception returns at once, passing that
            // exception on under this method's name.
            if (aConnection.Exception != null)
            {
                return new GenericResponse<KeyValuePair<string, int>>(aConnection.Exception,
                    nameof(ExecuteCommand));
            }

            OdbcConnection cnn = aConnection.Response;
            int nReturn = 0;

            try
            {
                // Only the command is disposed. The connection stays open and belongs to the
                // caller.
                using var cmd = new OdbcCommand(asSQL, cnn);
                nReturn = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                return new GenericResponse<KeyValuePair<string, int>>(ex, nameof(ExecuteCommand));
            }

            return new GenericResponse<KeyValuePair<string, int>>(new KeyValuePair<string, int>("",
                nReturn));
        }

        /// <summary>
        /// The same as the overload above, but it binds the given parameters to the statement in
        /// array order.
        /// </summary>
        public GenericResponse<KeyValuePair<string, int>> ExecuteCommand(
            GenericResponse<OdbcConnection> aConnection, string asSQL, params KeyValuePair<OdbcType, object>[] parameters)
        {
            if (aConnection.Exception != null)
            {
                return new GenericResponse<KeyValuePair<string, int>>(aConnection.Exception,
                    nameof(ExecuteCommand));
            }

            OdbcConnection cnn = aConnection.Response;
            OdbcCommand cmd = null;
            int nReturn = 0;

            try
            {
                cmd = new OdbcCommand(asSQL, cnn);
                for (int i = 0; i < parameters.Length; i++)
                {
                    // The names are built as @param0, @param1 and so on. OdbcCommand binds
                    // parameters by their position against the ? markers, so the array order is
                    // what counts.
                    cmd.Parameters.Add(String.Format("@param{0}", i), parameters[i].Key)
                        .Value = parameters[i].Value;
                }
                nReturn = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                return new GenericResponse<KeyValuePair<string, int>>(ex, nameof(ExecuteCommand));
            }
            finally
            {
                // The command is disposed on both the success and the error path. The null check
                // covers a constructor that threw before the assignment.
                cmd?.Dispose();
            }

            return new GenericResponse<KeyValuePair<string, int>>(new KeyValuePair<string, int>("",
                nReturn));
        }

        /// <summary>
        /// Fills a new DataSet from the query. On error the caller gets the exception, never a
        /// partly filled set.
        /// </summary>
        public GenericResponse<DataSet> ExecuteSelect(GenericResponse<OdbcConnection> aConnection, string sql)
        {
            if (aConnection.Exception != null)
            {
                return new GenericResponse<DataSet>(aConnection.Exception, nameof(ExecuteSelect));
            }

            OdbcConnection cnn = aConnection.Response;
            DataSet ds = new DataSet();

            try
            {
                using OdbcDataAdapter odadapter = new OdbcDataAdapter();
                using OdbcCommand selectCommand = new OdbcCommand(sql, cnn);
                odadapter.SelectCommand = selectCommand;
                // Fill adds one DataTable per result set, which is why callers read Tables[0] for
                // the first result.
                odadapter.Fill(ds);
            }
            catch (Exception ex)
            {
                return new GenericResponse<DataSet>(ex, nameof(ExecuteSelect));
            }

            return new GenericResponse<DataSet>(ds);
        }

        /// <summary>
        /// Opens an ODBC connection from a DSN and credentials, then runs one session option
        /// straight away. On success the connection is returned open, and the caller is responsible
        /// for closing it.
        /// </summary>
        public GenericResponse<OdbcConnection> getConnection(string dsn, string username, string password)
        {
            string strConName = "NorsaVex";

            // Builds a label as month/day/year hour:minute:second:millisecond with no zero
            // padding. Each part reads DateTime.Now separately.
            string strConID = DateTime.Now.Month.ToString() + "/";
            strConID = strConID + DateTime.Now.Day.ToString() + "/";
            strConID = strConID + DateTime.Now.Year.ToString() + " ";
            strConID = strConID + DateTime.Now.Hour.ToString() + ":";
            strConID = strConID + DateTime.Now.Minute.ToString() + ":";
            strConID = strConID + DateTime.Now.Second.ToString() + ":";
            strConID = strConID + DateTime.Now.Millisecond.ToString();

            OdbcConnection cnn = new OdbcConnection();
            // The DSN and credentials are joined into the connection string as given, followed by
            // fixed driver options.
            var connectionString =
                "dsn=" + dsn +
                ";uid=" + username +
                ";pwd=" + password +
                ";autostop=YES;integrated=NO;debug=NO;disablemultirowfetch=NO;compress=NO";

            cnn.ConnectionString = connectionString;
            // Adds a CON entry made of the fixed name and the timestamp label, so each session
            // carries its own name.
            cnn.ConnectionString = cnn.ConnectionString + ";CON=" + strConName + " " + strConID;
            try
            {
                cnn.Open();
                // The authentication option is sent only when Open reports an open state.
                if (cnn.State == ConnectionState.Open)
                {
                    // This connection-level authentication option is set before the connection is
                    // returned, so every later command runs under it.
                    using (OdbcCommand command =
                           new OdbcCommand(
                               "SET TEMPORARY OPTION connection_authentication='Company=Sample Staffing Group;" +
                               "Application=ZalreRo;" +
                               "Signature=SIGNATURE_PLACEHOLDER'",
                               cnn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the connection is disposed and not returned, so callers never
                // receive one that is only partly set up.
                cnn.Dispose();
                return new GenericResponse<OdbcConnection>(ex, nameof(getConnection));
            }

            return new GenericResponse<OdbcConnection>(cnn);
        }

        /// <summary>
        /// Decodes Base64 into UTF-8 text. Blank input gives an empty string, and malformed input
        /// makes Convert.FromBase64String throw a FormatException.
        /// </summary>
        private string ConvertFromBase64(string base64String)
        {
            if (string.IsNullOrWhiteSpace(base64String)) return string.Empty;
            byte[] data = Convert.FromBase64String(base64String);
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Asks the database function sf_GetPrimaryKey for the next key value of a column, scoped
        /// by corp and location codes.
        /// </summary>
        public string GetNextPrimaryKeyId(GenericResponse<OdbcConnection> connection, string asPrimaryKeyColumnName, string corpCode, string locCode)
        {
            var ds = new DataSet();
            // Both codes must parse as integers, or the method returns "" without a query. Only
            // the parsed numbers reach the SQL text: "12" and "3" give "... 'lfc_sqs_message_id',
            // 12, 3) as PrimaryKeyId".
            if (!int.TryParse(corpCode, out var corpCodeValue) || !int.TryParse(locCode, out var locCodeValue)) return "";
            // Single quotes in the column name are doubled so the name stays one SQL string
            // literal.
            string sql = "select sf_GetPrimaryKey('" + (asPrimaryKeyColumnName ?? "").Replace("'", "''") + "', " + corpCodeValue + ", " + locCodeValue + ")  as PrimaryKeyId";
            // When the select fails and its Response is null, the method returns "".
            ds = ExecuteSelect(connection, sql)?.Response;

            if (ds == null) return "";
            // Exactly one row is expected. Zero rows or several rows both give "".
            if (ds.Tables[0].Rows.Count != 1) return "";

            return ds.Tables[0].Rows[0]["PrimaryKeyId"].ToString();
        }

        /// <summary>
        /// Returns "start#end#minutes" for a meal break. Only each break value's time of day is
        /// kept, and it is placed on the check-in date.
        /// </summary>
        public string GetAdjustedMealBreakTime(string checkInDateTime, PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayResponse.Request.Break x)
        {
            if (DateTime.TryParse(checkInDateTime, out var parsedCheckInDateTime) &&
                DateTime.TryParse(x.break_start_datetime, out var parsedBreakStartDateTime) &&
                DateTime.TryParse(x.break_end_datetime, out var parsedBreakEndDateTime))
            {
                // The dates in the break values are dropped: only their clock times are moved onto
                // the check-in date.
                parsedBreakStartDateTime = parsedCheckInDateTime.Date.Add(parsedBreakStartDateTime.TimeOfDay);
                parsedBreakEndDateTime = parsedCheckInDateTime.Date.Add(parsedBreakEndDateTime.TimeOfDay);
                // Example: check-in at 10:00 PM and a break start of 1:30 AM. The start first
                // lands at 1:30 AM on the check-in date, then +12 gives 1:30 PM, still earlier,
                // and another +12 gives 1:30 AM the next day.
                while (parsedBreakStartDateTime < parsedCheckInDateTime)
                    parsedBreakStartDateTime = parsedBreakStartDateTime.AddHours(12);
                // Example: a start of 11:45 AM and an end parsed as 12:15 AM. One 12-hour step
                // moves the end to 12:15 PM, which is after the start.
                while (parsedBreakEndDateTime < parsedBreakStartDateTime)
                    parsedBreakEndDateTime = parsedBreakEndDateTime.AddHours(12);

                // Both times go through GetTimeZoneTime, and a null result leaves that part blank.
                // A null break_time is written as 0.
                return
                    $"{GetTimeZoneTime(parsedBreakStartDateTime.ToString()) ?? ""}#{GetTimeZoneTime(parsedBreakEndDateTime.ToString()) ?? ""}#{x.break_time ?? 0}";
            }
            else
                return $"##{x.break_time ?? 0}";
        }

        /// <summary>
        /// Joins custom_data's date and time, converts the result through GetTimeZoneTime and
        /// returns only the time of day, such as "14:30:00". A blank date gives "", and an
        /// unreadable date or time gives an empty string.
        /// </summary>
        private string GetRepeatWoTime(GetJobOrderTimePayCustomData custom_data)
        {
            if (string.IsNullOrWhiteSpace(custom_data?.date))
                return "";

            if (DateTime.TryParse(custom_data?.date, out var currDate))
            {
                if (TimeSpan.TryParse(custom_data?.time, out var shiftTime))
                {
                    currDate += shiftTime;
                    // The converted string is parsed back to keep only its time part. A value
                    // DateTime.Parse cannot read throws to the caller.
                    return DateTime.Parse(GetTimeZoneTime(currDate.ToString())).TimeOfDay.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same inputs and conversion as GetRepeatWoTime, but it returns only the date part.
        /// </summary>
        private string GetRepeatWoDate(GetJobOrderTimePayCustomData custom_data)
        {
            if (string.IsNullOrWhiteSpace(custom_data?.date))
                return "";
            if (DateTime.TryParse(custom_data?.date, out var currDate))
            {
                if (TimeSpan.TryParse(custom_data?.time, out var shiftTime))
                {
                    currDate += shiftTime;
                    string formattedDate = GetTimeZoneTime(currDate.ToString());
                    if (!string.IsNullOrWhiteSpace(formattedDate))
                        formattedDate = formattedDate.Substring(0, "yyyy-MM-dd".Length);
                    return formattedDate;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Method CancelWorkOrderPosition removes an assigned employee from a staffing position and cancels the position.
        /// </summary>
        /// <input>
        /// Input parameter is encapsulated in "CancelWorkOrderPositionRequest" class
        /// VendorWoPositionId -[string Required] A unique id value associated to a work order position at a third party vendor system
        /// WoPositionId -[string Required] A unique id value associated to a work order position at ZalreRo.
        /// VendorEmployeeId [string Required] A unique id value associated to an employee at a third party vendor system.
        /// </input>
        /// <output>
        /// Response is encapsulated in "CancelWorkOrderPositionResponse" class
        /// </output>
        public CancelWorkOrderPositionResponse CancelWorkOrderPosition(CancelWorkOrderPositionRequest input)
        {
            // The body runs inside APIMethodWrapper, which handles a null input and initialization
            // and sets the final code and vendor name.
            return APIMethodWrapper(input, () =>
            {
                List<string> filteredErrors = new List<string>();
                List<Task<RemoveEmployeefromWorkOrderResponse>> removeEmployeefromWorkOrderTasks = new List<Task<RemoveEmployeefromWorkOrderResponse>>();
                if (input.VendorEmployeeId != null && input.VendorEmployeeId.Count > 0)
                {
                    // Starts one task per vendor employee id, so all removals run in parallel.
                    foreach (string employeeId in input.VendorEmployeeId)
                    {
                        // Each task captures its own copy of the current id.
                        string taskEmployeeId = employeeId;
                        Task<RemoveEmployeefromWorkOrderResponse>
                            removeEmpFromWorkOrderTask =
                                Task.Factory.StartNew<RemoveEmployeefromWorkOrderResponse>(() =>
                                {
                                    return RemoveEmployeefromWorkOrder(
                                        new RemoveEmployeefromWorkOrderRequest
                                        {
                                            APIPassword = input.APIPassword ?? "",
                                            APIUsername = input.APIUsername ?? "",
                                            CallerMethod = nameof(RemoveEmployeefromWorkOrder),
                                            LocationTimeZone = input.LocationTimeZone ?? "",
                                            JSONOutput = input.JSONOutput ?? "",
                                            JSONOutputFolder = input.JSONOutputFolder ?? "",
                                            VendorEndpoint = input.VendorEndpoint ?? "",
                                            VendorWoPositionId = input.VendorWoPositionId ?? "",
                                            VendorEmployeeId = taskEmployeeId ?? "",
                                            EmployeeId = taskEmployeeId ?? ""
                                        });
                                });
                        removeEmployeefromWorkOrderTasks.Add(removeEmpFromWorkOrderTask);
                    }

                    Task[] removeEmployeefromWorkOrderTaskArray = removeEmployeefromWorkOrderTasks.ToArray();

                    // Waits for every removal before reading any result. If a task throws, WaitAll
                    // raises an AggregateException, and APIMethodWrapper catches it and reports it
                    // as an error.
                    Task.WaitAll(removeEmployeefromWorkOrderTaskArray);
                    foreach (var eachRemoveEmployeefromWorkOrderTask in removeEmployeefromWorkOrderTasks)
                    {
                        var removeEmployeefromWorkOrderResponse = eachRemoveEmployeefromWorkOrderTask.Result;
                        // Any result other than "S", including a null response, counts as a
                        // failure, and its ErrorDescription is collected.
                        if (removeEmployeefromWorkOrderResponse?.ResponseCode != "S")
                        {
                            filteredErrors.Add(removeEmployeefromWorkOrderResponse.ErrorDescription);
                        }
                    }
                }

                UpdateWorkOrderResponse updateWorkOrderResponse = new UpdateWorkOrderResponse();

                // The position update is sent only when every removal succeeded. Otherwise
                // updateWorkOrderResponse stays a blank instance, and its ConfigSettings and
                // Vendor fall back to "".
                if (filteredErrors == null || filteredErrors.Count == 0)
                {
                    // The cancellation is sent as an update with IsCancel set. input.ShiftDate
                    // must hold at least one entry, because Last throws on an empty sequence.
                    UpdateWorkOrderRequest updateWorkOrderRequest = new UpdateWorkOrderRequest
                    {
                        APIPassword = input.APIPassword ?? "",
                        APIUsername = input.APIUsername ?? "",
                        CallerMethod = nameof(UpdateWorkOrder),
                        VendorEndpoint = input.VendorEndpoint ?? "",
                        LocationTimeZone = input.LocationTimeZone ?? "",
                        JSONOutput = input.JSONOutput ?? "",
                        JSONOutputFolder = input.JSONOutputFolder ?? "",
                        VendorWoPositionId = new List<string> {input.VendorWoPositionId},
                        WoPositionId = new List<string> {input.WoPositionId},
                        StartWorkDate = input.ShiftDate.Last(),
                        StartWorkTime = input.ShiftStartTime,
                        WorkDuration = input.ShiftDuration,
                        IsCancel = true
                    };
                    updateWorkOrderResponse = UpdateWorkOrder(updateWorkOrderRequest, false, false);
                    if (updateWorkOrderResponse?.ResponseCode != "S")
                    {
                        // AddRange means this response's ErrorDescription is a collection of
                        // strings, each added as its own error.
                        filteredErrors.AddRange(updateWorkOrderResponse.ErrorDescription);
                    }
                }

                // Errors are joined with CRLF. The code is S only when no error was collected, and
                // the wrapper keeps an F it finds here.
                return new CancelWorkOrderPositionResponse()
                {
                    ConfigSettings =  updateWorkOrderResponse?.ConfigSettings ?? "",
                    ErrorDescription = filteredErrors.Count > 0 ? string.Join("\r\n", filteredErrors) : "",
                    TempErrorList = filteredErrors,
                    ResponseCode = filteredErrors.Count == 0 ? "S" : "F",
                    Vendor = updateWorkOrderResponse?.Vendor ?? "",
                    WoPositionId = input.WoPositionId ?? ""
                };
            });
        }

        /// <summary>
        /// Builds a minimal employee record. The vendor id joins user_id and provider_id with "#",
        /// so user 15 and provider 204 give "15#204".
        /// </summary>
        private EmployeeDetails GetFakeEmployeeDetailsFromResponse(PelleRa.Models.WorkerListResponse.Provider_list employee)
        {
            return new EmployeeDetails
            {
                VendorEmployeeId = $"{employee.user_id}#{employee.provider_id}",
                EmployeeId = GetEmployeeAttribute(employee.profile_info, "ext_employee_id")
            };
        }

        /// <summary>
        /// The body always returns error text. APIMethodWrapper therefore ends with F on every
        /// path, whether or not initialization succeeds.
        /// </summary>
        public GetEmployeeDetailsResponse FindFakeEmployee(GetEmployeeDetailsRequest input)
        {
            return APIMethodWrapper(input,
            () =>
            {
                return new GetEmployeeDetailsResponse
                {
                    ErrorDescription = "findFakeEmployee (getFakeEmployeeDetails) method is not supported for PelleRa."
                };
            }, nameof(FindFakeEmployee));
        }

        /// <summary>
        /// Maps a vendor worker profile onto EmployeeDetails by reading named profile attributes.
        /// </summary>
        private EmployeeDetails GetEmployeeDetailsFromResponse(PelleRa.Models.WorkerListResponse.Provider_list employee)
        {
            List<string> stateIdParams = GetEmployeeAttributeList(employee.profile_info, "state");
            // The first state value is a numeric id that is turned into a StateMapping name. An
            // empty list makes First throw, and a number with no enum member gives a null name.
            string stateIdStr = stateIdParams?.First();
            string state = null;

            if (stateIdStr != null)
                state = Enum.GetName(typeof(StateMapping), int.Parse(stateIdStr));

            return new EmployeeDetails
                {
                    VendorEmployeeId = $"{employee.user_id}#{employee.provider_id}",
                    CorpCode = employee.branch_info.id.ToString(),
                    PreferredEmployee = GetEmployeeAttributeList(employee.profile_info, "lf_mvp")?.First(),
                    Status = GetEmployeeVettingStatusZalreRo(GetEmployeeAttributeList(employee.profile_info, "provider_vetting_status")?.First()),
                    AppUserName = GetEmployeeAttribute(employee.profile_info, "username"),
                    AppPassword = GetEmployeeAttribute(employee.profile_info, "password"),
                    FirstName = GetEmployeeAttribute(employee.profile_info, "first_name"),
                    LastName = GetEmployeeAttribute(employee.profile_info, "last_name"),
                    MobilePhone = GetEmployeeAttribute(employee.profile_info, "mobile_phone"),
                    Email = GetEmployeeAttribute(employee.profile_info, "email_address"),
                    CommunicationPreference = GetContactPreferenceZalreRo(GetEmployeeAttributeList(employee.profile_info, "pref_contact")?.First()),
                    Address1 = GetEmployeeAttribute(employee.profile_info, "address_line_1"),
                    City = GetEmployeeAttribute(employee.profile_info, "city"),
                    StateDesc = state,
                    PostalCode = GetEmployeeAttribute(employee.profile_info, "zip_code"),
                    PositionsList = GetEmployeeAttributeList(employee.profile_info, "lf_skills"),
                    CredentialsList = GetEmployeeAttributeList(employee.profile_info, "lf_credentials"),
                    MaxTravelDistance = GetEmployeeAttribute(employee.profile_info, "radius"),
                    EmployeeId = GetEmployeeAttribute(employee.profile_info, "ext_employee_id"),
                    Address2 = GetEmployeeAttribute(employee.profile_info, "address_line_2"),
                    RecentApplicationDate = GetTimeZoneTimeWithFormat(GetEmployeeAttribute(employee.profile_info, "application_date"), "MMddyyyy"),
                    RecentWorkedDate = GetTimeZoneTimeWithFormat(GetEmployeeAttribute(employee.profile_info, "last_worked_date"), "MMddyyyy")
                };
        }

        #region overrides
        /// <summary>
        /// Logs in with the stored credentials, then uses the login token to fetch attribute
        /// definitions for four realms. Both responses are kept in fields that APIMethodWrapper
        /// reads for its error text.
        /// </summary>
        public bool InitializeAPI()
        {
            try
            {
                RestAPI.Models.DeserializedWebResponse<LogInResponse> deserializedLogInResponse = api.LogIn(
                    new LogInRequest
                    {
                        username = _username,
                        password = _password
                    });
                loginResponse = deserializedLogInResponse?.DeserializedResponse;

                RestAPI.Models.DeserializedWebResponse<RestAPI.Models.GetAttributeListResponse> deserializedAttributeListResponse = api.GetAttributeList(
                    loginResponse?.token,
                    new RestAPI.Models.GetAttributeListRequest
                    {
                        realm_list = new[] { RestAPI.Models.GetAttributeListRequest.Realm.WORKER, RestAPI.Models.GetAttributeListRequest.Realm.DEPARTMENT, RestAPI.Models.GetAttributeListRequest.Realm.CONTACT, RestAPI.Models.GetAttributeListRequest.Realm.VENDOR }.Select(x => (int)x).ToArray()
                    });
                attributeListResponse = deserializedAttributeListResponse?.DeserializedResponse;

            }
            catch (Exception ex)
            {
                // An exception is stored for APIMethodWrapper to report, and the method returns
                // false.
                loginException = ex;
                return false;
            }

            return IsInitialized;
        }

        #endregion

        #region private methods
        /// <summary>
        /// The shared envelope for each public operation. In order, it rejects a null input,
        /// records the time zone, points the API at the endpoint, sets credentials, checks
        /// initialization, sets up JSON debug output once, runs the body, and fixes the response
        /// code and vendor.
        /// </summary>
        public O APIMethodWrapper<O>(BaseRequest input, Func<O> apiMethod,
            [CallerMemberName] string caller = "")
            where O : NorsaVex.Common.Models.Common.BaseResponse, new()
        {
            if (input == null)
            {
                return new O
                {
                    ResponseCode = "F",
                    ErrorDescription = "Unable to read input parameter."
                };
            }
            // The time zone is stored on the instance before the body runs, so each call replaces
            // the previous request's zone.
            zalreRoTimeZone = input.LocationTimeZone ?? "";
            api.SetUrl(input.VendorEndpoint);
            O response;
            try
            {
                SetLoginCredentials(input);
                // When initialization fails, the error text is chosen in this order: the login
                // message, the attribute-list message, the stored exception, then a generic
                // message.
                if (!TryInitialize)
                {
                    response = new O
                    {
                        ErrorDescription = !string.IsNullOrWhiteSpace(loginResponse?.message)
                            ? GetVendorError(loginResponse.message, caller)
                            : !string.IsNullOrWhiteSpace(attributeListResponse?.message)
                                ? GetVendorError(attributeListResponse.message, caller)
                                : !string.IsNullOrWhiteSpace(loginException?.Message)
                                    ? GetNorsaVexError("Exception: " + loginException.Message + "; Stack Trace: " +
                                                        loginException.StackTrace + ";")
                                    : GetNorsaVexError("Unable to initialize Web Service")
                    };
                }
                else
                {
                    // JSON debug output is set up only once per client instance, so later requests
                    // with different folder settings do not change it.
                    if (!jsonOutputFolderSet)
                    {
                        string jsonFolder = SetJsonOutputFolder(input.JSONOutput, input.JSONOutputFolder, input.CallerMethod);
                        api.SetJsonDebug(input.JSONOutput, jsonFolder, attributeListResponse);
                        jsonOutputFolderSet = true;
                    }

                    response = apiMethod.Invoke();
                }
            }
            catch (Exception ex)
            {
                // An exception from the body replaces its result with a fresh response carrying
                // the base exception's message.
                response = new O();
                response.ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message);
            }

            // An F set by the body is kept. Otherwise the code is S when ErrorDescription is blank
            // and F when it is not.
            if (response.ResponseCode != "F")
            {
                response.ResponseCode =
                    string.IsNullOrWhiteSpace(response?.ErrorDescription)
                        ? "S"
                        : "F";
            }

            // The vendor name is set on every response, whatever the body put there.
            response.Vendor = NorsaVex.Common.NorsaVexClient.pelleRaVendorName;
            return response;
        }

        /// <summary>
        /// Returns "" unless jsonOutput is exactly "Y", so "y" turns output off. It creates the
        /// base folder and returns base plus caller as the path, without creating that subfolder.
        /// </summary>
        private string SetJsonOutputFolder(string jsonOutput, string jsonOutputFolder, string caller)
        {
            if (string.IsNullOrWhiteSpace(jsonOutput) || jsonOutput != "Y")
                return "";

            try
            {
                if (!Directory.Exists(jsonOutputFolder))
                    Directory.CreateDirectory(jsonOutputFolder);
                jsonOutputFolder = Path.Combine(jsonOutputFolder, caller);
                return jsonOutputFolder;
            }
            catch (Exception)
            {
                // A directory error returns "", which turns JSON output off instead of failing the
                // call.
                return "";
            }
        }
        #endregion
    }
}
