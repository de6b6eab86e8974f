/*
 * Builds the editor control that matches a cue's runtime type, docked to fill its parent. Audio,
 * text, audio-capture and image cues each get their own control; any other cue yields null.
 */
namespace Norvovex.View
{
    /// <summary>
    /// Factory class to build cue controls based on cue instances.
    /// </summary>
    internal static class CueControlFactory
    {
        public static ICueControl Create(Cue cue)
        {
            if (cue is AudioCue audio)
                return new AudioCueControl(audio)
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };

            else if (cue is TextCue caption)
                return new CaptionCueControl(caption)
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };

            else if (cue is AudioCaptureCue recording)
                return new AudioCaptureCueControl(recording)
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };

            else if (cue is ImageCue image)
                return new ImageCueControl(image)
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };

            // No branch matched, so callers must handle a null result for cue types without a
            // dedicated control.
            return null;
        }
    }
}
