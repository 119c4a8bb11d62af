/*
 * Adding or removing a set of tools on a canvas, as one step that can be reversed. Both classes
 * share one toggle: if the canvas already holds the first tool, the whole set is removed and the
 * selection cleared. Otherwise the set is added and selected as a group. Running the same command
 * a second time therefore reverses the first run.
 */
using System;
using System.Collections.Generic;
namespace Cytelor.Drawing.GraphicsEditor.Commands {
	/// <summary>
	/// Vytvoří nové objekty v kancele.
	/// </summary>
	public class CreateToolReverseCommand : ContextReverseCommand<Tool[]> {
		public CreateToolReverseCommand() {
		}
		public CreateToolReverseCommand( Canvas owner )
			: base( owner ) {
		}
		/// <summary>
		/// Returns a new command of the same concrete type for the given canvas, which is why the
		/// remove subclass overrides it.
		/// </summary>
		protected override ContextReverseCommand<Tool[]> CreateCommand( Canvas owner ) {
			return new CreateToolReverseCommand( owner );
		}
		/// <summary>
		/// Only Context[0] is checked to pick the direction, so a set that is partly on the canvas
		/// is handled as if it were all present or all absent. An empty array does nothing and
		/// still reports success.
		/// </summary>
		protected override bool SubExecute() {
			if ( Context.Length > 0 ) {
				if ( owner.Contains( Context[ 0 ] ) ) {
					owner.Remove( Context );
					owner.SelectionGroup = null;
				} else {
					owner.Add( Context );
					owner.SelectionGroup = new ToolsGroup( Context );
				}
			}
			return true;
		}
	}
	/// <summary>
	/// Odstraní objekty z kanvy.
	/// </summary>
	public class RemoveToolReverseCommand : CreateToolReverseCommand {
		public RemoveToolReverseCommand() {
		}
		public RemoveToolReverseCommand( Canvas owner )
			: base( owner ) {
		}
		protected override ContextReverseCommand<Tool[]> CreateCommand(
			Canvas owner ) {
			return new RemoveToolReverseCommand( owner );
		}
	}
}
