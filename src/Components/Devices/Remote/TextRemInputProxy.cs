/*
 * Registers the text kind of remote input: it reports the text media type, builds a TextRemInput
 * bound to itself, and edits its settings in a RemInputEditor form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.Components.Devices.Remote {

	public sealed class TextRemInputProxy : RemInputProxy {

		public const string ID = "devices.remote.text.v1";
		/// <summary>
		/// Empty, so the only properties are the remote defaults that the base constructor appends.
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
				return MediaType.Text;
			}
		}

		public TextRemInputProxy()
			: base(new PropertyCollection(ID, defprops))
		{
		}

		public override PropertyCollectionEditor GetPropertyCollectionEditor()
		{
			return new EditorImpl(Properties);
		}

		protected override Component Create()
		{
			return new TextRemInput(this);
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
