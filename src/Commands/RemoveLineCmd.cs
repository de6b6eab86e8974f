/*
 * Removes the line at a given index from the TextCue held as the command's State, then continues
 * with the base class's RedoWork.
 */
namespace Norvovex.Commands
{
	internal class RemoveLineCmd : ItemCommand<Cue>
	{
		private readonly int index;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveLine_Name;
			}
		}

		public RemoveLineCmd(object owner, TextCue caption, int index)
			: base(owner, caption)
		{
			this.index = index;
		}

		public override bool DoWork()
		{
			((TextCue)State).RemoveAt(index);

			RedoWork();
			return true;
		}
	}
}
