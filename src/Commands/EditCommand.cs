/*
 * Generic edit command that opens an editor form on the item's stored State. When the dialog
 * returns OK, it swaps that state into the item through ItemCommand's RedoWork.
 */
using System.Windows.Forms;

using Norvovex.View;
using Norvovex.Properties;


namespace Norvovex.Commands
{
    internal class EditCommand<T> : ItemCommand<T> where T : class, IStateable<T>
    {
        public override string Name
        {
            get { return Resources.CmdEdit_Name; }
        }

        public EditCommand(object owner, T item)
            : base(owner, item)
        {
        }

        public override bool DoWork()
        {
            // A null editor means EditorFactory has no form for this type. The user is then told
            // so and the command fails.
            Form editor = EditorFactory.CreateEditor(State);
            if (editor == null)
            {
                UserMessage.ShowInfo(Resources.CmdEdit_UnsupportedType);
                return false;
            }
            using (editor)
            {
                // Cancelling or closing the dialog returns false, and the item's state is not
                // swapped.
                if (editor.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            RedoWork();
            return true;
        }
    }
}
