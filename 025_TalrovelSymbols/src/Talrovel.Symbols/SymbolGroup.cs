using System.Runtime.InteropServices;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Fixed after construction. The ID also names the group folder: 7 becomes GROUP_007 in
    /// SymbolLib.Load. Name may be null, and Symbol.StartGruppe treats that as empty.
    /// </summary>
    [ComVisible(false)]
    public class SymbolGroup
    {
        #region Properties

        /// <summary>
        /// Die ID der Gruppe
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// Der lesbare Name der Gruppe
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Die Sortierung in der Symbolbibliothek
        /// </summary>
        public int Order
        {
            get { return order; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Erstellt ein SymbolGroup Objekt anhand sämtlicher Parameter.
        /// </summary>
        /// <param name="id">ID der Gruppe (Nummer)</param>
        /// <param name="name">Der lesbare Name der Gruppe</param>
        /// <param name="order">Sortierung in der Symbolbibliothek</param>
        public SymbolGroup(int id, string name, int order)
        {
            this.id = id;
            this.name = name;
            this.order = order;
        }

        #endregion

        #region Nonpublic fields

        private int id;
        private string name;
        private int order;

        #endregion
    }
}
