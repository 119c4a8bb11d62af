using System.Drawing;
namespace Cytelor.Drawing.GraphicsEditor.Commands {
	/// <summary>
	/// Puts tools back in the bounds they had before the user moved or resized them. Parameter
	/// holds the tools; Context their bounds to go back to.
	/// </summary>
	public class ToolsBoundsReverseCommand : ContextReverseCommand<RectangleF[]> {
		public ToolsBoundsReverseCommand() {
		}
		public ToolsBoundsReverseCommand( Canvas owner )
			: base( owner ) {
		}
		protected override ContextReverseCommand<RectangleF[]> CreateCommand( Canvas owner ) {
			return new ToolsBoundsReverseCommand( owner );
		}
		protected override bool SubExecute() {
			Tool[] ts = (Tool[]) Parameter;
			for ( int i = 0; i < ts.Length && i < Context.Length; i++ )
				Canvas.SetToolBounds( ts[ i ], Context[ i ] );
			return true;
		}
	}
}
