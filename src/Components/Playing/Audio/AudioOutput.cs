/*
 * Stores the capture and render device names for one language in a property collection and reports
 * ready once its status is Initialized. It builds a single properties editor whose control edits
 * those same properties, and it needs no setup or cleanup of its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Audio
{
    public sealed class AudioOutput : Output
    {
        const string ID = "norvovex.outputs.audio.v1";

        internal const string TagInputDevice = "inputDevice";
        internal const string TagoutputDevice = "outputDevice";

        /// <summary>
        /// Both device names start empty, and AudioPlayer skips an output whose device name is
        /// empty, so a new output plays and captures nothing until its devices are set.
        /// </summary>
        static readonly Dictionary<string, string> defopts = new Dictionary<string, string>()
        {
            { TagInputDevice, string.Empty },
            { TagoutputDevice, string.Empty }
        };

        EditorImpl propsEditor;

        public override string Id
        {
            get { return ID; }
        }

        public override bool IsReady
        {
            get { return Status == OutputStatus.Initialized; }
        }

        public string CaptureDevice
        {
            get { return Properties.GetString(TagInputDevice); }
        }

        public string RenderDevice
        {
            get { return Properties.GetString(TagoutputDevice); }
        }

        public AudioOutput(Language language, Project project)
            : base(language, project, new PropertyCollection(ID, defopts))
        {
        }

        public override PropertiesEditor GetPropertiesEditor()
        {
            // The editor is built on the first call and the same instance is returned afterwards,
            // so every caller edits through one editor bound to this output's properties.
            return propsEditor ?? (propsEditor = new EditorImpl(Properties));
        }

        protected override bool OnInit()
        {
            return true;
        }

        protected override void OnDispose(bool disposing)
        {
        }

        class EditorImpl : PropertiesEditor
        {
            public EditorImpl(PropertyCollection properties)
                : base(properties)
            {
            }

            protected override Control OnGetControl(PropertyCollection properties)
            {
                return new AudioOutputControl(properties);
            }
        }
    }
}
