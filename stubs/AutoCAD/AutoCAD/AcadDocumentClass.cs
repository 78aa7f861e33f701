// Part of the AutoCAD stand-in (not served by any registry): the COM object of a drawing of the stand-in's .NET API,
// working on that drawing. Commands sent are recorded with the drawing's sent strings. Of the system variables it
// gives the drawing's extents (EXTMIN, EXTMAX, from the extents of the model space's objects; AutoCAD's values for an
// empty drawing without any) and the world coordinate system as the user coordinate system (UCSORG, UCSXDIR, UCSYDIR).
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Teigha.Geometry;

namespace AutoCAD
{
    internal class AcadDocumentClass : AcadDocument
    {
        private readonly Document _document;

        internal AcadDocumentClass(Document document)
        {
            _document = document;
        }

        public AcadSelectionSet PickfirstSelectionSet
        {
            get { return new AcadSelectionSetClass(_document.Editor); }
        }

        public AcadUtility Utility
        {
            get { return new AcadUtilityClass(_document.Editor); }
        }

        public void Activate()
        {
            Application.DocumentManager.MdiActiveDocument = _document;
        }

        public void Close(object SaveChanges, object FileName)
        {
            Application.DocumentManager.Remove(_document);
        }

        public void SendCommand(string Command)
        {
            _document.SendStringToExecute(Command, true, false, true);
        }

        public object HandleToObject(string Handle)
        {
            ObjectId id = _document.Database.GetObjectId(false, new Handle(Convert.ToInt64(Handle, 16)), 0);
            return new AcadEntityClass((Entity)id.Object);
        }

        public object GetVariable(string Name)
        {
            Entity[] entities = _document.Database.ModelSpaceEntities.ToArray();
            switch (Name.ToUpperInvariant())
            {
                case "EXTMIN":
                    return entities.Any() ? Extents(entities).MinPoint.ToArray() : new[] { 1e20, 1e20, 1e20 };
                case "EXTMAX":
                    return entities.Any() ? Extents(entities).MaxPoint.ToArray() : new[] { -1e20, -1e20, -1e20 };
                case "UCSORG":
                    return Point3d.Origin.ToArray();
                case "UCSXDIR":
                    return new[] { 1.0, 0.0, 0.0 };
                case "UCSYDIR":
                    return new[] { 0.0, 1.0, 0.0 };
                default:
                    throw new ArgumentException("Unknown system variable " + Name);
            }
        }

        private static Extents3d Extents(Entity[] entities)
        {
            Extents3d extents = entities[0].GeometricExtents;
            foreach (Entity entity in entities)
            {
                extents.AddExtents(entity.GeometricExtents);
            }
            return extents;
        }
    }
}
