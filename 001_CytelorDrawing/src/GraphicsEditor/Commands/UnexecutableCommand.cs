
namespace Cytelor.Drawing.GraphicsEditor.Commands
{
	/// <summary>
	/// Nice class for making commands, that cannot do reverse.
	/// Derive multiple commands from this one to make them interact.
	/// </summary>
	public abstract class UnexecutableCommand : Command
	{
		/// <summary>
		/// Command that is handed to the owner after successful execution.
		/// </summary>
		protected ReverseCommand reverseCommand;
		
		/// <summary>
		/// Creates command without owner.
		/// </summary>
		public UnexecutableCommand() { }
		
		/// <summary>
		/// Creates command with owner.
		/// </summary>
		/// <param name="owner">Owner to execute this in.</param>
		public UnexecutableCommand(Canvas owner) : base(owner) { }
		
		/// <summary>
		/// Access commands, that execute reverse of this instance, to
		/// make possible undo and redo.
		/// </summary>
		public virtual ReverseCommand ReverseCommand {
			get { return reverseCommand; }
		}
		
		/// <summary>
		/// Owner will call this function to actually execute command.
		/// Parameters are passed from constructor.
		/// </summary>
		public override bool Execute() {
			if (base.Execute()) {
				// Hands over the field, not the ReverseCommand property, so the owner gets
				// whatever a derived class stored there, which may be null.
				owner.Do(reverseCommand);
				return true;
			}
			// On failure nothing reaches the owner, so no undo step is recorded.
			return false;
		}
	}
}
