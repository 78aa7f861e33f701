using System;

namespace ZalroZo.CadApi.DatabaseHandling
{
    /// <summary>
    /// Führt Änderungen an der Zeichnung als eine Transaktion aus. Die Zeichnung hält ihre Objekte im Speicher, wo jede
    /// Änderung sofort gilt: die Aktion wird ausgeführt.
    /// </summary>
    public static class TransactionManager
    {
        public static void Execute(Action action)
        {
            action();
        }
    }
}
