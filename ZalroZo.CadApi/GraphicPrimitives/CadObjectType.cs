namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Objekttypen einer Zeichnung, wie die CAD-Anwendung sie nennt.
    /// </summary>
    public enum CadObjectType
    {
        AcDbArc,
        AcDbAttdef,
        AcDbAttribute,
        AcDbBlockReference,
        AcDbCircle,
        AcDbEllipse,
        AcDbLine,
        AcDbMline,
        AcDbMText,
        AcDbPoint,
        AcDbPolyline,
        AcDbRegion,
        AcDbSolid,
        AcDbSpline,
        AcDbText,
    }
}
