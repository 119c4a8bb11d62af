namespace Cytelor.Drawing.GraphicsEditor.Commands {
	/// <summary>
	/// Several undo steps undone as one, the last first.
	/// </summary>
	public class StepsReverseCommand : ReverseCommand {
		ReverseCommand[] steps;
		public StepsReverseCommand( Canvas owner, ReverseCommand[] steps )
			: base( owner ) {
			this.steps = steps;
		}
		protected override bool SubExecute() {
			for ( int i = steps.Length - 1; i >= 0; i-- )
				steps[ i ].Execute();
			return true;
		}
		/// <summary>
		/// Redoing runs the steps' own redo steps first to last.
		/// </summary>
		public override ReverseCommand GetDereverseCommand() {
			ReverseCommand[] redo = new ReverseCommand[ steps.Length ];
			for ( int i = 0; i < steps.Length; i++ )
				redo[ steps.Length - 1 - i ] = steps[ i ].GetDereverseCommand();
			return new StepsReverseCommand( owner, redo );
		}
	}
}
