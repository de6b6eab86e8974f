/*
 * Defines one output per language for the Mercurio player, configured by five boolean enable flags
 * that start out false in its property collection. The Services property reads those flags each
 * time it is queried and turns the enabled ones into Lan.Service entries tagged with this output's
 * language; MercurioPlayer gathers these into its network announcement. Views can only be created
 * once the output's status is Initialized. The properties editor is created on first request and
 * then reused, and it shows a MercurioOutputControl bound to the same property collection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Mercurio
{
    public sealed class MercurioOutput : Output
    {
        private const string ID = "norvovex.outputs.mercurio.v1";

        /// <summary>
        /// Layout keys exposed inside the assembly; none of them is seeded in the default property
        /// set below.
        /// </summary>
        internal const string TagTop = "top";
        internal const string TagLeft = "left";
        internal const string TagWidth = "width";
        internal const string TagHeight = "height";

        /// <summary>
        /// Public keys for the enable flags, stored in the property collection and read back with
        /// GetBoolean.
        /// </summary>
        public const string TagEnableText = "enableText";
        public const string TagEnableAudio = "enableAudio";
        public const string TagEnableVideo = "enableVideo";
        public const string TagEnableAudioCapture = "enableAudioCapture";
        public const string TagEnableVideoCapture = "enableVideoCapture";

        /// <summary>
        /// Defaults are stored as strings from bool.ToString(), so a newly built output advertises
        /// no services until a flag is switched on.
        /// </summary>
        private static readonly Dictionary<string, string> defprops =
            new Dictionary<string, string>()
        {
            { TagEnableText,          false.ToString() },
            { TagEnableAudio,         false.ToString() },
            { TagEnableVideo,         false.ToString() },
            { TagEnableAudioCapture,  false.ToString() },
            { TagEnableVideoCapture,  false.ToString() },
        };

        /// <summary>
        /// Stays null until GetPropertiesEditor is first called.
        /// </summary>
        private EditorImpl propsEditor;

        private readonly Norvovex.Commands.CommandManager cmdmgr;

        /// <summary>
        /// Builds a new list on every read, in the order text, audio, video, audio capture. For
        /// example, with only text and audio enabled it returns two services, both tagged with
        /// this.Language.
        /// </summary>
        public IEnumerable<Lan.Service> Services
        {
            get
            {
                var list = new List<Lan.Service>();

                if (this.Properties.GetBoolean(TagEnableText))
                {
                    var text = new Lan.Service(this.Language, MediaType.Text);
                    list.Add(text);
                }

                if (this.Properties.GetBoolean(TagEnableAudio))
                {
                    var audio = new Lan.Service(this.Language, MediaType.Audio);
                    list.Add(audio);
                }

                if (this.Properties.GetBoolean(TagEnableVideo))
                {
                    var video = new Lan.Service(this.Language, MediaType.Video);
                    list.Add(video);
                }

                if (this.Properties.GetBoolean(TagEnableAudioCapture))
                {
                    var cap = new Lan.Service(this.Language, MediaType.AudioCapture);
                    list.Add(cap);
                }

                return list;
            }
        }

        public override string Id
        {
            get { return ID; }
        }

        /// <summary>
        /// Readiness is tied to the Initialized status, the same condition CreateView checks.
        /// </summary>
        public override bool IsReady
        {
            get { return this.Status == OutputStatus.Initialized; }
        }

        /// <summary>
        /// The property collection is keyed by ID and seeded from defprops.
        /// </summary>
        public MercurioOutput(Language language, Project project)
            : base(language, project, new PropertyCollection(ID, defprops))
        {
        }

        /// <summary>
        /// Creates the editor on the first call and stores it, so every later call returns the same
        /// instance.
        /// </summary>
        public override PropertiesEditor GetPropertiesEditor()
        {
            return this.propsEditor ?? (this.propsEditor = new EditorImpl(this.Properties));
        }

        protected override bool OnInit()
        {
            return true;
        }

        protected override void OnDispose(bool disposing)
        {
        }

        /// <summary>
        /// Throws InvalidOperationException unless the output is Initialized; MercurioPlayer calls
        /// this for every output after creation.
        /// </summary>
        public void CreateView()
        {
            if (this.Status != OutputStatus.Initialized)
            {
                throw new InvalidOperationException();
            }
        }

        public void ShowView()
        {
            return;
        }

        public void AddRegion(Region region)
        {
        }

        public void RemoveRegion(Region region)
        {
        }

        public void AddContent(Region region, TextContent content)
        {
        }

        public void RemoveContent(Region region)
        {
        }

        private void Language_StateChanged(object s, StateEventArgs e)
        {
        }

        private void Properties_StateChanged(object sender, StateEventArgs e)
        {
        }

        private void Form_ResizeEnd(object s, EventArgs e)
        {
        }

        /// <summary>
        /// Supplies a MercurioOutputControl over the given properties as the editor's control.
        /// </summary>
        private class EditorImpl : PropertiesEditor
        {
            public EditorImpl(PropertyCollection properties)
                : base(properties)
            {
            }

            protected override Control OnGetControl(PropertyCollection properties)
            {
                return new MercurioOutputControl(properties);
            }
        }
    }
}
