/*
 * Defines the editor's command objects: an abstract Command base that wraps a subclass's
 * SubExecute in a cancellable sequence of Executing, ExecutingBroke and Executed events, and many
 * nested subclasses that each report a CommandId string and act on a Canvas owner. Most subclasses
 * forward a single call to the Canvas, such as switching its Mode, aligning, selecting or
 * clipboard work. Subclasses of UnexecutableCommand also build a reverse command in
 * reverseCommand, giving it a Context that holds the state before the change and a ReverseContext
 * that holds the state after it. The bitmap effect commands filter copies of the selected bitmap
 * images and pass the results to the canvas under the "ChangeBitmapToolsImage" id, which is the id
 * that ChangeBitmapToolsImageCommand reports, so that command performs the actual image swap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Cytelor.Drawing.GraphicsEditor.Commands;
using Cytelor.UI;
using System.Windows.Forms;
using Cytelor.Drawing.Properties;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>
    /// Base of every command in this file; the concrete commands are nested inside it. Callers set
    /// Parameter if needed and then call Execute. Subclasses supply the actual work through
    /// SubExecute, and may replace CommandId.
    /// </summary>
    public abstract class Command
    {
        #region protected fields

        /// <summary>
        /// Free-form argument whose shape depends on the subclass: a string for View.Scale, a boxed
        /// Size for ResizeDrawing, and object arrays for the Change* and ResizeCanvas commands.
        /// Commands that take no argument ignore it.
        /// </summary>
        protected object parameter;
        /// <summary>
        /// Canvas the command acts on. Only the constructor that takes a Canvas assigns it, so
        /// after the parameterless constructor it stays null, and any subclass whose SubExecute
        /// reads owner would then throw a NullReferenceException.
        /// </summary>
        protected Canvas owner;

        #endregion

        #region Protected Members

        /// <summary>
        /// Performs the command's actual work and returns whether it took effect. Execute raises
        /// Executed only when this returns true, and exceptions thrown here propagate out of
        /// Execute without raising any event after Executing.
        /// </summary>
        protected abstract bool SubExecute();

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves owner null, so this constructor only suits commands that never touch the canvas.
        /// </summary>
        public Command()
        { }

        /// <summary>
        /// Binds the command to its canvas for its whole lifetime, because Owner has no setter.
        /// </summary>
        public Command(Canvas owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Plain get/set over the parameter field with no validation; each subclass casts the value
        /// to the shape it expects, so a value of the wrong shape fails with an
        /// InvalidCastException when the command runs, not when it is assigned.
        /// </summary>
        public object Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }

        /// <summary>
        /// Read-only view of the owner set at construction.
        /// </summary>
        public Canvas Owner
        {
            get
            {
                return owner;
            }
        }

        /// <summary>
        /// Identifier that subclasses override with strings such as "Edit.Undo" or "Modes.Line";
        /// the base returns an empty string. The bitmap effects reuse one of these ids when they
        /// call owner.ExecuteCommand.
        /// </summary>
        public virtual string CommandId
        {
            get { return string.Empty; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the command in a fixed order. First Executing is raised, and any handler can set
        /// Cancel on the shared args object. On cancel, ExecutingBroke is raised and false is
        /// returned without calling SubExecute. Otherwise SubExecute runs: if it returns true,
        /// Executed is raised and the result is true; if it returns false, no further event fires
        /// and the result is false.
        /// </summary>
        public virtual bool Execute()
        {
            // A single args instance goes to every Executing handler, so any handler that sets
            // Cancel stops the command, even if a later handler does not touch it.
            CommandExecutingEventArgs ce = new CommandExecutingEventArgs();
            OnCommandExecuting(ce);
            if (ce.Cancel)
            {
                OnCommandExecutingBroke(new CommandExecutingBrokeEventArgs());
                return false;
            }
            // Executed is raised only after a successful SubExecute, so its handlers see the
            // canvas already changed.
            if (SubExecute())
                OnCommandExecuted(new CommandExecutedEventArgs());
            else
                return false;

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Private backing delegate for Executing; the explicit add and remove accessors below are
        /// the only code that changes it.
        /// </summary>
        event EventHandler<CommandExecutingEventArgs> executingHandler;
        /// <summary>
        /// Both accessors carry MethodImplOptions.Synchronized, which for instance members locks on
        /// the command object itself, so concurrent subscribe and unsubscribe calls do not lose
        /// handlers.
        /// </summary>
        public event EventHandler<CommandExecutingEventArgs> Executing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { executingHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { executingHandler -= value; }
        }

        /// <summary>
        /// Backing delegate for ExecutingBroke, raised only when an Executing handler cancels.
        /// </summary>
        event EventHandler<CommandExecutingBrokeEventArgs> executingBrokeHandler;
        public event EventHandler<CommandExecutingBrokeEventArgs> ExecutingBroke
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { executingBrokeHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { executingBrokeHandler -= value; }
        }

        /// <summary>
        /// Backing delegate for Executed, raised only after SubExecute returns true.
        /// </summary>
        event EventHandler<CommandExecutedEventArgs> executedHandler;
        public event EventHandler<CommandExecutedEventArgs> Executed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { executedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { executedHandler -= value; }
        }

        #endregion

        #region Protected Event Raisers

        /// <summary>
        /// Invokes the Executing handlers if any are attached. The null check keeps the raise
        /// harmless when nobody has subscribed. Virtual, so subclasses can intercept the raise.
        /// </summary>
        protected virtual void OnCommandExecuting(CommandExecutingEventArgs e)
        {
            if (executingHandler != null)
                executingHandler(this, e);
        }

        /// <summary>
        /// Raised from Execute only on the cancel path, just before Execute returns false.
        /// </summary>
        protected virtual void OnCommandExecutingBroke(CommandExecutingBrokeEventArgs e)
        {
            if (executingBrokeHandler != null)
                executingBrokeHandler(this, e);
        }

        /// <summary>
        /// Raised from Execute only after SubExecute returns true.
        /// </summary>
        protected virtual void OnCommandExecuted(CommandExecutedEventArgs e)
        {
            if (executedHandler != null)
                executedHandler(this, e);
        }

        #endregion

        #region [Modes]Line
        /// <summary>
        /// Switches the canvas into its line-creation mode. Every Modes* command here follows the
        /// same pattern: it asks the canvas for the mode object that matches a nested Canvas mode
        /// type and assigns it to owner.Mode, returning true without checking the result.
        /// </summary>
        public class ModesLineCommand : Command
        {
            #region Default commands construction

            public ModesLineCommand() : base() { }
            public ModesLineCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Line"; } }

            protected override bool SubExecute()
            {
                // GetMode is called with the Type of the wanted mode, and whatever it returns
                // becomes the active mode.
                owner.Mode = owner.GetMode(typeof(Canvas.LineCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region ChangeTextToolAppearance
        /// <summary>
        /// Sets both the appearance and the text of a single TextTool, and records the previous and
        /// new pair so the change can be reversed through reverseCommand, the field inherited from
        /// UnexecutableCommand.
        /// </summary>
        public class ChangeTextToolAppearanceCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ChangeTextToolAppearanceCommand() : base() { }
            public ChangeTextToolAppearanceCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ChangeTextToolAppearance"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { object[] { ToolAppearance, string }, TextTool }.
                // A different shape throws an InvalidCastException or an IndexOutOfRangeException
                // before any tool is changed.
                object[] par = (object[])Parameter;
                object[] tool = (object[])par[0];
                Cytelor.Drawing.GraphicsEditor.ToolAppearance appr =
                    (Cytelor.Drawing.GraphicsEditor.ToolAppearance)tool[0];
                string text = (string)tool[1];
                TextTool t = (TextTool)par[1];

                // A null TextTool in the second slot passes the cast and is rejected here with an
                // ArgumentException. The same applies to a null appearance below. A null text
                // string is not checked.
                if (t == null)
                    throw new ArgumentException("No such text tool to apply appearance");

                if (appr == null)
                    throw new ArgumentException("No such appearance to apply");

                // The current appearance and content are read before the overwrite so they can
                // become the reverse command's Context. The appearance object is used directly
                // here, without Clone, unlike ChangeToolAppearanceCommand.
                Cytelor.Drawing.GraphicsEditor.ToolAppearance rAppr = t.Appearance;
                string rText = t.Content;
                t.Appearance = appr;
                t.Content = text;
                // Context holds the previous appearance and text, and ReverseContext holds the new
                // ones. Parameter ends up as a new array that holds the same tool pair and
                // TextTool, so the reverse command targets the same tool.
                reverseCommand = new TextToolAppearanceReverseCommand(owner);
                ((TextToolAppearanceReverseCommand)reverseCommand).Context = new object[] { rAppr, rText };
                ((TextToolAppearanceReverseCommand)reverseCommand).Parameter = this.Parameter;
                ((TextToolAppearanceReverseCommand)reverseCommand).ReverseContext = new object[] { appr, text };
                ((TextToolAppearanceReverseCommand)reverseCommand).Parameter = new object[] { tool, t };
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap transparency
        /// <summary>
        /// Shared body for the directional transparency effects; subclasses only pick Direction and
        /// CommandId. It applies a TransparencyBitmapFilter to a copy of every selected BitmapTool
        /// image and routes the new images through the ChangeBitmapToolsImage command.
        /// </summary>
        public abstract class BitmapTransparencyCommand : Command
        {
            #region Protected Members

            /// <summary>
            /// The single point of variation between the transparency commands; the returned value
            /// is copied onto the filter before any image is processed.
            /// </summary>
            protected abstract TransparencyEffectDirection Direction { get; }

            /// <summary>
            /// Returns false, with the default cursor restored, when the selection holds no
            /// BitmapTool. Otherwise it returns true after the images are replaced and their area
            /// is invalidated. On that branch the cursor keeps the wait setting from the first line
            /// as far as this method goes.
            /// </summary>
            protected override bool SubExecute()
            {
                owner.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Contains<BitmapTool>() is checked first, so GetTools<BitmapTool>() below runs
                // only when at least one bitmap is selected.
                if (owner.SelectionGroup.Contains<BitmapTool>())
                {
                    BitmapTool[] tools = owner.SelectionGroup.GetTools<BitmapTool>();

                    TransparencyBitmapFilter filter = new TransparencyBitmapFilter();
                    filter.Direction = Direction;

                    // images is filled in the same order as tools, and
                    // ChangeBitmapToolsImageCommand pairs the two arrays by index.
                    List<Image> images = new List<Image>();
                    foreach (BitmapTool tool in tools)
                        images.Add(filter.Apply(new Bitmap(tool.Image)));

                    // The swap goes through the canvas by command id instead of assigning
                    // tool.Image directly, so ChangeBitmapToolsImageCommand receives { Image[],
                    // Tool[] } and records the previous images.
                    owner.ExecuteCommand("ChangeBitmapToolsImage", new object[] { images.ToArray(), tools });

                    // Only the combined redraw bounds of the affected tools are repainted, not the
                    // whole canvas.
                    owner.SafeInvalidate(new ToolsGroup(tools).GetRedrawBounds());
                    return true;
                }
                else
                {
                    owner.Cursor = System.Windows.Forms.Cursors.Default;
                    return false;
                }
            }

            #endregion

            #region Default commands construction

            /// <summary>
            /// Both constructors only forward to Command, so the parameterless one leaves owner
            /// null and SubExecute would then fail at its first line.
            /// </summary>
            public BitmapTransparencyCommand() : base() { }
            public BitmapTransparencyCommand(Canvas owner) : base(owner) { }

            #endregion
        }
        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction RightToLeft; all work happens in
        /// BitmapTransparencyCommand.SubExecute.
        /// </summary>
        public class BitmapTransparencyRightToLeftCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.RightToLeft; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyRightToLeftCommand() : base() { }
            public BitmapTransparencyRightToLeftCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            /// <summary>
            /// Id used to invoke this effect by name.
            /// </summary>
            public override string CommandId { get { return "Bitmap.Transparency.RightToLeft"; } }

            #endregion
        }

        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction BottomRightToTopLeft; only Direction and CommandId
        /// differ from the base.
        /// </summary>
        public class BitmapTransparencyBottomRightToTopLeftCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.BottomRightToTopLeft; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyBottomRightToTopLeftCommand() : base() { }
            public BitmapTransparencyBottomRightToTopLeftCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            /// <summary>
            /// Id used to invoke this effect by name.
            /// </summary>
            public override string CommandId { get { return "Bitmap.Transparency.BottomRightToTopLeft"; } }

            #endregion
        }

        #endregion

        #region Undo

        /// <summary>
        /// Forwards to owner.Undo() and always reports success, whether or not there was anything
        /// to undo.
        /// </summary>
        public class UndoCommand : Command
        {
            #region Default commands construction

            public UndoCommand() : base() { }
            public UndoCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Undo"; } }

            protected override bool SubExecute()
            {
                owner.Undo();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Order]ToFront

        /// <summary>
        /// Moves every selected tool to the front. The whole tool list is captured before and after
        /// the reordering, so the reverse command can restore the earlier order as a list, not move
        /// by move.
        /// </summary>
        public class OrderToFrontCommand : UnexecutableCommand
        {
            #region Default commands construction

            public OrderToFrontCommand() : base() { }
            public OrderToFrontCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Order.ToFront"; } }

            protected override bool SubExecute()
            {
                // Context is taken from owner.GetTools() before any tool moves. ReverseContext is
                // taken after the loop from the same call.
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                // Each selected tool is reordered separately in selection-enumeration order. With
                // several tools selected, their final relative order depends on that sequence of
                // OrderTool calls.
                foreach (Tool tool in owner.SelectionGroup.EnumerateTools())
                    owner.OrderTool(tool, ToolOrderValue.ToFront);

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]Rectangle
        /// <summary>
        /// Switches the canvas to the rectangle-creation mode, in the same way as the other Modes*
        /// commands.
        /// </summary>
        public class ModesRectangleCommand : Command
        {
            #region Default commands construction

            public ModesRectangleCommand() : base() { }
            public ModesRectangleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Rectangle"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.RectangleCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Cut

        /// <summary>
        /// Forwards to owner.Cut() and reports success unconditionally; any selection handling
        /// happens inside Canvas.
        /// </summary>
        public class CutCommand : Command
        {
            #region Default commands construction

            public CutCommand() : base() { }
            public CutCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Cut"; } }

            protected override bool SubExecute()
            {
                owner.Cut();
                return true;
            }

            #endregion
        }
        #endregion

        #region ChangeToolTitle
        /// <summary>
        /// Sets one title on a set of tools through a ToolsGroup and records the old and new titles
        /// for reversal.
        /// </summary>
        public class ChangeToolTitleCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ChangeToolTitleCommand() : base() { }
            public ChangeToolTitleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ChangeToolTitle"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { string, Tool[] }.
                object[] par = (object[])Parameter;
                string title = (string)par[0];
                Tool[] tools = (Tool[])par[1];

                // An empty tool array is rejected with an ArgumentException before any group is
                // built. A null array would instead fail with a NullReferenceException on Length.
                if (tools.Length == 0)
                    throw new ArgumentException("No such tools to set title");

                // The ToolsGroup serves only as a way to read and write the title across all the
                // given tools at once; it is not added to the canvas.
                ToolsGroup group = new ToolsGroup(tools);
                // The title read from the group becomes Context, so reversing writes that single
                // value back to all the tools. The titles each tool had before are not stored
                // separately here.
                string rTitle = group.Title;
                group.Title = title;
                // Context holds the old title and ReverseContext the new one, and Parameter is
                // rebuilt with the same tool array.
                reverseCommand = new ToolsTitleReverseCommand(owner);
                ((ToolsTitleReverseCommand)reverseCommand).Context = rTitle;
                ((ToolsTitleReverseCommand)reverseCommand).Parameter = this.Parameter;
                ((ToolsTitleReverseCommand)reverseCommand).ReverseContext = title;
                ((ToolsTitleReverseCommand)reverseCommand).Parameter = new object[] { title, tools };
                return true;
            }

            #endregion
        }
        #endregion

        #region [Select]Bitmaps
        /// <summary>
        /// Replaces the selection through Canvas.Select with BitmapTool as the type argument, then
        /// reports success.
        /// </summary>
        public class SelectBitmapsCommand : Command
        {
            #region Default commands construction

            public SelectBitmapsCommand() : base() { }
            public SelectBitmapsCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.SelectBitmaps"; } }

            protected override bool SubExecute()
            {

                owner.Select<BitmapTool>();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]Callout
        /// <summary>
        /// Switches the canvas to the callout-creation mode.
        /// </summary>
        public class ModesCalloutCommand : Command
        {
            #region Default commands construction

            public ModesCalloutCommand() : base() { }
            public ModesCalloutCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Callout"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.CalloutCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap transparency
        /// <summary>
        /// Transparency effect with direction BottomToTop.
        /// </summary>
        public class BitmapTransparencyBottomToTopCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.BottomToTop; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyBottomToTopCommand() : base() { }
            public BitmapTransparencyBottomToTopCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            /// <summary>
            /// Id used to invoke this effect by name.
            /// </summary>
            public override string CommandId { get { return "Bitmap.Transparency.BottomToTop"; } }

            #endregion
        }
        #endregion

        #region [Align]Rights
        /// <summary>
        /// Forwards to owner.AlignRights(); the alignment rules live in Canvas.
        /// </summary>
        public class AlignRightsCommand : Command
        {
            #region Default commands construction

            public AlignRightsCommand() : base() { }
            public AlignRightsCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignRights"; } }

            protected override bool SubExecute()
            {
                owner.AlignRights();
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap grayscale

        /// <summary>
        /// Converts a copy of each selected bitmap to grayscale and swaps the results in through
        /// ChangeBitmapToolsImage. The flow matches BitmapTransparencyCommand, with a
        /// GrayscaleBitmapFilter that has no settings.
        /// </summary>
        public class BitmapGrayscaleCommand : Command
        {
            #region Default commands construction

            public BitmapGrayscaleCommand() : base() { }
            public BitmapGrayscaleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Grayscale"; } }

            /// <summary>
            /// Returns false and restores the default cursor when no BitmapTool is selected;
            /// otherwise it returns true after the swap and a partial repaint.
            /// </summary>
            protected override bool SubExecute()
            {
                owner.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (owner.SelectionGroup.Contains<BitmapTool>())
                {
                    BitmapTool[] tools = owner.SelectionGroup.GetTools<BitmapTool>();

                    // A single filter instance is reused for every selected image.
                    GrayscaleBitmapFilter filter = new GrayscaleBitmapFilter();

                    List<Image> images = new List<Image>();
                    foreach (BitmapTool tool in tools)
                        images.Add(filter.Apply(new Bitmap(tool.Image)));

                    // The new images reach the tools only through this call, so
                    // ChangeBitmapToolsImageCommand receives them and keeps the previous images.
                    owner.ExecuteCommand("ChangeBitmapToolsImage", new object[] { images.ToArray(), tools });

                    owner.SafeInvalidate(new ToolsGroup(tools).GetRedrawBounds());
                    return true;
                }
                else
                {
                    owner.Cursor = System.Windows.Forms.Cursors.Default;
                    return false;
                }
            }

            #endregion
        }

        #endregion

        #region [Select]Text
        /// <summary>
        /// Selects the TextTool instances through Canvas.Select&lt;TextTool&gt;().
        /// </summary>
        public class SelectTextCommand : Command
        {
            #region Default commands construction

            public SelectTextCommand() : base() { }
            public SelectTextCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.SelectText"; } }

            protected override bool SubExecute()
            {
                owner.Select<TextTool>();
                return true;
            }

            #endregion
        }
        #endregion

        #region ChangeToolVisible
        /// <summary>
        /// Shows or hides a set of tools together and records the old and new visibility for
        /// reversal.
        /// </summary>
        public class ChangeToolVisibleCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ChangeToolVisibleCommand() : base() { }
            public ChangeToolVisibleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ChangeToolVisible"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { bool, Tool[] }. The unboxing cast throws if the
                // first slot is not a bool.
                object[] par = (object[])Parameter;
                bool isVisible = (bool)par[0];
                Tool[] tools = (Tool[])par[1];

                // An empty tool array is rejected before any change.
                if (tools.Length == 0)
                    throw new ArgumentException("No such tools to set visibility");

                ToolsGroup group = new ToolsGroup(tools);
                // The visibility read from the group becomes the single value restored on
                // reversal, whatever each tool had on its own before.
                bool rIsVisible = group.Visible;
                group.Visible = isVisible;
                // Context is the previous group visibility and ReverseContext the new one;
                // Parameter again carries the same tool array.
                reverseCommand = new ToolsVisibleReverseCommand(owner);
                ((ToolsVisibleReverseCommand)reverseCommand).Context = rIsVisible;
                ((ToolsVisibleReverseCommand)reverseCommand).Parameter = this.Parameter;
                ((ToolsVisibleReverseCommand)reverseCommand).ReverseContext = isVisible;
                ((ToolsVisibleReverseCommand)reverseCommand).Parameter = new object[] { isVisible, tools };
                return true;
            }

            #endregion
        }
        #endregion

        #region Tool.Edit
        /// <summary>
        /// Starts in-place editing on the first editable tool in the selection.
        /// </summary>
        public class EditToolCommand : Command
        {
            #region Default commands construction

            public EditToolCommand() : base() { }
            public EditToolCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Tool.Edit"; } }

            protected override bool SubExecute()
            {
                // The hotkey hook is suspended before the search. If an editable tool is found,
                // the method returns with the hook still suspended; only the path that finds
                // nothing resumes it here.
                HotkeysManager.Instance.SuspendHook();
                // With an empty selection, or one that has no editable tool, the loop is skipped
                // or finishes, and the method resumes the hook and returns false.
                if (owner.SelectionGroup.HasTools)
                    foreach (Tool tool in owner.SelectionGroup.EnumerateTools())
                        if (tool.Editable)
                        {
                            // Only the first editable tool in enumeration order enters edit mode,
                            // and the return ends the loop immediately.
                            tool.StartEdit(owner);
                            return true;
                        }
                // Reached only when no tool started editing, so the suspend at the top is undone
                // before reporting failure.
                HotkeysManager.Instance.ResumeHook();
                return false;
            }

            #endregion
        }
        #endregion

        #region Modes.Manipulation
        /// <summary>
        /// Switches the canvas to its ManipulationMode.
        /// </summary>
        public class ModesManipulationCommand : Command
        {
            #region Default commands construction

            public ModesManipulationCommand() : base() { }
            public ModesManipulationCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            /// <summary>
            /// This class reports "Modes.Default", not a name derived from the class, so callers
            /// invoking by id must use that string.
            /// </summary>
            public override string CommandId { get { return "Modes.Default"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.ManipulationMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]RoundedRectangle
        /// <summary>
        /// Switches the canvas to the rounded-rectangle-creation mode.
        /// </summary>
        public class ModesRoundedRectangleCommand : Command
        {
            #region Default commands construction

            public ModesRoundedRectangleCommand() : base() { }
            public ModesRoundedRectangleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.RoundedRectangle"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.RoundedRectangleCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region [Align]Bottoms
        /// <summary>
        /// Forwards to owner.AlignBottoms().
        /// </summary>
        public class AlignBottomsCommand : Command
        {
            #region Default commands construction

            public AlignBottomsCommand() : base() { }
            public AlignBottomsCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignBottoms"; } }

            protected override bool SubExecute()
            {
                owner.AlignBottoms();
                return true;
            }

            #endregion
        }
        #endregion

        #region View.Scale

        /// <summary>
        /// Sets the canvas zoom from a text parameter: either one of three fit keywords or a
        /// percentage string.
        /// </summary>
        public class ViewScaleCommand : Command
        {
            #region Default commands construction

            public ViewScaleCommand() : base() { }
            public ViewScaleCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "View.Scale"; } }

            /// <summary>
            /// The keywords ask owner.Editor for a fitted scale, and any other text is parsed by
            /// ParseScale. The scale is applied only when it is positive. For example, "-20" parses
            /// to -0.2, so this returns false and ViewScale stays unchanged.
            /// </summary>
            protected override bool SubExecute()
            {
                // Parameter must be non-null, because ToString() is called on it directly; any
                // object is accepted and its string form is matched.
                string par = parameter.ToString();
                float scale = -1;
                // The keyword match is an exact, case-sensitive string comparison, so
                // "fit_to_width" falls through to ParseScale and fails to parse there.
                switch (par)
                {
                    case "FIT_TO_CANVAS":
                        scale = owner.Editor.GetFitCanvasScale();
                        break;
                    case "FIT_TO_WIDTH":
                        scale = owner.Editor.GetFitWidthScale();
                        break;
                    case "FIT_TO_HEIGHT":
                        scale = owner.Editor.GetFitHeightScale();
                        break;
                    default:
                        // Text that is neither a keyword nor a number reaches ParseScale, which
                        // throws an ArgumentException rather than returning a value.
                        scale = ParseScale(par);
                        break;
                }
                // The -1 initial value and non-positive parse results both fall through to false.
                // A fit scale that comes back as zero or negative is rejected the same way.
                if(scale > 0)
                {
                    owner.ViewScale = scale;
                    return true;
                }
                return false;
            }

            #region Private Methods

            /// <summary>
            /// Turns a percentage string into a scale factor. For example, "150%" loses its percent
            /// signs, parses to 150, and divides to 1.5, which rounds to 1.5. Input "600" gives 6,
            /// which is capped to 5. Input "0" gives 0, which becomes 0.1. Input "33.333" gives
            /// 0.33333, which rounds to 0.33.
            /// </summary>
            private float ParseScale(string val)
            {
                float scale = -1;
                // Trim('%') removes percent signs only at the start and end, so "1%5" keeps its
                // inner sign and then fails to parse.
                if (val.Contains("%"))
                    val = val.Trim('%');
                try
                {
                    // float.Parse uses the current culture, so the decimal separator it accepts
                    // depends on the machine's locale.
                    scale = float.Parse(val) / 100f;
                    // Exact zero becomes 0.1. Values up to 5 are rounded to two decimals, and
                    // anything above 5 is capped to 5. Negative values pass through the rounding
                    // branch and are then rejected by the caller's check for a positive scale.
                    if (scale == 0)
                        scale = 0.1f;
                    else
                        if (scale <= 5f)
                            scale = (float)Math.Round(scale, 2);
                        else
                            scale = 5;
                }
                catch (FormatException ex)
                {
                    // A non-numeric string is reported as an ArgumentException, with the original
                    // FormatException kept as the inner exception.
                    throw new ArgumentException("Cannot parse", ex);
                }
                catch (ArgumentException ex)
                {
                    // ArgumentException (including ArgumentNullException) from float.Parse is
                    // rewrapped with the same message, so callers only need to catch
                    // ArgumentException for these two cases.
                    throw new ArgumentException("Cannot parse", ex);
                }

                return scale;
            }

            #endregion

            #endregion
        }

        #endregion

        #region [AlignTops
        /// <summary>
        /// Forwards to owner.AlignTops().
        /// </summary>
        public class AlignTopsCommand : Command
        {
            #region Default commands construction

            public AlignTopsCommand() : base() { }
            public AlignTopsCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignTops"; } }

            protected override bool SubExecute()
            {
                owner.AlignTops();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Align]Middles
        /// <summary>
        /// Forwards to owner.AlignMiddles().
        /// </summary>
        public class AlignMiddlesCommand : Command
        {
            #region Default commands construction

            public AlignMiddlesCommand() : base() { }
            public AlignMiddlesCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignMiddles"; } }

            protected override bool SubExecute()
            {
                owner.AlignMiddles();
                return true;
            }

            #endregion
        }
        #endregion

        #region Modes.Hand
        /// <summary>
        /// Switches the canvas to HandMode.
        /// </summary>
        public class ModesHandCommand : Command
        {
            #region Default commands construction

            public ModesHandCommand() : base() { }
            public ModesHandCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Hand"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.HandMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction TopLeftToBottomRight.
        /// </summary>
        public class BitmapTransparencyTopLeftToBottomRightCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.TopLeftToBottomRight; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyTopLeftToBottomRightCommand() : base() { }
            public BitmapTransparencyTopLeftToBottomRightCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Transparency.TopLeftToBottomRight"; } }

            #endregion
        }

        #endregion

        #region Bitmap blur

        /// <summary>
        /// Applies a Gaussian blur to a copy of each selected bitmap, with a radius taken from
        /// settings, and swaps the results in through ChangeBitmapToolsImage.
        /// </summary>
        public class BitmapBlurCommand : Command
        {
            #region Default commands construction

            public BitmapBlurCommand() : base() { }
            public BitmapBlurCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Blur"; } }

            /// <summary>
            /// Returns false, with the default cursor restored, when no BitmapTool is selected.
            /// </summary>
            protected override bool SubExecute()
            {
                owner.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (owner.SelectionGroup.Contains<BitmapTool>())
                {
                    BitmapTool[] tools = owner.SelectionGroup.GetTools<BitmapTool>();

                    GaussianBlurBitmapFilter filter = new GaussianBlurBitmapFilter();

                    List<Image> images = new List<Image>();
                    foreach (BitmapTool tool in tools)
                    {
                        // The settings are read again for every tool, and the radius is recomputed
                        // per tool because it may depend on that tool's size.
                        int rad = Settings.Default.BlurEffectValue;
                        // When BlurEffectValueType is 1, the setting is scaled by the tool's size.
                        // For example, a setting of 5 on a 300 by 100 tool gives 5 * 400 / 200 =
                        // 10. A setting of 1 on a 60 by 40 tool gives 0.5, which truncates to 0
                        // and is then raised to 1 by Math.Max. Any other type value uses the
                        // setting unchanged.
                        if (Settings.Default.BlurEffectValueType == 1)
                            rad = Math.Max(1, (int)(rad * (tool.Bounds.Width + tool.Bounds.Height) / 200));
                        // The filter instance is shared across the loop, so Weight must be set
                        // before each Apply call.
                        filter.Weight = rad;
                        // The filter works on a new Bitmap built from tool.Image, which keeps the
                        // current image object intact for ChangeBitmapToolsImageCommand to record.
                        images.Add(filter.Apply(new Bitmap(tool.Image)));
                    }

                    owner.ExecuteCommand("ChangeBitmapToolsImage", new object[] { images.ToArray(), tools });

                    owner.SafeInvalidate(new ToolsGroup(tools).GetRedrawBounds());
                    return true;
                }
                else
                {
                    owner.Cursor = System.Windows.Forms.Cursors.Default;
                    return false;
                }
            }

            #endregion
        }

        #endregion

        #region [Modes]Curve
        /// <summary>
        /// Switches the canvas to the curve-creation mode.
        /// </summary>
        public class ModesCurveCommand : Command
        {
            #region Default commands construction

            public ModesCurveCommand() : base() { }
            public ModesCurveCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Curve"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.CurveCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Duplicate

        /// <summary>
        /// Forwards to owner.Duplicate() and reports success unconditionally.
        /// </summary>
        public class DuplicateCommand : Command
        {
            #region Default commands construction

            public DuplicateCommand() : base() { }
            public DuplicateCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Duplicate"; } }

            protected override bool SubExecute()
            {
                owner.Duplicate();
                return true;
            }

            #endregion
        }

        #endregion

        #region ChangeToolAppearance
        /// <summary>
        /// Applies one ToolAppearance to a set of tools through a ToolsGroup and records the old
        /// and new appearance for reversal.
        /// </summary>
        public class ChangeToolAppearanceCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ChangeToolAppearanceCommand() : base() { }
            public ChangeToolAppearanceCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ChangeToolAppearance"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { ToolAppearance, Tool[] }.
                object[] par = (object[])Parameter;
                ToolAppearance appr = (ToolAppearance)par[0];
                Tool[] tools = (Tool[])par[1];

                // An empty tool array is rejected before anything is cloned or changed.
                if (tools.Length == 0)
                    throw new ArgumentException("No such tools to apply appearance");

                ToolsGroup group = new ToolsGroup(tools);
                // The old appearance is cloned before the overwrite. Without the clone, Context
                // could refer to the object the group is about to modify or replace.
                ToolAppearance rAppr = (ToolAppearance)group.Appearance.Clone();
                // The group receives a clone of the caller's appearance, so later changes to the
                // caller's object are not seen by the tools. A null appearance fails here with a
                // NullReferenceException.
                group.Appearance = (ToolAppearance)appr.Clone();
                // Context is the cloned old appearance and ReverseContext the caller's appearance
                // object itself; Parameter carries the same tool array.
                reverseCommand = new ToolsAppearanceReverseCommand(owner);
                ((ToolsAppearanceReverseCommand)reverseCommand).Context = rAppr;
                ((ToolsAppearanceReverseCommand)reverseCommand).Parameter = this.Parameter;
                ((ToolsAppearanceReverseCommand)reverseCommand).ReverseContext = appr;
                ((ToolsAppearanceReverseCommand)reverseCommand).Parameter = new object[] { appr, tools };
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction TopRightToBottomLeft.
        /// </summary>
        public class BitmapTransparencyTopRightToBottomLeftCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.TopRightToBottomLeft; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyTopRightToBottomLeftCommand() : base() { }
            public BitmapTransparencyTopRightToBottomLeftCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Transparency.TopRightToBottomLeft"; } }

            #endregion
        }

        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction LeftToRight.
        /// </summary>
        public class BitmapTransparencyLeftToRightCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.LeftToRight; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyLeftToRightCommand() : base() { }
            public BitmapTransparencyLeftToRightCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Transparency.LeftToRight"; } }

            #endregion
        }

        #endregion

        #region [Modes]Ellipse
        /// <summary>
        /// Switches the canvas to the ellipse-creation mode.
        /// </summary>
        public class ModesEllipseCommand : Command
        {
            #region Default commands construction

            public ModesEllipseCommand() : base() { }
            public ModesEllipseCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Ellipse"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.EllipseCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Group

        /// <summary>
        /// Wraps the current selection into one ToolsGroup, replaces the selected tools on the
        /// canvas with that group, and selects it.
        /// </summary>
        public class GroupCommand : UnexecutableCommand
        {
            #region Default commands construction

            public GroupCommand() : base() { }
            public GroupCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Group"; } }

            protected override bool SubExecute()
            {
                // The full tool list is captured before the change and again after it, so the
                // reverse command can restore the list as it was before grouping.
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                // The selected tools are read before removal, because SafelyRemove changes the
                // canvas contents that the selection refers to.
                Tool[] tools = owner.SelectionGroup.GetTools();
                ToolsGroup group = new ToolsGroup(tools);
                // Removal happens before the group is added; with the opposite order, the canvas
                // would briefly hold each tool both on its own and inside the group.
                owner.SafelyRemove(tools);
                owner.SafelyAdd(group);
                // The new group is selected as a single item.
                owner.SelectionGroup = new ToolsGroup(new Tool[] { group });

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }

        #endregion

        #region Ungroup

        /// <summary>
        /// Dissolves every selected ToolsGroup into its member tools on the canvas and selects the
        /// resulting tools, together with any selected tools that were not groups.
        /// </summary>
        public class UngroupCommand : UnexecutableCommand
        {
            #region Default commands construction

            public UngroupCommand() : base() { }
            public UngroupCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Ungroup"; } }

            protected override bool SubExecute()
            {
                // The full tool list is snapshotted before and after the change for the reverse
                // command.
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                List<ToolsGroup> groups = new List<ToolsGroup>();
                List<Tool> tools = new List<Tool>();

                // The selection is copied to an array before the loop, so removing and adding
                // tools on the canvas does not disturb the iteration.
                Tool[] ts = owner.SelectionGroup.GetTools();
                foreach (Tool t in ts)
                {
                    // Only tools that are ToolsGroup instances are dissolved; other tools pass
                    // straight into the new selection.
                    ToolsGroup group = t as ToolsGroup;
                    if (group != null)
                    {
                        // groups only collects the dissolved groups; nothing else in this method
                        // reads it.
                        groups.Add(group);
                        owner.SafelyRemove(group);
                        // EnumerateTools(true) is called once to add the members to the canvas and
                        // again to build the selection, so both steps see the same sequence if the
                        // group has not changed in between.
                        owner.SafelyAdd(group.EnumerateTools(true));
                        tools.AddRange(group.EnumerateTools(true));
                    }
                    else
                        tools.Add(t);
                }

                // The selection becomes a new ToolsGroup over the loose tools, not any of the
                // dissolved groups.
                owner.SelectionGroup = new ToolsGroup(tools.ToArray());

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }

        #endregion

        #region [Select]All
        /// <summary>
        /// Forwards to owner.SelectAll().
        /// </summary>
        public class SelectAllCommand : Command
        {
            #region Default commands construction

            public SelectAllCommand() : base() { }
            public SelectAllCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.SelectAll"; } }

            protected override bool SubExecute()
            {
                owner.SelectAll();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]Lines
        /// <summary>
        /// Switches the canvas to the multi-line-creation mode.
        /// </summary>
        public class ModesLinesCommand : Command
        {
            #region Default commands construction

            public ModesLinesCommand() : base() { }
            public ModesLinesCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Lines"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.LinesCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]Grid
        /// <summary>
        /// Switches the canvas to the grid-creation mode.
        /// </summary>
        public class ModesGridCommand : Command
        {
            #region Default commands construction

            public ModesGridCommand() : base() { }
            public ModesGridCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Grid"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.GridCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region ResizeDrawing
        /// <summary>
        /// Resizes the drawing to a new Size, scales the tools to match, and adjusts the zoom so
        /// the result keeps roughly the same on-screen size.
        /// </summary>
        public class ResizeDrawingCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ResizeDrawingCommand() : base() { }
            public ResizeDrawingCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ResizeDrawing"; } }

            protected override bool SubExecute()
            {
                // Parameter must be a boxed Size; the unboxing cast throws for anything else,
                // including null.
                Size par = (Size)Parameter;
                // Context is the canvas size before the resize; ReverseContext is read back from
                // CanvasSize after the resize at the end.
                reverseCommand = new DrawingSizeReverseCommand(owner);
                ((DrawingSizeReverseCommand)reverseCommand).Context = owner.CanvasSize;
                ((DrawingSizeReverseCommand)reverseCommand).Parameter = this.Parameter;
                // The old size is kept in cntx because the next line overwrites CanvasSize, and
                // both the zoom change and the tool scaling need the old value.
                Size cntx = owner.CanvasSize;
                owner.CanvasSize = par;
                // The zoom is multiplied by the ratio of old to new width plus height. For
                // example, going from 800 by 600 (sum 1400) to 400 by 300 (sum 700) multiplies
                // ViewScale by 2. The float cast on the first operand makes this a floating-point
                // division, not integer division.
                owner.ViewScale *= ((float)cntx.Width + cntx.Height) / (par.Width + par.Height);
                // Tools are scaled from the old canvas size to the new one after CanvasSize has
                // changed.
                owner.ScaleTools(cntx, par);
                // The selection is cleared, because its cached bounds would no longer match the
                // scaled tools.
                owner.SelectionGroup = null;
                // A synchronous repaint is forced before the new size is read back into
                // ReverseContext.
                owner.Update();
                ((DrawingSizeReverseCommand)reverseCommand).ReverseContext = owner.CanvasSize;
                return true;
            }

            #endregion
        }
        #endregion

        #region Copy

        /// <summary>
        /// Forwards to owner.Copy().
        /// </summary>
        public class CopyCommand : Command
        {
            #region Default commands construction

            public CopyCommand() : base() { }
            public CopyCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Copy"; } }

            protected override bool SubExecute()
            {
                owner.Copy();
                return true;
            }

            #endregion
        }

        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction BottomLeftToTopRight.
        /// </summary>
        public class BitmapTransparencyBottomLeftToTopRightCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.BottomLeftToTopRight; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyBottomLeftToTopRightCommand() : base() { }
            public BitmapTransparencyBottomLeftToTopRightCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Transparency.BottomLeftToTopRight"; } }

            #endregion
        }

        #endregion

        #region Bitmap pixelate

        /// <summary>
        /// Pixelates a copy of each selected bitmap, with a block size taken from settings, and
        /// swaps the results in through ChangeBitmapToolsImage.
        /// </summary>
        public class BitmapPixelateCommand : Command
        {
            #region Default commands construction

            public BitmapPixelateCommand() : base() { }
            public BitmapPixelateCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Pixelate"; } }

            /// <summary>
            /// Returns false, with the default cursor restored, when no BitmapTool is selected.
            /// </summary>
            protected override bool SubExecute()
            {
                owner.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (owner.SelectionGroup.Contains<BitmapTool>())
                {
                    BitmapTool[] tools = owner.SelectionGroup.GetTools<BitmapTool>();

                    PixelateBitmapFilter filter = new PixelateBitmapFilter();

                    List<Image> images = new List<Image>();
                    foreach (BitmapTool tool in tools)
                    {
                        // The setting is narrowed to short, so a setting outside the short range
                        // wraps to a different value.
                        short pixel = (short)Settings.Default.PixelateEffectValue;
                        // When PixelateEffectValueType is 1, the block size scales with the tool's
                        // size. For example, a setting of 4 on a 250 by 150 tool gives 4 * 400 /
                        // 200 = 8. Small results are raised to at least 1 by Math.Max before the
                        // cast back to short.
                        if (Settings.Default.PixelateEffectValueType == 1)
                            pixel = (short)Math.Max(1, (int)(pixel * (tool.Bounds.Width + tool.Bounds.Height) / 200));
                        // Pixel is set on the shared filter before each Apply call, because each
                        // tool may need a different value.
                        filter.Pixel = pixel;
                        images.Add(filter.Apply(new Bitmap(tool.Image)));
                    }

                    owner.ExecuteCommand("ChangeBitmapToolsImage", new object[] { images.ToArray(), tools });

                    owner.SafeInvalidate(new ToolsGroup(tools).GetRedrawBounds());
                    return true;
                }
                else
                {
                    owner.Cursor = System.Windows.Forms.Cursors.Default;
                    return false;
                }
            }

            #endregion
        }

        #endregion

        #region [Select]Shapes
        /// <summary>
        /// Passes both ShapeTool and TextTool as type arguments to Canvas.Select.
        /// </summary>
        public class SelectShapesCommand : Command
        {
            #region Default commands construction

            public SelectShapesCommand() : base() { }
            public SelectShapesCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.SelectShapes"; } }

            protected override bool SubExecute()
            {
                owner.Select<ShapeTool, TextTool>();
                return true;
            }

            #endregion
        }

        #endregion

        #region [Order]ToBack

        /// <summary>
        /// Sends every selected tool to the back, capturing the tool list before and after for
        /// reversal.
        /// </summary>
        public class OrderToBackCommand : UnexecutableCommand
        {
            #region Default commands construction

            public OrderToBackCommand() : base() { }
            public OrderToBackCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Order.ToBack"; } }

            protected override bool SubExecute()
            {
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                // Each selected tool is moved to the back separately in enumeration order, so with
                // several tools selected, the one moved last ends up furthest back, assuming
                // OrderTool places it behind all others.
                foreach (Tool tool in owner.SelectionGroup.EnumerateTools())
                    owner.OrderTool(tool, ToolOrderValue.ToBack);

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Order]ForwardOne
        /// <summary>
        /// Moves every selected tool forward one position, capturing the tool list before and after
        /// for reversal.
        /// </summary>
        public class OrderForwardOneCommand : UnexecutableCommand
        {
            #region Default commands construction

            public OrderForwardOneCommand() : base() { }
            public OrderForwardOneCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Order.ForwardOne"; } }

            protected override bool SubExecute()
            {
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                // Each tool is moved by one step in enumeration order; two adjacent selected tools
                // can therefore affect each other's final position.
                foreach (Tool tool in owner.SelectionGroup.EnumerateTools())
                    owner.OrderTool(tool, ToolOrderValue.ForwardOne);

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Modes]Bitmap
        /// <summary>
        /// Switches the canvas to the bitmap-creation mode.
        /// </summary>
        public class ModesBitmapCommand : Command
        {
            #region Default commands construction

            public ModesBitmapCommand() : base() { }
            public ModesBitmapCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Bitmap"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.BitmapCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap crop

        /// <summary>
        /// Switches the canvas to BitmapCropperMode. The crop itself happens in that mode, not in
        /// this command.
        /// </summary>
        public class BitmapCropCommand : Command
        {
            #region Default commands construction

            public BitmapCropCommand() : base() { }
            public BitmapCropCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Bitmap.Crop"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.BitmapCropperMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region PasteAppearance
        /// <summary>
        /// Applies the appearance stored by CopyAppearanceCommand through
        /// owner.ApplyCachedAppearance().
        /// </summary>
        public class PasteAppearanceCommand : Command
        {
            #region Default commands construction

            public PasteAppearanceCommand() : base() { }
            public PasteAppearanceCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.PasteAppearance"; } }

            protected override bool SubExecute()
            {
                owner.ApplyCachedAppearance();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Order]BackOne
        /// <summary>
        /// Moves every selected tool back one position, capturing the tool list before and after
        /// for reversal.
        /// </summary>
        public class OrderBackOneCommand : UnexecutableCommand
        {
            #region Default commands construction

            public OrderBackOneCommand() : base() { }
            public OrderBackOneCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Order.BackOne"; } }

            protected override bool SubExecute()
            {
                reverseCommand = new ToolsListReverseCommand(owner);
                ((ToolsListReverseCommand)reverseCommand).Context = owner.GetTools();

                // Each tool is moved in enumeration order with one OrderTool call per tool.
                foreach (Tool tool in owner.SelectionGroup.EnumerateTools())
                    owner.OrderTool(tool, ToolOrderValue.BackOne);

                ((ToolsListReverseCommand)reverseCommand).ReverseContext = owner.GetTools();
                return true;
            }

            #endregion
        }
        #endregion

        #region Delete

        /// <summary>
        /// Forwards to owner.Delete() and reports success unconditionally.
        /// </summary>
        public class DeleteCommand : Command
        {
            #region Default commands construction

            public DeleteCommand() : base() { }
            public DeleteCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Delete"; } }

            protected override bool SubExecute()
            {
                owner.Delete();
                return true;
            }

            #endregion
        }

        #endregion

        #region [Align]Centers
        /// <summary>
        /// Forwards to owner.AlignCenters().
        /// </summary>
        public class AlignCentersCommand : Command
        {
            #region Default commands construction

            public AlignCentersCommand() : base() { }
            public AlignCentersCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignCenters"; } }

            protected override bool SubExecute()
            {
                owner.AlignCenters();
                return true;
            }

            #endregion
        }
        #endregion

        #region [Align]Lefts
        /// <summary>
        /// Forwards to owner.AlignLefts().
        /// </summary>
        public class AlignLeftsCommand : Command
        {
            #region Default commands construction

            public AlignLeftsCommand() : base() { }
            public AlignLeftsCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.AlignLefts"; } }

            protected override bool SubExecute()
            {
                owner.AlignLefts();
                return true;
            }

            #endregion
        }
        #endregion

        #region CopyAppearance
        /// <summary>
        /// Stores the current appearance in the canvas through CacheAppearance, for later use by
        /// PasteAppearanceCommand.
        /// </summary>
        public class CopyAppearanceCommand : Command
        {
            #region Default commands construction

            public CopyAppearanceCommand() : base() { }
            public CopyAppearanceCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.CopyAppearance"; } }

            protected override bool SubExecute()
            {
                owner.CacheAppearance();
                return true;
            }

            #endregion
        }
        #endregion

        #region Redo

        /// <summary>
        /// Forwards to owner.Redo() and always reports success.
        /// </summary>
        public class RedoCommand : Command
        {
            #region Default commands construction

            public RedoCommand() : base() { }
            public RedoCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Redo"; } }

            protected override bool SubExecute()
            {
                owner.Redo();
                return true;
            }

            #endregion
        }

        #endregion

        #region [Modes]Ruler
        /// <summary>
        /// Switches the canvas to the ruler-creation mode.
        /// </summary>
        public class ModesRulerCommand : Command
        {
            #region Default commands construction

            public ModesRulerCommand() : base() { }
            public ModesRulerCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Ruler"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.RulerCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region Layout.FitToGrid

        /// <summary>
        /// Forwards to owner.FitToGrid().
        /// </summary>
        public class FitToGridCommand : Command
        {
            #region Default commands construction

            public FitToGridCommand() : base() { }
            public FitToGridCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Layout.FitToGrid"; } }

            protected override bool SubExecute()
            {
                owner.FitToGrid();
                return true;
            }

            #endregion
        }

        #endregion

        #region [Modes]Text
        /// <summary>
        /// Switches the canvas to the text-creation mode.
        /// </summary>
        public class ModesTextCommand : Command
        {
            #region Default commands construction

            public ModesTextCommand() : base() { }
            public ModesTextCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Modes.Text"; } }

            protected override bool SubExecute()
            {
                owner.Mode = owner.GetMode(typeof(Canvas.TextCreatorMode));
                return true;
            }

            #endregion
        }
        #endregion

        #region ResizeCanvas
        /// <summary>
        /// Changes the canvas size without scaling the tools, placing them by an Alignment, and
        /// adjusts the zoom in the same way as ResizeDrawingCommand.
        /// </summary>
        public class ResizeCanvasCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ResizeCanvasCommand() : base() { }
            public ResizeCanvasCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ResizeCanvas"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { Size, Alignment }. Both slots are unboxed, so
                // either one holding another type throws an InvalidCastException.
                object[] par = (object[])Parameter;
                Size sz = (Size)par[0];
                reverseCommand = new CanvasSizeReverseCommand(owner);
                ((CanvasSizeReverseCommand)reverseCommand).Context = owner.CanvasSize;
                ((CanvasSizeReverseCommand)reverseCommand).Parameter = this.Parameter;
                // The old size is saved before the overwrite, because both the zoom ratio and
                // AlignTools need it.
                Size cntx = owner.CanvasSize;
                owner.CanvasSize = sz;
                // The zoom is multiplied by old width plus height divided by new width plus
                // height. For example, growing from 500 by 500 to 1000 by 1000 halves ViewScale.
                owner.ViewScale *= ((float)cntx.Width + cntx.Height) / (sz.Width + sz.Height);
                // Unlike ResizeDrawing, tools keep their size and are repositioned according to
                // the Alignment passed in the second parameter slot.
                owner.AlignTools(cntx, sz, (Alignment)par[1]);
                owner.SelectionGroup = null;
                owner.Update();
                ((CanvasSizeReverseCommand)reverseCommand).ReverseContext = owner.CanvasSize;
                return true;
            }

            #endregion
        }
        #endregion

        #region Paste

        /// <summary>
        /// Forwards to owner.Paste().
        /// </summary>
        public class PasteCommand : Command
        {
            #region Default commands construction

            public PasteCommand() : base() { }
            public PasteCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "Edit.Paste"; } }

            protected override bool SubExecute()
            {
                owner.Paste();
                return true;
            }

            #endregion
        }

        #endregion

        #region ChangeBitmapToolsImage
        /// <summary>
        /// Replaces the images of a set of bitmap tools with supplied images and records the
        /// replaced ones for reversal. The bitmap effect commands reach this class through
        /// owner.ExecuteCommand with its id.
        /// </summary>
        public class ChangeBitmapToolsImageCommand : UnexecutableCommand
        {
            #region Default commands construction

            public ChangeBitmapToolsImageCommand() : base() { }
            public ChangeBitmapToolsImageCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            public override string CommandId { get { return "ChangeBitmapToolsImage"; } }

            protected override bool SubExecute()
            {
                // Expects Parameter as object[] { Image[], Tool[] }, with images in the same order
                // as the tools.
                object[] par = (object[])Parameter;
                Image[] imgs = (Image[])par[0];
                Tool[] tools = (Tool[])par[1];


                // An empty tool array is rejected before any image changes.
                if (tools.Length == 0)
                    throw new ArgumentException("No such bitmap tools to set image");

                ToolsGroup group = new ToolsGroup(tools);
                // rImgs has one slot per tool in the group. Slots whose incoming image is null
                // stay null, which marks tools whose image was left unchanged.
                Image[] rImgs = new Image[group.ToolsCount];
                // Only BitmapTool members of the group take part in the swap; index i below pairs
                // the i-th bitmap tool with imgs[i].
                BitmapTool[] bmgroup = group.GetTools<BitmapTool>();
                // The loop runs up to the smaller of the tool count and the bitmap tool count. For
                // example, 3 tools of which 2 are bitmaps give 2 passes, and imgs needs at least
                // that many entries.
                for (int i = 0; i < Math.Min(tools.Length, bmgroup.Length); i++)
                    if (imgs[i] != null)
                    {
                        // The current image is saved in rImgs before assignment, so Context holds
                        // the images that were replaced.
                        rImgs[i] = bmgroup[i].Image;
                        bmgroup[i].Image = imgs[i];
                    }

                // Context holds the replaced images and ReverseContext the new ones; Parameter
                // carries the same image and tool arrays.
                reverseCommand = new BitmapToolsImageReverseCommand(owner);
                ((BitmapToolsImageReverseCommand)reverseCommand).Context = rImgs;
                ((BitmapToolsImageReverseCommand)reverseCommand).Parameter = this.Parameter;
                ((BitmapToolsImageReverseCommand)reverseCommand).ReverseContext = imgs;
                ((BitmapToolsImageReverseCommand)reverseCommand).Parameter = new object[] { imgs, tools };
                return true;
            }

            #endregion
        }
        #endregion

        #region Bitmap transparency

        /// <summary>
        /// Transparency effect with direction TopToBottom.
        /// </summary>
        public class BitmapTransparencyTopToBottomCommand : BitmapTransparencyCommand
        {
            #region Protected Member Overrides

            protected override TransparencyEffectDirection Direction
            {
                get { return TransparencyEffectDirection.TopToBottom; }
            }

            #endregion

            #region Default commands construction

            public BitmapTransparencyTopToBottomCommand() : base() { }
            public BitmapTransparencyTopToBottomCommand(Canvas owner) : base(owner) { }

            #endregion

            #region Command Members

            /// <summary>
            /// Id used to invoke this effect by name.
            /// </summary>
            public override string CommandId { get { return "Bitmap.Transparency.TopToBottom"; } }

            #endregion
        }

        #endregion
    }
}
