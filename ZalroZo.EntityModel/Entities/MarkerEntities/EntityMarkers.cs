/*
 * Holds one shared set of markers in two separate lists, selection and highlight, reached through
 * the static Current instance. Markers are appended in the order given, and duplicates are kept.
 * Highlight markers can be removed one at a time, but selection markers can only be cleared all at
 * once.
 */
using System.Collections.Generic;

namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Die Markierungen, die gerade in den Zeichnungen gezeigt werden: Auswahl und Hervorhebung.
    /// </summary>
    public class EntityMarkers
    {
        /// <summary>
        /// Every caller of Current works on this single instance and its lists.
        /// </summary>
        private static readonly EntityMarkers _current = new EntityMarkers();
        private readonly List<MarkerEntity> _selectionMarkers = new List<MarkerEntity>();
        private readonly List<MarkerEntity> _highlightMarkers = new List<MarkerEntity>();

        public static EntityMarkers Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Returns the live list, so adding a marker while it is being enumerated throws an
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<MarkerEntity> SelectionMarkers
        {
            get { return _selectionMarkers; }
        }

        public IEnumerable<MarkerEntity> HighlightMarkers
        {
            get { return _highlightMarkers; }
        }

        public void AddSelectionMarker(MarkerEntity marker)
        {
            _selectionMarkers.Add(marker);
        }

        public void AddHighlightMarker(MarkerEntity marker)
        {
            _highlightMarkers.Add(marker);
        }

        public void RemoveHighlightMarker(MarkerEntity marker)
        {
            // Removes only the first equal occurrence, so a marker added twice stays listed once;
            // a marker that is not in the list changes nothing.
            _highlightMarkers.Remove(marker);
        }

        public void ClearSelectionMarkers()
        {
            _selectionMarkers.Clear();
        }
    }
}
