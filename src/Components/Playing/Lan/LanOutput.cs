/*
 * A LAN output for one language whose settings are five boolean flags keyed by the Tag constants,
 * all false by default. Services turns the enabled flags into Service entries for that language,
 * and LanPlayer gathers these into its announcement. Initialization does no work and returns true.
 * The properties editor is built on first request and reused afterwards.
 */
using System.Collections.Generic;
using Norvovex.Properties;

namespace Norvovex.Components.Playing.Lan {
    sealed class LanOutput : Output {

        const string ID = "norvovex.outputs.lan.v1";

        public const string TagEnableText = "enableText";
        public const string TagEnableAudio = "enableAudio";
        public const string TagEnableVideo = "enableVideo";
        public const string TagEnableAudioCapture = "enableAudioCapture";
        public const string TagEnableVideoCapture = "enableVideoCapture";

        /// <summary>
        /// Because every default is false, a new output contributes no services to the announcement
        /// until a flag is switched on.
        /// </summary>
        static readonly Dictionary<string, string> defprops = new Dictionary<string, string> {
            {TagEnableText, bool.FalseString},
            {TagEnableAudio, bool.FalseString},
            {TagEnableVideo, bool.FalseString},
            {TagEnableAudioCapture, bool.FalseString},
            {TagEnableVideoCapture, bool.FalseString}
        };

        EditorImpl propsEditor;

        public override string Id { get { return ID; } }
        public override bool IsReady { get { return Status == OutputStatus.Initialized; } }

        /// <summary>
        /// Rebuilt on every read from the current flags, in the order text, audio, video, audio
        /// capture; with text and video enabled, it yields two services for this output's language.
        /// </summary>
        public IEnumerable<Service> Services {
            get {

                List<Service> services = new List<Service>();

                if (Properties.GetBoolean(TagEnableText)) {
                    Service service = new Service(Language, MediaType.Text);
                    services.Add(service);
                }

                if (Properties.GetBoolean(TagEnableAudio)) {
                    Service service = new Service(Language, MediaType.Audio);
                    services.Add(service);
                }

                if (Properties.GetBoolean(TagEnableVideo)) {
                    Service service = new Service(Language, MediaType.Video);
                    services.Add(service);
                }

                if (Properties.GetBoolean(TagEnableAudioCapture)) {
                    Service service = new Service(Language, MediaType.AudioCapture);
                    services.Add(service);
                }

                return services;
            }
        }

        public LanOutput(Language language, Project project)
            : base(language, project, new PropertyCollection(ID, defprops)) {
        }

        public override PropertiesEditor GetPropertiesEditor() {
            // Creates the editor on the first call and returns that same instance on every later
            // call.
            return propsEditor ?? (propsEditor = new EditorImpl(Properties));
        }

        protected override bool OnInit() {
            return true;
        }

        protected override void OnDispose(bool disposing) {
        }

        class EditorImpl : PropertiesEditor {

            public EditorImpl(PropertyCollection properties)
                : base(properties) {
            }

            protected override System.Windows.Forms.Control OnGetControl(PropertyCollection properties) {
                return new LanOutputControl(properties);
            }
        }
    }
}
