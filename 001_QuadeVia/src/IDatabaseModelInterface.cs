/*
 * Implementers expose a read-only table name string through this one-member interface.
 */
namespace QuadeVia
{
    public interface IDatabaseModelInterface
    {
        string TableName { get; }
    }
}
