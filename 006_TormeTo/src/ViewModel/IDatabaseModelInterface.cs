/*
 * Contract exposing a read-only table name for implementing models.
 */
namespace TormeTo.ViewModel
{
    public interface IDatabaseModelInterface
    {
        string TableName { get;}
    }
}
