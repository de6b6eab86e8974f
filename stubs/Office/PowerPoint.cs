// Stands in for Microsoft.Office.Interop.PowerPoint (the PowerPoint interop; not served here).
// Compile-only: PowerPoint is a host program that cannot run here, so these are plain interfaces
// with exactly the members PptExporter calls. Nothing implements them; a cast from a COM object fails.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1,
        ppSaveAsDefault = 11
    }

    public enum PpSlideLayout
    {
        ppLayoutTitle = 1
    }

    public interface Application
    {
        Presentations Presentations { get; }
        void Quit();
    }

    public interface Presentations
    {
        Presentation Add(MsoTriState WithWindow);
    }

    public interface Presentation
    {
        Slides Slides { get; }
        Master SlideMaster { get; }
        void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts);
        void Close();
    }

    public interface Slides
    {
        Slide AddSlide(int Index, CustomLayout pCustomLayout);
    }

    public interface Master
    {
        CustomLayouts CustomLayouts { get; }
    }

    public interface CustomLayouts
    {
        CustomLayout this[int Index] { get; }
    }

    public interface CustomLayout
    {
        MsoTriState FollowMasterBackground { get; set; }
        ShapeRange Background { get; }
    }

    public interface ShapeRange
    {
        FillFormat Fill { get; }
    }

    public interface FillFormat
    {
        ColorFormat ForeColor { get; }
    }

    public interface ColorFormat
    {
        int RGB { get; set; }
    }

    public interface _Slide
    {
        Shapes Shapes { get; }
    }

    public interface Slide : _Slide
    {
    }

    public interface Shapes
    {
        Shape this[object Index] { get; }
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
    }

    public interface Shape
    {
        TextFrame TextFrame { get; }
        TextEffectFormat TextEffect { get; }
    }

    public interface TextFrame
    {
        TextRange TextRange { get; }
    }

    public interface TextEffectFormat
    {
        MsoTextEffectAlignment Alignment { get; set; }
    }

    public interface TextRange
    {
        string Text { get; set; }
        TextRange InsertAfter(string NewText);
        Font Font { get; }
    }

    public interface Font
    {
        ColorFormat Color { get; }
        string Name { get; set; }
        float Size { get; set; }
    }
}
