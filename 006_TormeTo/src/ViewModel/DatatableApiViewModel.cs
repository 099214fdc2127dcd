namespace TormeTo.ViewModel
{
    /// <summary>
    /// The JSON a DataTables table loads by ajax: the rows (or, when the list failed, the error text)
    /// under "data".
    /// </summary>
    public class DatatableApiViewModel<T>
    {
        public T data { get; set; }

        public DatatableApiViewModel(T data)
        {
            this.data = data;
        }
    }
}
