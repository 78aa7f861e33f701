using Autodesk.AutoCAD.EditorInput;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The user's input in an AutoCAD drawing: points and frames are picked in AutoCAD through the drawing's
    /// <see cref="CadDocument.UserActions"/>, texts are typed on AutoCAD's command line.
    /// </summary>
    internal class AutoCadEditor : CadEditor
    {
        private readonly AutoCadDocument _document;

        public AutoCadEditor(AutoCadDocument document)
            : base(document)
        {
            _document = document;
        }

        private CadUserActions UserActions
        {
            get { return (CadUserActions)_document.UserActions; }
        }

        public override Point3d? GetPoint(string prompt)
        {
            return UserActions.StartOnePointSelection(prompt);
        }

        public override BoundingBox SelectBox()
        {
            return UserActions.StartFrameCreation("Erste Ecke angeben", "Gegenüberliegende Ecke angeben");
        }

        public override string GetTextString(string prompt)
        {
            PromptResult text = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.GetString(prompt);
            return text.Status == PromptStatus.OK ? text.StringResult : null;
        }
    }
}
