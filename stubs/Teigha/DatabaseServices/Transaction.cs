// Stand-in for Teigha.DatabaseServices.Transaction (ODA Teigha .NET, not served by any registry). The stand-in's
// database keeps no objects, so a transaction has nothing to commit or to roll back: Commit and Dispose only end it.
using System;

namespace Teigha.DatabaseServices
{
    /// <summary>
    /// A transaction on a drawing database; ends with <see cref="Commit"/> or, without it, with <see cref="Dispose"/>.
    /// </summary>
    public class Transaction : IDisposable
    {
        internal Transaction()
        {
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }
}
