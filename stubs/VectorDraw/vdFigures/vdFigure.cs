// Stand-in for VectorDraw.Professional.vdFigures.vdFigure of VectorDraw Professional (not served by any registry):
// the properties every figure has (layer, line type, line weight, colour, user data) as the callers use them. The
// stand-in cannot read or write DWG/DXF and draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures.Figure2d;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>
    /// A figure of a layout, a block or (as attribute) a block reference. A new one has the layer's colour and line
    /// weight; a figure read from a file without a layer or line type is on layer "0" with line type ByLayer.
    /// </summary>
    public abstract class vdFigure : vdPrimary
    {
        private const string UserDataPrefix = "ud.";

        private const string FieldKey = "field";

        private Dictionary<string, string> _userData = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected vdFigure()
        {
            LineWeight = vdConstants.vdPrimaryStyles.LineweightStyles.LW_BYLAYER;
            Color = vdColor.ByLayer();
        }

        #region Properties

        public vdLayer Layer { get; set; }

        public vdLineType Linetype { get; set; }

        public vdConstants.vdPrimaryStyles.LineweightStyles LineWeight { get; set; }

        public vdColor Color { get; set; }

        /// <summary>
        /// The fields defined for the figure, or null.
        /// </summary>
        public vdPropertiesTable PropertiesTable { get; set; }

        /// <summary>
        /// The layout, block or block reference the figure belongs to (null until it is added to one).
        /// </summary>
        public vdPrimary BaseObjects { get; internal set; }

        /// <summary>
        /// The document of the owner; for a figure that has no owner, the document it was made for.
        /// </summary>
        public override vdDocument Document
        {
            get { return BaseObjects != null ? BaseObjects.Document : base.Document; }
            set { base.Document = value; }
        }

        #endregion

        public abstract enumFigure2DType getType();

        #region User data

        /// <summary>
        /// Stores the value as text under the key (keys ignore case); true and false are stored as "TRUE" and "FALSE",
        /// other values as their text in the current culture. Null removes the key.
        /// </summary>
        public void SetUserData(string key, object value)
        {
            if (value == null)
            {
                _userData.Remove(key);
            }
            else
            {
                _userData[key] = value is bool ? ((bool)value ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// The text stored under the key, or <paramref name="defaultValue"/> if there is none.
        /// </summary>
        public string GetStringValue(string key, string defaultValue)
        {
            string value;
            return _userData.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The same as <see cref="GetStringValue"/>.
        /// </summary>
        public string GetUserDataValue(string key, string defaultValue)
        {
            return GetStringValue(key, defaultValue);
        }

        /// <summary>
        /// Gives every field of the <see cref="PropertiesTable"/> an entry in the user data (empty where the figure
        /// has no value for it yet). False if the figure has no properties table.
        /// </summary>
        public bool ApplyDefinedProperties()
        {
            if (PropertiesTable == null)
            {
                return false;
            }

            foreach (string fieldName in PropertiesTable.FieldNames)
            {
                if (!_userData.ContainsKey(fieldName))
                {
                    _userData[fieldName] = string.Empty;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// A copy of the figure for the given document, on the same layer and line type, owned by nothing yet.
        /// </summary>
        public vdFigure Clone(vdDocument document)
        {
            var clone = (vdFigure)MemberwiseClone();
            clone._userData = new Dictionary<string, string>(_userData, StringComparer.OrdinalIgnoreCase);
            clone._clientData = new Dictionary<object, object>(_clientData);
            clone._extendedEntity = null;
            clone.BaseObjects = null;
            clone.Document = document;
            CompleteClone(clone, document);
            return clone;
        }

        /// <summary>
        /// VectorDraw recomputes what it draws of the figure; the stand-in keeps nothing to recompute.
        /// </summary>
        public void UpdateEntity()
        {
        }

        /// <summary>
        /// Gives the clone its own copies of what the figure holds by reference (points, attributes).
        /// </summary>
        protected virtual void CompleteClone(vdFigure clone, vdDocument document)
        {
        }

        #region Text form

        /// <summary>
        /// Names the figure's properties in the text form, each with how to give its text and how to set it from
        /// text (layers, line types and blocks are looked up in <paramref name="document"/>, added if missing).
        /// </summary>
        internal virtual void DescribeProperties(List<DocumentTextForm.Property> properties, vdDocument document)
        {
            properties.Add(new DocumentTextForm.Property("layer", () => Layer == null ? null : Layer.Name,
                value => Layer = document.LayerNamed(value)));
            properties.Add(new DocumentTextForm.Property("linetype", () => Linetype == null ? null : Linetype.Name,
                value => Linetype = document.LineTypeNamed(value)));
            properties.Add(new DocumentTextForm.Property("lineweight", () => ((int)LineWeight).ToString(CultureInfo.InvariantCulture),
                value => LineWeight = (vdConstants.vdPrimaryStyles.LineweightStyles)int.Parse(value, CultureInfo.InvariantCulture)));
            properties.Add(new DocumentTextForm.Property("color", () => Color == null ? null : Color.ToString(),
                value => Color = vdColor.Parse(value)));
        }

        /// <summary>
        /// Adds the figure's properties, the fields of its properties table and its user data to its line of the text form.
        /// </summary>
        internal void WriteProperties(DocumentTextForm.Record record)
        {
            var properties = new List<DocumentTextForm.Property>();
            DescribeProperties(properties, Document);
            foreach (DocumentTextForm.Property property in properties)
            {
                record.Add(property.Key, property.Get());
            }

            foreach (string fieldName in PropertiesTable == null ? new string[0] : PropertiesTable.FieldNames)
            {
                record.Add(FieldKey, fieldName);
            }

            foreach (KeyValuePair<string, string> userData in _userData)
            {
                record.Add(UserDataPrefix + userData.Key, userData.Value);
            }
        }

        /// <summary>
        /// Sets one property read from the text form; false if the figure has no such property.
        /// </summary>
        internal bool ReadProperty(string key, string value, vdDocument document)
        {
            var properties = new List<DocumentTextForm.Property>();
            DescribeProperties(properties, document);
            DocumentTextForm.Property property = properties.FirstOrDefault(described => described.Key == key);
            if (property != null)
            {
                property.Set(value);
                return true;
            }

            if (key == FieldKey)
            {
                PropertiesTable = new vdPropertiesTable((PropertiesTable == null ? new string[0] : PropertiesTable.FieldNames).Concat(new[] { value }).ToArray());
                return true;
            }

            if (key.StartsWith(UserDataPrefix, StringComparison.Ordinal))
            {
                _userData[key.Substring(UserDataPrefix.Length)] = value;
                return true;
            }

            return false;
        }

        #endregion

        #region Members of the customised VectorDraw (010's drawing converter)

        private vdExtendedEntity _extendedEntity;

        private Dictionary<object, object> _clientData = new Dictionary<object, object>();

        /// <summary>
        /// The name of the figure (null unless set); a block reference is named after its block.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The sub id of the figure: the pen it is drawn with within its layer.
        /// </summary>
        public double SubId { get; set; }

        /// <summary>
        /// The pen colour of the layer the figure had in the drawing it came from (0 until it is known).
        /// </summary>
        public double OKAParentPenColor { get; set; }

        /// <summary>
        /// What the application keeps with the figure: the object it belongs to and how.
        /// </summary>
        public vdExtendedEntity ExtendedEntity
        {
            get { return _extendedEntity ?? (_extendedEntity = new vdExtendedEntity(this)); }
        }

        /// <summary>
        /// The block reference the figure is an attribute of; null for a figure of a layout or block.
        /// </summary>
        public vdInsert Root
        {
            get { return BaseObjects as vdInsert; }
        }

        /// <summary>
        /// The object the application attached to the figure under the key, or null.
        /// </summary>
        public object ClientData(object key)
        {
            object value;
            return _clientData.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Attaches the object to the figure under the key; null removes it.
        /// </summary>
        public void ClientData(object key, object value)
        {
            if (value == null)
            {
                _clientData.Remove(key);
            }
            else
            {
                _clientData[key] = value;
            }
        }

        /// <summary>
        /// VectorDraw tells the views of every open document about a changed figure unless this is switched off; the
        /// stand-in has no views, so there is nobody to tell.
        /// </summary>
        public void SetUnRegisterAllDocuments(bool unregister)
        {
        }

        /// <summary>
        /// Puts the figure on the layer; the layer is added to the figure's document if the document has no layer of
        /// its name.
        /// </summary>
        public void Set(vdLayer layer)
        {
            Layer = layer;
            if (Document != null && Document.Layers.FindName(layer.Name) == null)
            {
                Document.Layers.AddItem(layer);
            }
        }

        /// <summary>
        /// Puts the figure on the layer (see <see cref="Set(vdLayer)"/>) with the colour.
        /// </summary>
        public void Set(vdLayer layer, vdColor color)
        {
            Set(layer);
            Color = color;
        }

        /// <summary>
        /// Takes the figure out of the layout, block or block reference it belongs to.
        /// </summary>
        public void Erase()
        {
            var layout = BaseObjects as vdLayout;
            var block = BaseObjects as vdBlock;
            var insert = BaseObjects as vdInsert;
            vdEntities owner = layout != null ? layout.Entities : block != null ? block.Entities : insert != null ? insert.AttributeEntities : null;
            if (owner != null)
            {
                owner.RemoveItem(this);
            }
        }

        #endregion
    }
}
