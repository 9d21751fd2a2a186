/*
 * The base of every undoable command. SavePoint marks the command that was newest on the undo
 * stack when the file was last saved, so undo and redo can tell when the file is clean again.
 */
namespace Todo
{
	public abstract class Command
	{
		public abstract void Undo();

		public abstract void Redo();

		public bool SavePoint { get; set; }
	}
}
