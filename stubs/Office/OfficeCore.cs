// Stands in for Microsoft.Office.Core (the Office type library; not served here).
// Compile-only: the enums PptExporter uses, with their Office values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoTextEffectAlignment
    {
        msoTextEffectAlignmentLeft = 1,
        msoTextEffectAlignmentCentered = 2,
        msoTextEffectAlignmentRight = 3
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }
}
