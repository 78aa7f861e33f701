/*
 * Backs a symbol library view. It loads the library's symbols once, on first use, and applies
 * click counts read from an XML file. It exposes them either grouped for display or filtered by a
 * search text. Changes to the search text, the favourites or the trade's selected layer raise a
 * change notification for that list, so the view reads it again. Inserting a symbol puts it first
 * in the active list and repositions it among the favourites. Click counts are then written back
 * through XmlSymbolStreamReader, which keeps at most 200 positive counts in a per-user file.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml;
    using System.Xml.Linq;

    using Talrovel.Util.Patterns.MVVM;
    using ZalroZo.Haustechnik.GewerkModel;
    using ZalroZo.Haustechnik.Rohrnetz.LayerModel;
    using ZalroZo.Haustechnik.SymbolManagement;
    using Talrovel.Symbols;

    public class SymbolLibraryViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// InsertSymbol keeps at most one entry per runtime type in this list, newest first.
        /// </summary>
        public IEnumerable<object> ActiveSymbols
        {
            get
            {
                return this._activeSymbols;
            }
        }

        public ICommand CommandClearFavourites { get; private set; }

        public ICommand CommandClearSymbolFilterKeyWord { get; private set; }

        public ICommand CommandInsertSymbol { get; private set; }

        public ObservableCollection<Symbol> FavouriteSymbols { get; private set; }

        public string SymbolFilterKeyWord
        {
            get
            {
                return this._SymbolFilterKeyWord;
            }

            set
            {
                this._SymbolFilterKeyWord = value;
                // Notifies both the keyword and the dependent list, since
                // SymbolFilteredAndGroupedByManufacturer reads this value.
                this.OnPropertyChanged("SymbolFilterKeyWord");
                this.RefreshSymbols();
            }
        }

        /// <summary>
        /// Die Symbole der Bibliothek für ihre Anzeige: ohne Suchbegriff nach ihren Gruppen, mit Suchbegriff die Symbole, die ihn enthalten.
        /// </summary>
        public IEnumerable<object> SymbolFilteredAndGroupedByManufacturer
        {
            get
            {
                // A null, empty or whitespace-only keyword gives groups filtered by DinMode.
                // Otherwise the result is a flat list of matching symbols drawn from all symbols,
                // regardless of DinMode.
                return string.IsNullOrWhiteSpace(this.SymbolFilterKeyWord)
                           ? this.GetManufacturerSymbolGroups().Cast<object>()
                           : this.GetManufacturerSymbolGroups(this.SymbolFilterKeyWord);
            }
        }

        /// <summary>
        /// Chooses what the grouped view shows. True, as set in the constructor, keeps symbols
        /// whose StartGruppe does not end with the editor group; false keeps only those that do.
        /// Setting it raises no notification, so the view only changes on the next refresh.
        /// </summary>
        public bool DinMode { get; set; }

        public bool DinSymbolsExist
        {
            get
            {
                // False while no trade view model is present.
                return this._gewerk != null && this._gewerk.Layers.DinLayerExists();
            }
        }

        public void ClearFavourites()
        {
            // Removes one item at a time, so each removal raises its own CollectionChanged and
            // re-notifies the displayed list.
            while (this.FavouriteSymbols.Any())
            {
                this.FavouriteSymbols.RemoveAt(0);
            }

            // The symbols' click counts are written as they stand; emptying the favourites does
            // not alter them.
            this._symbolReader.WriteSymbolClicks(this.GetManufacturerSymbols());
            this.RefreshSymbols();
        }

        public void ClearSymbolFilterKeyWord()
        {
            this.SymbolFilterKeyWord = string.Empty;
        }

        public void InsertSymbol(Symbol sym)
        {
            this.InsertSymbol(sym, false);
        }

        public void InsertSymbol(Symbol symbol, bool activateSymbol)
        {
            // Matches by runtime type, not identity: a symbol of the same class already in the
            // list is replaced.
            var activeSymbol = this._activeSymbols.FirstOrDefault(model => model.GetType() == symbol.GetType());
            if (activeSymbol != null)
            {
                this._activeSymbols.Remove(activeSymbol);
            }

            this._activeSymbols.Insert(0, symbol);

            // Removing first keeps the symbol from appearing twice. Editor-group symbols then go
            // to the end and others to the front, so favourites A, B plus a non-editor C give C,
            // A, B.
            this.FavouriteSymbols.Remove(symbol);
            this.FavouriteSymbols.Insert(
                symbol.StartGruppe.EndsWith(Symbol.EditorSymbolGroup) ? this.FavouriteSymbols.Count : 0,
                symbol);

            this._symbolReader.WriteSymbolClicks(this.GetManufacturerSymbols());
            if (activateSymbol)
            {
                // Only the command path passes true; the one-argument overload only records the
                // symbol.
                symbol.Activate(this._gewerk.CommandForwarders);
            }
        }

        public SymbolLibraryViewModel(XmlSymbolStreamReader symbolReader)
        {
            this._symbolReader = symbolReader;
            // Deferred, so the library is read and click counts are applied on first access, which
            // CreateFavourites triggers below.
            this._herstellerSymbole = new Lazy<IEnumerable<Symbol>>(
                () =>
                    {
                        var symbols = SymbolLibrary.Instance.Symbols;
                        symbolReader.ReadSymbolClicks(symbols);
                        return symbols;
                    });

            this._activeSymbols = new ObservableCollection<object>();
            // Must come after the reader and lazy symbols are assigned, because it reads the
            // symbols.
            this.CreateFavourites();

            this._gewerk = SymbolManagementHelpers.GetSymbolEnumerationEntry(HaustechnikGewerkEnum.Rohrnetz)
                .GewerkViewModel;

            this.CommandClearSymbolFilterKeyWord = new DelegateCommand(_ => this.ClearSymbolFilterKeyWord());
            // Insertions through the command always activate the symbol with the trade's command
            // forwarders.
            this.CommandInsertSymbol = new DelegateCommand(sym => this.InsertSymbol(sym as Symbol, true));
            this.CommandClearFavourites = new DelegateCommand(_ => this.ClearFavourites());

            this.DinMode = true;

            this._gewerk.PropertyChanged += this.Instance_PropertyChanged;
            this._gewerk.SelectedLayerChanged += this._gewerk_SelectedLayerChanged;
        }

        private void CreateFavourites()
        {
            this.FavouriteSymbols = new ObservableCollection<Symbol>();
            // Any favourites change re-notifies the displayed symbol list rather than a favourites
            // property.
            this.FavouriteSymbols.CollectionChanged +=
                (s, e) => this.OnPropertyChanged("SymbolFilteredAndGroupedByManufacturer");
            var favouritesBuilder = this.FavouriteSymbols;
            // OrderBy is stable and ascending, so lower counts come first. The two passes then put
            // every non-editor symbol ahead of every editor-group one. Example: non-editor X with
            // 5 clicks, editor Y with 1 and non-editor Z with 2 give the order Z, X, Y.
            var sortedSymbols = this.GetManufacturerSymbols().OrderBy(sym => sym.ClickCount);

            sortedSymbols.Where(sym => !sym.StartGruppe.EndsWith(Symbol.EditorSymbolGroup)).ToList()
                .ForEach(
                    favouritesBuilder.Add);
            sortedSymbols.Where(sym => sym.StartGruppe.EndsWith(Symbol.EditorSymbolGroup)).ToList()
                .ForEach(
                    favouritesBuilder.Add);
        }

        private IEnumerable<SymbolGroupContainer> GetManufacturerSymbolGroups()
        {
            var manufacturerSymbols = this.DinMode
                                          ? this.GetManufacturerSymbols().Where(
                                              m => !m.StartGruppe.EndsWith(Symbol.EditorSymbolGroup))
                                          : this.GetManufacturerSymbols().Where(
                                              m => m.StartGruppe.EndsWith(Symbol.EditorSymbolGroup));

            // Groups by the Group key in first-seen order, ordering each group's symbols by
            // ascending click count.
            return from sym in manufacturerSymbols
                   group sym by sym.Group
                   into grouping
                   select
                       new SymbolGroupContainer { Group = grouping.Key, Symbols = grouping.OrderBy(gg => gg.ClickCount) };
        }

        private IEnumerable<Symbol> GetManufacturerSymbolGroups(string symbolFilterKeyword)
        {
            List<Symbol> symbols = new List<Symbol>();

            // A semicolon makes every part required (AND). Without one, the text is split into
            // space-separated words and any single match suffices (OR). For example, "a;b" needs
            // both parts, while "a b" needs either.
            if (symbolFilterKeyword.Contains(";"))
            {
                // Empty parts are kept, and an empty part is found at index 0 of any text, so "a;"
                // behaves like "a".
                var splittedFilter = symbolFilterKeyword.Split(';');

                IEnumerable<Symbol> allOfkeywords = this.GetManufacturerSymbols().Where(
                    sym =>
                        splittedFilter.All(
                            keyword =>
                                sym.SearchableContent.IndexOf(
                                    keyword.Trim().ToLower(),
                                    System.StringComparison.OrdinalIgnoreCase) >= 0));

                symbols.AddRange(allOfkeywords);
            }
            else
            {
                IEnumerable<Symbol> anyOfkeywords = this.GetManufacturerSymbols().Where(
                    sym =>
                        symbolFilterKeyword.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                            .Any(
                                keyword =>
                                    sym.SearchableContent.IndexOf(
                                        keyword.Trim().ToLower(),
                                        System.StringComparison.OrdinalIgnoreCase) >= 0));

                symbols.AddRange(anyOfkeywords);
            }

            return symbols;
        }

        private IEnumerable<Symbol> GetManufacturerSymbols()
        {
            return this._herstellerSymbole.Value;
        }

        private void HaustechnikChanged()
        {
            // No refresh happens while the trade has no selected layer.
            if (this._gewerk.SelectedLayer == null)
            {
                return;
            }

            this.RefreshSymbols();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised for every property change of the trade view model, whatever its name; only a
            // change named Haustechnik goes on to refresh the list.
            this.OnPropertyChanged("DinSymbolsExist");

            if (e.PropertyName != "Haustechnik")
            {
                return;
            }

            this.HaustechnikChanged();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler unsubscribing between the check and the call cannot
            // leave it null.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RefreshSymbols()
        {
            this.OnPropertyChanged("SymbolFilteredAndGroupedByManufacturer");
        }

        private void _gewerk_SelectedLayerChanged(object sender, System.EventArgs e)
        {
            this.HaustechnikChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private ZalroZo.Haustechnik.GewerkModel.GewerkViewModel _gewerk;
        private readonly XmlSymbolStreamReader _symbolReader;
        private readonly ObservableCollection<object> _activeSymbols;
        private readonly Lazy<IEnumerable<Symbol>> _herstellerSymbole;
        private string _SymbolFilterKeyWord;
    }

    public class XmlSymbolStreamReader
    {
        private readonly ZalroZo.Engine.Infos.IApplicationInfo _applicationInfo;

        private string SymbolClickFile
        {
            get
            {
                // A per-user file under the application's local app data path.
                return Path.Combine(this._applicationInfo.PersonalLocalAppdataPath, "SymbolClicks.xml");
            }
        }

        public void ReadSymbolClicks(IEnumerable<Symbol> herstellerSymbole)
        {
            if (!File.Exists(this.SymbolClickFile))
            {
                // Without the file, every count stays as the library set it.
                return;
            }

            try
            {
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external entities.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(this.SymbolClickFile, settings))
                {
                    var loaded = XDocument.Load(reader).Descendants("Symbol");

                    foreach (var symbolElement in loaded)
                    {
                        // An element lacking the Id or ClickCount attribute throws here. The empty
                        // catch then ends reading, keeping the counts already set.
                        var symbolId = symbolElement.Attribute("Id").Value;
                        var symbol = herstellerSymbole.FirstOrDefault(s => s.ID == symbolId);
                        if (symbol == null)
                        {
                            // Ids with no matching library symbol are skipped.
                            continue;
                        }

                        int value = 0;
                        // A non-numeric count leaves value at 0, so that symbol's count becomes 0.
                        int.TryParse(symbolElement.Attribute("ClickCount").Value, out value);
                        symbol.ClickCount = value;
                    }
                }
            }
            catch
            {
            }
        }

        public void WriteSymbolClicks(IEnumerable<Symbol> herstellerSymbole)
        {
            var xdoc = new XDocument();
            var element = new XElement("Symbolliste");

            // Keeps only positive counts, highest first, at most 200. With 250 counted symbols,
            // only the top 200 are saved, and ties keep their source order.
            herstellerSymbole.Where(s => s.ClickCount > 0).OrderByDescending(s => s.ClickCount).Take(200).ToList().ForEach(
                sym => { element.Add(sym.GetClickInfo()); });

            xdoc.Add(element);

            // Creates the folder if it is absent, and does nothing if it exists, so that Save can
            // write on a first run.
            Directory.CreateDirectory(this._applicationInfo.PersonalLocalAppdataPath);
            xdoc.Save(this.SymbolClickFile);
        }

        public XmlSymbolStreamReader(ZalroZo.Engine.Infos.IApplicationInfo applicationInfo)
        {
            // Only stores the info; the file path is rebuilt on each access.
            this._applicationInfo = applicationInfo;
        }
    }
}
