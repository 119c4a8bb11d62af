namespace Cytelor.Drawing.GraphicsEditor.Commands {
	/// <summary>
	/// Provides cancellable arguments used when a command is about to be executed (cancellable).
	/// </summary>
	public class CommandExecutingEventArgs : System.ComponentModel.CancelEventArgs {
		
		/// <summary>
		/// Initializes a new instance of the CommandExecutingEventArgs class.
		/// </summary>
		public CommandExecutingEventArgs() {
		}
	}
}
