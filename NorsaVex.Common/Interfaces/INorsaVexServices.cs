/*
 * Declares the contract for service operations covering login sync, employee and customer sync,
 * work orders with their employee assignments, shifts and interest lists, and SQS event messages.
 * Each member takes one request object, a few also take optional flags, and returns a response
 * type from the imported model namespaces. Callers coded against this interface depend only on
 * these request and response shapes, not on any implementing class.
 */
using NorsaVex.Common.Models.SyncEmployee;
using NorsaVex.Common.Models.CustomerContact;
using SyncCustomerContactRequest = NorsaVex.Common.Models.CustomerContact.SyncCustomerContactRequest;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.WorkOrder;
using NorsaVex.Common.Models.SQS;

namespace NorsaVex.Common.Interfaces
{
    public interface INorsaVexServices
    {
        SyncLoginPasswordResponse SyncLoginPassword(SyncLoginPasswordRequest input);
        SyncLoginCredentialsResponse SyncLoginCredentials(SyncLoginCredentialsRequest input);

        SyncEmployeeResponse SyncEmployee(SyncEmployeeRequest input);
        SyncCustomerContactDumpResponse SyncCustomerContactDump(
            SyncCustomerContactDumpRequest input);
        SyncEmployeeDumpResponse SyncEmployeeDump(SyncEmployeeDumpRequest input);
        SyncCustomerDumpResponse SyncCustomerDump(SyncCustomerDumpRequest input);
        SyncCustomerResponse SyncCustomer(SyncCustomerRequest input);
        SyncCustomerContactResponse SyncCustomerContact(SyncCustomerContactRequest input);
        SyncOfficeasAdminUserResponse SyncOfficeasAdminUser(SyncOfficeasAdminUserRequest input);

        /// <summary>
        /// The false default for isInterest applies when a caller invokes this member through the
        /// interface type. An implementing class's own defaults only take effect when it is called
        /// through that class type, so interface callers that omit the flag always pass false.
        /// </summary>
        CreateWorkOrderResponse CreateWorkOrder(CreateWorkOrderRequest input,bool isInterest = false);
        CreateWorkOrderResponse CreatePastWorkOrder(CreateWorkOrderRequest input, bool isInterest = false);
        /// <summary>
        /// The interest variants reuse the same CreateWorkOrderRequest and CreateWorkOrderResponse
        /// types as the general create methods above, but they take no isInterest flag of their
        /// own.
        /// </summary>
        CreateWorkOrderResponse CreateInterestWorkOrder(CreateWorkOrderRequest input);
        CreateWorkOrderResponse CreatePastInterestWorkOrder(CreateWorkOrderRequest input);
        /// <summary>
        /// Both flags default to false for interface callers. Optional arguments fill from the left
        /// by position, so a caller that wants only overrideGetTimePay must either name it or pass
        /// isInterest explicitly.
        /// </summary>
        UpdateWorkOrderResponse UpdateWorkOrder(UpdateWorkOrderRequest input, bool isInterest = false, bool overrideGetTimePay = false);
        UpdateWorkOrderResponse UpdateInterestWorkOrder(UpdateWorkOrderRequest input);
        UpdateWorkOrderPickListResponse UpdateWorkOrderPickList(UpdateWorkOrderPickListRequest input);
        GetWorkOrderQualifiedEmployeesResponse GetWorkOrderQualifiedEmployees(GetWorkOrderQualifiedEmployeesRequest input);
        GetWorkOrderAssignedEmployeesResponse GetWorkOrderAssignedEmployees(GetWorkOrderAssignedEmployeesRequest input);
        AssignEmployeetoWorkOrderResponse AssignEmployeetoWorkOrder(AssignEmployeetoWorkOrderRequest input);
        RemoveEmployeefromWorkOrderResponse RemoveEmployeefromWorkOrder(RemoveEmployeefromWorkOrderRequest input);
        GetSQSEventMessagesResponse GetSQSEventMessages(GetSQSEventMessagesRequest input);
        /// <summary>
        /// ValidateOfficeSQS reuses the GetSQSEventMessages request and response types, so it
        /// accepts and returns the same shapes as GetSQSEventMessages.
        /// </summary>
        GetSQSEventMessagesResponse ValidateOfficeSQS(GetSQSEventMessagesRequest input);
        DeleteSQSEventMessagesResponse DeleteSQSEventMessages(DeleteSQSEventMessagesRequest input);
        EmployeeCheckInOutByStaffResponse EmployeeCheckInOutByStaff(EmployeeCheckInOutByStaffRequest input);
        GetWorkOrderNotifiedEmployeesResponse GetWorkOrderNotifiedEmployees(GetWorkOrderNotifiedEmployeesRequest input);
        GetWorkOrderInterestedEmployeesResponse GetWorkOrderInterestedEmployees(GetWorkOrderInterestedEmployeesRequest input);
        GetWoEmployeeShiftHoursWorkedResponse GetWoEmployeeShiftHoursWorked(GetWoEmployeeShiftHoursWorkedRequest input);
        GetWoEmployeeShiftDetailsResponse GetWoEmployeeShiftDetails(GetWoEmployeeShiftDetailsRequest input);
        GetWoEmployeeShiftDetailsbyRequestIdResponse GetWoEmployeeShiftDetailsbyRequestId(GetWoEmployeeShiftDetailsbyRequestIdRequest input);
        DeclineInterestedEmployeesResponse DeclineInterestedEmployees(DeclineInterestedEmployeesRequest input);
        RemoveInterestedEmployeesResponse RemoveInterestedEmployees(RemoveInterestedEmployeesRequest input);
        EmployeeHoursVerifiedbyStaffResponse EmployeeHoursVerifiedbyStaff(EmployeeHoursVerifiedbyStaffRequest input);
        CancelWorkOrderResponse CancelWorkOrder(CancelWorkOrderRequest input);
        CancelInterestWorkOrderResponse CancelInterestWorkOrder(CancelInterestWorkOrderRequest input);
        GetEmployeeDetailsResponse GetEmployeeDetails(GetEmployeeDetailsRequest input);
        UpdateWorkOrderEmployeesResponse UpdateWorkOrderEmployees(
            UpdateWorkOrderEmployeesRequest input);
        GetSmartLinkResponse GetSmartLink(GetSmartLinkRequest input);
        ParseRepeatWoResponse ParseRepeatWo(ParseRepeatWoRequest input);
        GetAPIUserInfoResponse GetAPIUserInfo(GetAPIUserInfoRequest inputinput);
    }
}
