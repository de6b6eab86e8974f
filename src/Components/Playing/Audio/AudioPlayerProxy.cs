/*
 * Holds the audio player's settings, starting as volume "100" and one player, and creates
 * AudioPlayer instances that keep this proxy as their Proxy. It supplies two editors over the same
 * properties: a form-based collection editor created anew on each request, and a control-based
 * properties editor created once and reused.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Norvovex.Playback;
using Norvovex.Media.Audio;

namespace Norvovex.Components.Playing.Audio
{
    internal class AudioPlayerProxy : PlayerProxy
    {
        const string ID = "norvovex.playing.audio.v1";
        internal const string VOLUME = "volume";
        internal const string NUMPLAYERS = "numplayers";

        static readonly Dictionary<string, string> defopts = new Dictionary<string, string>()
        {
            { VOLUME, "100" },
            { NUMPLAYERS, "1" }
        };

        PropertiesEditorImpl propsEditor;

        public override string Id
        {
            get { return ID; }
        }

        public AudioPlayerProxy()
            : base(new PropertyCollection(ID, defopts))
        {
        }

        public override PropertyCollectionEditor GetPropertyCollectionEditor()
        {
            // Unlike GetPropertiesEditor, this returns a new editor on every call.
            return new EditorImpl(Properties);
        }

        public override PropertiesEditor GetPropertiesEditor()
        {
            return propsEditor ?? (propsEditor = new PropertiesEditorImpl(Properties));
        }

        protected override Component Create()
        {
            // Each created player gets this proxy and hands it back as its Proxy.
            return new AudioPlayer(this);
        }

        class EditorImpl : PropertyCollectionEditor
        {
            public EditorImpl(PropertyCollection properties)
                : base(properties)
            {
            }

            protected override Form OnShowEditor(PropertyCollection properties)
            {
                return new AudioPlayerEditor(properties);
            }
        }

        class PropertiesEditorImpl : PropertiesEditor
        {
            public PropertiesEditorImpl(PropertyCollection properties)
                : base(properties)
            {
            }

            protected override Control OnGetControl(PropertyCollection properties)
            {
                return new AudioPlayerControl(properties);
            }
        }
    }
}
