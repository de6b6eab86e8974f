/*
 * Registers the video kind of remote input: it reports the video media type, builds a
 * VideoRemInput bound to itself, and edits its settings in the shared RemInputEditor form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.Components.Devices.Remote {

	public sealed class VideoRemInputProxy : RemInputProxy {
		
		public const string ID = "devices.remote.video.v1";
		/// <summary>
		/// Left empty, so the collection holds just the inputId, inputKey and server defaults added
		/// by the base constructor.
		/// </summary>
		static readonly Dictionary<string, string> defprops =
			new Dictionary<string, string>
			{
			};

		public override string Id {
			get {
				return ID;
			}
		}

		public override MediaType MediaType {
			get {
				return MediaType.Video;
			}
		}

		public VideoRemInputProxy()
			: base(new PropertyCollection(ID, defprops))
		{
		}

		public override PropertyCollectionEditor GetPropertyCollectionEditor()
		{
			return new EditorImpl(Properties);
		}

		protected override Component Create()
		{
			return new VideoRemInput(this);
		}

		private class EditorImpl : PropertyCollectionEditor {

			public EditorImpl(PropertyCollection properties)
				: base(properties)
			{
			}

			protected override Form OnShowEditor(PropertyCollection properties)
			{
				return new RemInputEditor(properties);
			}
		}
	}
}
