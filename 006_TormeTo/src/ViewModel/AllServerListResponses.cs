namespace TormeTo.ViewModel
{
    // Responses of the all-server list jobs, beside UploadClientServerBranchListResponse and
    // GenerateAllActiveBranchListFileResponse: the generated file's path, or the upload's outcome.

    public class GenerateAllActiveCompanyListFileResponse : MethodResponse
    {
        public string CompanyListFilePath { get; set; }
    }

    public class GenerateAllActiveUserListFileResponse : MethodResponse
    {
        public string UserListFilePath { get; set; }
    }

    public class GenerateCounterAllocationHistoryResponse : MethodResponse
    {
        public string CounterAllocationHistoryFilePath { get; set; }
    }

    public class UploadClientServerCompanyListResponse : MethodResponse
    {
    }

    public class UploadClientServerUserListResponse : MethodResponse
    {
    }

    public class UploadClientServerCounterHistoryListResponse : MethodResponse
    {
    }

    /// <summary>How many times the counter allocation history patch has run (Miscellaneous row).</summary>
    public class GetCounterAllocationHistoryPatchStatusResponse : MethodResponse
    {
        public int RunCount { get; set; }
    }

    /// <summary>How many times the first-allocation patch of Dalvitor counters has run (Miscellaneous row).</summary>
    public class GetDalvitorCounterFirstAllocationPatchStatusResponse : MethodResponse
    {
        public int RunCount { get; set; }
    }
}
