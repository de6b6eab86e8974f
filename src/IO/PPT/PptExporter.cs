/*
 * Builds a slide show from the project through PowerPoint automation. Export starts the
 * application over COM and adds a title slide from the project info. It then adds one slide per
 * text cue, and finally saves and closes the presentation. Each new slide shows, for every region,
 * the latest text cue seen in that region, so text stays on screen across slides until a later cue
 * in the same region replaces it. ConfigureLayout picks the black-backed layout shared by the cue
 * slides, and CreateTextRange gives each shown cue a text box placed by its region. Failures are
 * reported to the user instead of thrown, and the application is quit whenever it was started.
 */
namespace Norvovex.IO.PPT
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Region = Norvovex.Region;
    using System.Linq;
    using Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Norvovex.View;

    internal sealed class PptExporter : Exporter
    {
        #region Construction

        public PptExporter(Project project, string filename)
            : base(project, filename)
        {
        }

        #endregion

        #region Exporter

        public override void Export(Language language)
        {
            // Holds at most one cue per region, as compared by ==, namely the latest one; its text
            // is drawn again on every following slide.
            List<TextCue> regionSlides = new List<TextCue>();
            PowerPoint.Application powerPoint = null;
            try
            {
                // The instance is created from a CLSID and cast to the PowerPoint application
                // interface; if this fails, powerPoint stays null and finally skips Quit.
                Type type = Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"));
                powerPoint = (PowerPoint.Application)Activator.CreateInstance(type);

                // msoFalse adds the presentation without a window.
                PowerPoint.Presentation presentation = powerPoint.Presentations.Add(MsoTriState.msoFalse);
                PowerPoint.CustomLayout layout = ConfigureLayout(presentation);

                // Slide positions are 1-based: the title slide takes 1 and each cue slide takes
                // the next index.
                int slideIndex = 1;
                PowerPoint.Slide infoSlide = presentation.Slides.AddSlide(slideIndex++, presentation.SlideMaster.CustomLayouts[(int)PowerPoint.PpSlideLayout.ppLayoutTitle]);
                // The first two shapes of the title layout receive the project Id and Description.
                infoSlide.Shapes[1].TextFrame.TextRange.Text = Project.Info.Id;
                infoSlide.Shapes[2].TextFrame.TextRange.Text = Project.Info.Description;

                foreach (Cue cue in Project.Track)
                {
                    // Skip non text cues
                    TextCue textCue = cue as TextCue;
                    if (textCue == null)
                    {
                        continue;
                    }

                    // Remove previous region text from next slide
                    TextCue previousSlide = regionSlides.FirstOrDefault(p => p.Region == textCue.Region);
                    if (previousSlide != null)
                    {
                        regionSlides.Remove(previousSlide);
                    }

                    // The cue is appended last, so regions are drawn in the order in which their
                    // latest cue arrived.
                    regionSlides.Add(textCue);

                    PowerPoint.Slide slide = presentation.Slides.AddSlide(slideIndex++, layout);

                    // Every region's current cue is drawn again on the new slide, each in a text
                    // box of its own.
                    foreach (TextCue textSlide in regionSlides)
                    {
                        // Region
                        Region region = textSlide.Region;

                        // Get text
                        TextContent textContent = (TextContent)textSlide.GetContent(language);

                        // Text format
                        PowerPoint.TextRange textRange = CreateTextRange(slide, region);
                        // Each line is inserted with its own speaker's style colour, font name and
                        // size.
                        for (int i = 0; i < textSlide.Count; i++)
                        {
                            Style lineStyle = textSlide[i].Speaker.Style;

                            string text = textContent.GetFullText(i);
                            if (string.IsNullOrEmpty(text))
                            {
                                // An empty line becomes a space, so every line still inserts a
                                // range that the font settings below apply to.
                                text = " ";
                            }

                            PowerPoint.TextRange range = textRange.InsertAfter(text);

                            // ColorTranslator.ToOle converts the style colour to the OLE colour
                            // value that the RGB property takes.
                            range.Font.Color.RGB = ColorTranslator.ToOle(lineStyle.Color);
                            range.Font.Name = lineStyle.Font.Name;
                            range.Font.Size = lineStyle.Font.Size;

                            // Line breaks go only between lines, so a text box does not end with
                            // an empty paragraph.
                            if (i < textSlide.Count - 1)
                            {
                                textRange.InsertAfter("\r\n");
                            }
                        }
                    }
                }

                // A .ppt file takes the 97-2003 format; any other name the default one.
                var fileFormat = string.Equals(System.IO.Path.GetExtension(Filename), ".ppt", StringComparison.OrdinalIgnoreCase)
                    ? PowerPoint.PpSaveAsFileType.ppSaveAsPresentation : PowerPoint.PpSaveAsFileType.ppSaveAsDefault;
                presentation.SaveAs(Filename, fileFormat, MsoTriState.msoTrue);
                presentation.Close();
            }
            catch (Exception)
            {
                // Any exception ends the export with an error message and is not rethrown to the
                // caller.
                UserMessage.ShowError(Properties.Resources.Ppt_ExportFailure);
            }
            finally
            {
                if (powerPoint != null)
                {
                    // Quit runs whether or not the export succeeded, so the started application is
                    // not left running.
                    powerPoint.Quit();
                }
            }
        }

        #endregion

        #region Private methods

        private static PowerPoint.CustomLayout ConfigureLayout(PowerPoint.Presentation presentation)
        {
            PowerPoint.CustomLayout result = null;

            // Layout 7 is used when the master returns one at that index; otherwise layout 1 is
            // used.
            if (presentation.SlideMaster.CustomLayouts[7] == null)
            {
                result = presentation.SlideMaster.CustomLayouts[1];
            }
            else
            {
                result = presentation.SlideMaster.CustomLayouts[7];
            }

            // The chosen layout stops following the master background and gets a black fill, which
            // every cue slide shares.
            result.FollowMasterBackground = MsoTriState.msoFalse;
            result.Background.Fill.ForeColor.RGB = Color.Black.ToArgb();

            return result;
        }

        private static PowerPoint.TextRange CreateTextRange(Microsoft.Office.Interop.PowerPoint._Slide slide, Region region)
        {
            // The text box takes the region's left, top, width and height as its position and
            // size.
            var textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, region.Left, region.Top, region.Width, region.Height);

            // Alignments other than Left, Center and Right keep the text box's default alignment.
            switch (region.Alignment)
            {
                case TextAlignment.Left:
                    textBox.TextEffect.Alignment = MsoTextEffectAlignment.msoTextEffectAlignmentLeft;
                    break;

                case TextAlignment.Center:
                    textBox.TextEffect.Alignment = MsoTextEffectAlignment.msoTextEffectAlignmentCentered;
                    break;

                case TextAlignment.Right:
                    textBox.TextEffect.Alignment = MsoTextEffectAlignment.msoTextEffectAlignmentRight;
                    break;
            }

            return textBox.TextFrame.TextRange;
        }

        #endregion
    }
}
