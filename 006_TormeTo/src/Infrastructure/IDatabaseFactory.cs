/*
 * Supplies a TormeToContext through Get and, extending IDisposable, can be disposed.
 */
using System;
using TormeTo.Databases;

namespace TormeTo.Infrastructure
{
    public interface IDatabaseFactory : IDisposable
    {
        TormeToContext Get();
    }
}
