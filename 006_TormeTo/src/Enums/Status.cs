/*
 * Status codes returned to clients, plus helpers that wrap them in responses. Status is a closed
 * set: its private constructor means only the static fields exist, each pairing a numeric code
 * with a message. StatusResponse sends a Status either inside an AWLResult envelope as an HTTP
 * response or directly as MVC JSON.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Runtime.Serialization;
using System.Web.Mvc;

namespace TormeTo.Enums
{
    /// <summary>
    /// Codes are grouped by range: 0, 500 and 10000 to 10003 are generic; the 20000s are branch,
    /// 30000s counter, 40000s user and 50000s company; 60000 onward covers uploads and record
    /// edits. Each code currently appears once.
    /// </summary>
    public sealed class Status
    {
        /// <summary>
        /// Code and Message are public readonly fields, so serializers that include public fields
        /// put both into the response body.
        /// </summary>
        public readonly int Code;
        public readonly string Message;

        /// <summary>
        /// Being private, this keeps the set closed to the static fields. Equals is not overridden,
        /// so two Status values are equal only when they are the same field.
        /// </summary>
        private Status(int code, String msg)
        {
            Code = code;
            Message = msg;
        }

        public string GetMessage()
        {
            return Message;
        }

        public int GetCode()
        {
            return Code;
        }

        public string GetFullStatus()
        {
            // Joins code and message with no separator: OK gives "0OK" and INTERNAL_SERVER_ERROR
            // gives "500Internal Server Error".
            return Code.ToString() + Message;
        }


        /// <summary>
        /// Codes are sent to clients, so existing values must not change.
        /// </summary>
        static public readonly Status
            //Generic Status
            OK = new Status(0, "OK"),
            INTERNAL_SERVER_ERROR = new Status(500, "Internal Server Error"),
            INVALID_SERIAL_NUMBER = new Status(10000, "Invalid Serial Number"),
            UNAUTHORIZED = new Status(10001, "Unauthorized"),
            INVALID_INPUT = new Status(10002, "Invalid Input"),

            //Branch Response
            BRANCH_NOT_FOUND = new Status(20000, "Branch not found"),
            BRANCH_EXISTS = new Status(20001, "Branch Exists"),
            BRANCH_OPERATING_HOUR_CONFIGURE_FAILED = new Status(20002, "Branch operating hour configure failed"),
            BRANCH_ADD_SPECIAL_OPERATING_HOUR_FAILED = new Status(20003, "Branch add special operating hour failed"),
            BRANCH_DELETE_SPECIAL_OPERATING_HOUR_FAILED = new Status(20004, "Branch delete special operating hour failed"),
            BRANCH_SPECIAL_OPERATING_HOUR_EXISTS = new Status(20005, "Branch special operating hour exists"),
            BRANCH_REMOVE_SPECIAL_OPERATING_HOUR_FAILED = new Status(20006, "Branch remove special operating hour failed"),
            BRANCH_SPECIAL_OPERATING_HOUR_NOT_EXISTS = new Status(20007, "Branch special operating hour not exists"),
            BRANCH_NOT_BELONG_TO_COMPANY = new Status(20008, "Branch does not belong to the company"),
            BRANCH_CREATE_FAILED = new Status(20009, "Create new branch failed"),
            BRANCH_DELETE_FAILED = new Status(20010, "Site delete failed"),
            BRANCH_DELETE_SUCCESSFUL = new Status(20011, "Site delete successful"),
            BRANCH_TAG_CREATE_FAILED = new Status(20012, "Site tag creation failed"),

            //Counter Response
            COUNTER_NOT_FOUND = new Status(30000, "Counter not found."),
            COUNTER_CONFIGURED_PREVIOUSLY = new Status(30001, "Counter has been configured previously."),
            COUNTER_ADD_FAILED = new Status(30002, "Add counter failed."),
            COUNTER_ADD_REMARKS_FAILED = new Status(30003, "Add counter remarks failed."),
            COUNTER_DEMO_ACCOUNT_UNABLE_ADD_REMARKS = new Status(30004, "Demo account is not allowed to add remarks."),
            COUNTER_UPDATE_FAILED = new Status(30005, "Update counter failed."),
            COUNTER_BELONG_TO_ANOTHER_RESELLER = new Status(30006, "Counter belongs to another reseller. Please contact support@helpdesk.example."),
            COUNTER_IS_NOT_SUPPORTED = new Status(30007, "Counter is not supported anymore. Kindly contact fensatix to upgrade your counter to 3D"),

            //User Response
            USER_NOT_EXISTS = new Status(40000, "User not exists"),
            USER_NOT_BELONG_TO_COMPANY = new Status(40001, "User does not belong to company"),
            USER_IS_SUPER_ADMIN = new Status(40002, "User is super admin"),
            USER_EXISTS = new Status(40003, "User existed"),
            USER_REGISTRATION_FAILED = new Status(40004, "Registration Failed"),
            USER_UPDATE_FAILED = new Status(40005, "User update failed"),
            USER_UPDATE_FAILED_RESELLER_NOT_FOUND = new Status(40006, "Invalid reseller ID"),

            //Company Response
            COMPANY_NOT_EXISTS = new Status(50000, "Company not exists"),
            COMPANY_NAME_CHANGE_FAILED = new Status(50001, "Company name change failed"),
            COMPANY_EXISTS = new Status(50002, "Company existed"),

            UploadFailed = new Status(60000, "File upload failed"),
            InsertFeatureRequestFailed = new Status(60001, "Insert feature request failed"),
            UpdateFeatureRequestFailed = new Status(60002, "Update feature request failed"),
            DeleteFeatureRequestFailed = new Status(60003, "Delete feature request failed"),

            InsertSalesLeadFailed = new Status(60004, "Insert sales lead failed"),
            UpdateSalesLeadFailed = new Status(60005, "Update sales lead failed"),
            DeleteSalesLeadFailed = new Status(60006, "Delete sales lead failed"),
            DeleteSalesLeadFailedNotAuthorised = new Status(600061, "Delete sales lead failed, not authorised"),

            InsertReturnMerchandiseAuthorisationFailed = new Status(60007, "Insert RMA failed"),
            UpdateReturnMerchandiseAuthorisationFailed = new Status(60008, "Update RMA failed"),
            DeleteReturnMerchandiseAuthorisationFailed = new Status(60009, "Delete RMA failed"),

            InsertProjectTrackerFailed = new Status(60010, "Insert project tracker failed"),
            UpdateProjectTrackerFailed = new Status(60011, "Update project tracker failed"),
            DeleteProjectTrackerFailed = new Status(60012, "Delete project tracker failed"),

            Delete_Failed = new Status(10003, "Delete Failed");

    }

    /// <summary>
    /// Two ways to send a Status: inside an HttpResponseMessage built from the request, or as an
    /// MVC JsonResult.
    /// </summary>
    public static class StatusResponse
    {
        public static System.Net.Http.HttpResponseMessage Respond(HttpRequestMessage request, Status status)
        {
            // The HTTP status is 200 for every Status, errors included, so the outcome travels
            // only in the wrapped Status under the member name result.
            return request.CreateResponse(HttpStatusCode.OK, new AWLResult<Status>{result = status});
        }

        public static JsonResult Respond(Status status)
        {
            // AllowGet lets the result be returned to GET requests, which MVC otherwise refuses
            // for JSON. The Status is the whole body here, with no result envelope.
            return new JsonResult { Data = status, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

    }

    /// <summary>
    /// Generic envelope whose single field, result, is marked as a data member, so data-contract
    /// serializers write it under that name.
    /// </summary>
    [DataContract]
    public class AWLResult<T>
    {
        [DataMember]
        public T result;
    }
}
