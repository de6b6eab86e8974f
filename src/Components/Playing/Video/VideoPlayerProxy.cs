/*
 * Registers the video player under a fixed id with an empty set of default properties. Create
 * builds a VideoPlayer that keeps this proxy as its Proxy. Both editors show empty UI, which
 * matches the empty defaults.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Playing.Video
{
    public sealed class VideoPlayerProxy : PlayerProxy
    {
        private const string ID = "norvovex.playing.video.v1";

        public override string Id
        {
            get { return ID; }
        }

        private static readonly Dictionary<string, string> defopts =
            new Dictionary<string, string>();

        public VideoPlayerProxy()
            : base(new PropertyCollection(ID, defopts))
        {
        }

        /// <summary>
        /// A new editor is made on every call, with no caching.
        /// </summary>
        public override PropertyCollectionEditor GetPropertyCollectionEditor()
        {
            return new EditorImpl(Properties);
        }

        public override PropertiesEditor GetPropertiesEditor()
        {
            return new PropertiesEditorImpl(Properties);
        }

        protected override Component Create()
        {
            return new VideoPlayer(this);
        }

        private class EditorImpl : PropertyCollectionEditor
        {
            public EditorImpl(PropertyCollection properties) : base(properties) { }

            protected override Form OnShowEditor(PropertyCollection properties)
            {
                return new EmptyEditor();
            }
        }

        private class PropertiesEditorImpl : PropertiesEditor
        {
            public PropertiesEditorImpl(PropertyCollection properties) : base(properties) { }

            protected override Control OnGetControl(PropertyCollection properties)
            {
                return new EmptyControl();
            }
        }
    }
}
