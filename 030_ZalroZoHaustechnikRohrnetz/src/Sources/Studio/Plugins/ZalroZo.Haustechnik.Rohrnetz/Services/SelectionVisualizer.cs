/*
 * Keeps one process-wide set of graphic objects marked as selected: callers add objects one at a
 * time, remove several at once and read the set back. As a hash set, it holds an object only once,
 * however often it is added.
 */
using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Die Grafikobjekte, die in der Zeichnung als ausgewählt hervorgehoben sind.
    /// </summary>
    public class SelectionVisualizer
    {
        private static readonly SelectionVisualizer _instance = new SelectionVisualizer();
        private readonly HashSet<CadGraphicObject> _selectedCadObjects = new HashSet<CadGraphicObject>();

        public static SelectionVisualizer Instance
        {
            get { return _instance; }
        }

        public IEnumerable<CadGraphicObject> SelectedCadObjects
        {
            // Returns the live set, not a copy, so readers see later changes; adding or removing
            // while enumerating it throws.
            get { return _selectedCadObjects; }
        }

        public void AddSelectedCadObject(CadGraphicObject graphicObject)
        {
            _selectedCadObjects.Add(graphicObject);
        }

        public void RemoveSelectedCadObjects(IEnumerable<CadGraphicObject> graphicObjects)
        {
            foreach (CadGraphicObject graphicObject in graphicObjects)
            {
                // Removing an object the set lacks is ignored.
                _selectedCadObjects.Remove(graphicObject);
            }
        }
    }
}
