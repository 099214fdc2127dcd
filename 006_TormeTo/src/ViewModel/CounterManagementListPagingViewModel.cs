namespace TormeTo.ViewModel
{
    /// <summary>
    /// The paging block of the counter management list: page number and the count of all
    /// visible sites before paging.
    /// </summary>
    public class CounterManagementListPagingViewModel
    {
        public PagingViewModel.Paging Paging { get; set; }
    }
}
