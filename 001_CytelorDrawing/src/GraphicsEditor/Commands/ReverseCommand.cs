/*
 * Builds undo-style command pairs in which a reversible command can produce its opposite. The
 * generic context version does this by creating a fresh command of its own kind with the two
 * contexts swapped. The text-tool command applies an appearance and content pair to a text tool,
 * so running it and then its opposite switches the tool between two states.
 */
namespace Cytelor.Drawing.GraphicsEditor.Commands
{
	public abstract class ReverseCommand : Command
	{
		public ReverseCommand()
		{
		}

		public ReverseCommand(Canvas owner) : base(owner)
		{
		}

		public abstract ReverseCommand GetDereverseCommand();
	}

	public abstract class ContextReverseCommand<T> : ReverseCommand
	{
		protected abstract ContextReverseCommand<T> CreateCommand(Canvas owner);

		public ContextReverseCommand()
		{
		}

		public ContextReverseCommand(Canvas owner) : base(owner)
		{
		}

		protected T context;
		public T Context
		{
			get { return this.context; }
			set { this.context = value; }
		}

		protected T reverseContext;
		public T ReverseContext
		{
			get { return this.reverseContext; }
			set { this.reverseContext = value; }
		}

		/// <summary>
		/// Owner and Parameter carry over unchanged. For example, Context {B, "new"} with
		/// ReverseContext {A, "old"} yields a command whose Context is {A, "old"}.
		/// </summary>
		public override ReverseCommand GetDereverseCommand()
		{
			ContextReverseCommand<T> command = CreateCommand( this.owner );
			command.Context = this.reverseContext;
			command.ReverseContext = this.context;
			command.Parameter = this.Parameter;
			return command;
		} 
	}

	public class TextToolAppearanceReverseCommand : ContextReverseCommand<object[]>
	{
		public TextToolAppearanceReverseCommand()
		{
		}

		public TextToolAppearanceReverseCommand(Canvas owner) : base(owner)
		{
		}

		protected override ContextReverseCommand<object[]> CreateCommand(Canvas owner)
		{
			return new TextToolAppearanceReverseCommand(owner);
		}

		protected override bool SubExecute()
		{
			// Parameter must be an object[] that holds the TextTool at index 1. Context holds the
			// appearance at index 0 and the content at index 1.
			TextTool tool = (TextTool)((object[])this.Parameter)[1];
			tool.Appearance = (TextToolAppearance)this.Context[0];
			tool.Content = (string)this.Context[1];
			return true;
		}
	}
}
