using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.Capture;

namespace Cytelor
{
	/// <summary>
	/// The main window: the MDI DockersContainer the parts were made for. Each open drawing page is
	/// an MDI child holding a GraphicsEditor; the menu items carry the editor's command ids and run
	/// them through the active editor's canvas.
	/// </summary>
	public class MainForm : DockersContainer
	{
		private const string DrawingFilter = "Drawings (*.cyd)|*.cyd|All files (*.*)|*.*";
		private DockerForm appearanceDocker = new DockerForm();
		private Tool[] appearanceTools = new Tool[0];
		private ToolAppearance shownAppearance;
		private bool updatingDocker;
		private ScreenCapturer screenCapturer = new ScreenCapturer();
		private CustomCapturer regionCapturer = new CustomCapturer();
		private WindowCapturer windowCapturer = new WindowCapturer();
		private IECapturer webCapturer = new IECapturer();
		private int untitled;

		/// <summary>
		/// A drawing page open as an MDI child, with the information saved along with it.
		/// </summary>
		private class DrawingForm : Form
		{
			public GraphicsEditor Editor = new GraphicsEditor();
			public FileDrawingInformation Information = new FileDrawingInformation();
		}

		public MainForm()
		{
			Text = "Cytelor";
			Size = new Size(1000, 720);
			MainMenuStrip = new MenuStrip();
			MainMenuStrip.Items.AddRange(new ToolStripItem[] {
				Menu("&File",
					Item("&New", delegate { NewDocument(); }),
					Item("&Open...", delegate { Open(); }),
					Item("&Save...", delegate { Save(); }),
					Item("&Export...", delegate { Export(); }),
					Item("&Publish...", delegate { Publish(); }),
					Item("Drawing &Properties...", delegate { EditProperties(); }),
					Item("E&xit", delegate { Close(); })),
				Commands("&Edit", "Edit.Undo", "Edit.Redo", "Edit.Cut", "Edit.Copy", "Edit.Paste", "Edit.Delete", "Edit.Duplicate",
					"Edit.SelectAll", "Edit.SelectShapes", "Edit.SelectText", "Edit.SelectBitmaps", "Edit.CopyAppearance", "Edit.PasteAppearance", "Tool.Edit"),
				Commands("&Modes", "Modes.Default", "Modes.Hand", "Modes.Line", "Modes.Lines", "Modes.Curve", "Modes.Rectangle", "Modes.RoundedRectangle",
					"Modes.Ellipse", "Modes.Callout", "Modes.Text", "Modes.Ruler", "Modes.Grid", "Modes.Bitmap"),
				Commands("&Order", "Order.ToFront", "Order.ForwardOne", "Order.BackOne", "Order.ToBack"),
				Commands("&Layout", "Layout.AlignLefts", "Layout.AlignCenters", "Layout.AlignRights", "Layout.AlignTops", "Layout.AlignMiddles",
					"Layout.AlignBottoms", "Layout.FitToGrid", "Group", "Ungroup"),
				Commands("&Bitmap", "Bitmap.Grayscale", "Bitmap.Blur", "Bitmap.Pixelate", "Bitmap.Crop",
					"Bitmap.Transparency.LeftToRight", "Bitmap.Transparency.RightToLeft", "Bitmap.Transparency.TopToBottom", "Bitmap.Transparency.BottomToTop",
					"Bitmap.Transparency.TopLeftToBottomRight", "Bitmap.Transparency.TopRightToBottomLeft",
					"Bitmap.Transparency.BottomLeftToTopRight", "Bitmap.Transparency.BottomRightToTopLeft"),
				Menu("&View",
					Command("Fit to canvas", "View.Scale", "FIT_TO_CANVAS"),
					Command("Fit to width", "View.Scale", "FIT_TO_WIDTH"),
					Command("Fit to height", "View.Scale", "FIT_TO_HEIGHT"),
					Command("50%", "View.Scale", "50%"),
					Command("100%", "View.Scale", "100%"),
					Command("200%", "View.Scale", "200%")),
				Menu("&Capture",
					Item("&Screen", delegate { Capture(screenCapturer); }),
					Item("&Region", delegate { regionCapturer.Activate(); }),
					Item("&Window", delegate { Capture(windowCapturer); }),
					Item("Web &page", delegate { Capture(webCapturer); }),
					Item("&Options...", delegate { EditCaptureOptions(); }),
					Item("&Hotkeys...", delegate { EditHotkeys(); })),
				Menu("&Window")
			});
			MainMenuStrip.MdiWindowListItem = (ToolStripMenuItem)MainMenuStrip.Items[MainMenuStrip.Items.Count - 1];
			Controls.Add(MainMenuStrip);

			appearanceDocker.Name = "Appearance";
			appearanceDocker.Text = "Appearance";
			appearanceDocker.Owner = this;
			appearanceDocker.Size = appearanceDocker.nodockingSize = new Size(230, 400);
			appearanceDocker.DockByOwner = DockStyle.Right;
			dockers.Add(appearanceDocker);
			MdiChildActivate += delegate { UpdateAppearanceDocker(); };

			// The frame's Start button starts a capture of its bounds; the frame hides itself meanwhile.
			regionCapturer.CaptureStart += delegate { Capture(regionCapturer); };
			HotkeysManager.Instance.Hotkeys = HotkeysManager.LoadHotkeys(DefaultHotkeys);
			HotkeysManager.Instance.ActionCall += HotkeysManager_ActionCall;
			HotkeysManager.Instance.InstallHook(HookTarget.Keyboard);
		}

		/// <summary>
		/// The editor of the active drawing, or null when no drawing is open.
		/// </summary>
		public GraphicsEditor ActiveEditor
		{
			get {
				DrawingForm form = ActiveMdiChild as DrawingForm;
				return form == null ? null : form.Editor;
			}
		}

		#region Menus

		private static ToolStripMenuItem Menu(string text, params ToolStripItem[] items)
		{
			ToolStripMenuItem menu = new ToolStripMenuItem(text);
			menu.DropDownItems.AddRange(items);
			return menu;
		}

		private static ToolStripMenuItem Item(string text, EventHandler click)
		{
			return new ToolStripMenuItem(text, null, click);
		}

		/// <summary>
		/// A menu item whose Tag is a command id, run on the active canvas with the given parameter.
		/// </summary>
		private ToolStripMenuItem Command(string text, string commandId, object parameter)
		{
			ToolStripMenuItem item = Item(text, delegate { RunCommand(commandId, parameter); });
			item.Tag = commandId;
			return item;
		}

		private ToolStripMenuItem Commands(string text, params string[] commandIds)
		{
			ToolStripMenuItem menu = Menu(text);
			foreach (string id in commandIds) {
				menu.DropDownItems.Add(Command(id.Substring(id.IndexOf('.') + 1), id, null));
			}
			return menu;
		}

		public void RunCommand(string commandId, object parameter)
		{
			if (ActiveEditor != null) {
				ActiveEditor.Canvas.ExecuteCommand(commandId, parameter);
			}
		}

		#endregion

		#region Documents

		public GraphicsEditor OpenDocument(FileCanvas page, FileDrawingInformation information)
		{
			DrawingForm form = new DrawingForm();
			form.Text = String.IsNullOrEmpty(page.Title) ? "Drawing " + ++untitled : page.Title;
			form.Information = information;
			form.MdiParent = this;
			form.Size = new Size(680, 540);
			form.Editor.Dock = DockStyle.Fill;
			form.Controls.Add(form.Editor);
			form.Editor.LoadDrawing(page);
			form.Editor.CanvasChanged += delegate { UpdateAppearanceDocker(); };
			form.Show();
			return form.Editor;
		}

		/// <summary>
		/// Opens each page of the drawing as a document.
		/// </summary>
		public void OpenDrawing(FileDrawing drawing)
		{
			foreach (FileCanvas page in drawing.Pages) {
				OpenDocument(page, drawing.Information);
			}
		}

		public GraphicsEditor NewDocument()
		{
			FileCanvas page = new FileCanvas();
			page.Size = new Size(640, 480);
			page.Tools = new ToolRepresentative[0];
			return OpenDocument(page, new FileDrawingInformation());
		}

		private static FileDrawing GetDrawing(DrawingForm form)
		{
			FileDrawing drawing = new FileDrawing();
			FileCanvas page = new FileCanvas(form.Editor.Canvas);
			page.Title = form.Text;
			drawing.Pages.Add(page);
			drawing.Information = form.Information;
			return drawing;
		}

		private List<FileDrawing> GetDrawings()
		{
			List<FileDrawing> drawings = new List<FileDrawing>();
			foreach (Form child in MdiChildren) {
				drawings.Add(GetDrawing((DrawingForm)child));
			}
			return drawings;
		}

		private void Open()
		{
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = DrawingFilter;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					using (Stream stream = File.OpenRead(dialog.FileName)) {
						OpenDrawing(FileDrawing.Load(stream));
					}
				}
			}
		}

		private void Save()
		{
			DrawingForm form = ActiveMdiChild as DrawingForm;
			if (form == null) return;
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = DrawingFilter;
				dialog.FileName = form.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					using (Stream stream = File.Create(dialog.FileName)) {
						GetDrawing(form).Save(stream);
					}
				}
			}
		}

		/// <summary>
		/// Drawing properties: its size (ResizeDrawing scales the tools, ResizeCanvas moves them
		/// by the anchor) and its information, saved with the drawing.
		/// </summary>
		private void EditProperties()
		{
			DrawingForm form = ActiveMdiChild as DrawingForm;
			if (form == null) return;
			Canvas canvas = form.Editor.Canvas;
			DocumentSizeControl sizeControl = new DocumentSizeControl();
			SetSize(sizeControl.DrawingSize, canvas.CanvasSize);
			SetSize(sizeControl.CanvasSize, canvas.CanvasSize);
			DrawingInformationControl informationControl = new DrawingInformationControl();
			informationControl.Value = form.Information;
			if (ShowDialog("Drawing Properties", sizeControl, informationControl) == DialogResult.OK) {
				Size drawingSize = new Size(sizeControl.DrawingSize.Width, sizeControl.DrawingSize.Height);
				Size canvasSize = new Size(sizeControl.CanvasSize.Width, sizeControl.CanvasSize.Height);
				if (drawingSize != canvas.CanvasSize) {
					canvas.ExecuteCommand("ResizeDrawing", drawingSize);
				}
				else if (canvasSize != canvas.CanvasSize) {
					canvas.ExecuteCommand("ResizeCanvas", new object[] { canvasSize, sizeControl.CanvasAlignment });
				}
				form.Information.Title = informationControl.Value.Title;
				form.Information.Author = informationControl.Value.Author;
				form.Information.Comments = informationControl.Value.Comments;
			}
		}

		/// <summary>
		/// Sets the size (and the proportions it keeps) on the control's own DrawingSize, whose
		/// events update the control.
		/// </summary>
		private static void SetSize(DrawingSize drawingSize, Size size)
		{
			drawingSize.InitialWidth = size.Width;
			drawingSize.InitialHeight = size.Height;
			drawingSize.Width = size.Width;
			drawingSize.Height = size.Height;
		}

		/// <summary>
		/// Shows the controls stacked in a dialog with OK and Cancel.
		/// </summary>
		private DialogResult ShowDialog(string title, params Control[] controls)
		{
			using (Form dialog = new Form()) {
				FlowLayoutPanel panel = new FlowLayoutPanel();
				panel.FlowDirection = FlowDirection.TopDown;
				panel.AutoSize = true;
				panel.Controls.AddRange(controls);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				panel.Controls.Add(ok);
				panel.Controls.Add(cancel);
				dialog.Text = title;
				dialog.AutoSize = true;
				dialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				dialog.Controls.Add(panel);
				return dialog.ShowDialog(this);
			}
		}

		#endregion

		#region Export, Publish

		/// <summary>
		/// Exports the open drawings with the export dialog's encoder into a file picked with the
		/// encoder's filter.
		/// </summary>
		private void Export()
		{
			if (ActiveMdiChild == null) return;
			ExportDialog export = ExportDialog.Instance;
			export.Drawings = GetDrawings().ToArray();
			export.SelectedDrawing = Array.IndexOf(MdiChildren, ActiveMdiChild);
			export.MultiFrameEncodersVisible = true;
			export.StartAt((ExportFormat)Cytelor.Drawing.Export.Properties.Settings.Default.ExportFormat);
			if (export.ShowDialog(this) != DialogResult.OK) return;
			DrawingEncoder encoder = export.Encoder;
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = encoder.FileFilter;
				dialog.FileName = ActiveMdiChild.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					using (Stream stream = File.Create(dialog.FileName)) {
						encoder.Save(encoder.SupportsMultiFrame ? 0 : export.SelectedDrawing, stream);
					}
				}
			}
		}

		private void Publish()
		{
			if (ActiveMdiChild != null) {
				new PublishForm(GetDrawings().ToArray()).ShowDialog(this);
			}
		}

		#endregion

		#region Capture

		private void Capture(Capturer capturer)
		{
			foreach (FileDrawing drawing in capturer.Capture()) {
				OpenDrawing(drawing);
			}
		}

		private void EditCaptureOptions()
		{
			CapturerEditor screen = new CapturerEditor();
			screen.Capturer = screenCapturer;
			WindowCapturerEditor window = new WindowCapturerEditor();
			window.Capturer = windowCapturer;
			IECapturerEditor web = new IECapturerEditor();
			web.Capturer = webCapturer;
			ShowDialog("Capture Options", screen, window, web);
		}

		/// <summary>
		/// The capture hotkeys used when none are saved yet.
		/// </summary>
		private static Hotkey[] DefaultHotkeys()
		{
			return new Hotkey[] {
				new Hotkey("Capture.Screen", "Capture screen", "Captures the whole screen", Keys.PrintScreen, Keys.None, HookTarget.Keyboard),
				new Hotkey("Capture.Window", "Capture window", "Captures the active window", Keys.PrintScreen, Keys.Alt, HookTarget.Keyboard),
				new Hotkey("Capture.Region", "Capture region", "Shows the region frame", Keys.PrintScreen, Keys.Control, HookTarget.Keyboard)
			};
		}

		private void HotkeysManager_ActionCall(object sender, ActionCallEventArgs e)
		{
			// The hook raises this inside its callback, which BeginInvoke leaves at once.
			BeginInvoke((MethodInvoker)delegate {
				switch (e.Hotkey.ActionKey) {
					case "Capture.Screen": Capture(screenCapturer); break;
					case "Capture.Window": Capture(windowCapturer); break;
					case "Capture.Region": regionCapturer.Activate(); break;
				}
			});
		}

		private void EditHotkeys()
		{
			HotkeysList list = new HotkeysList();
			list.Size = new Size(360, 240);
			list.Fill(HotkeysManager.Instance.GetHotkeysSnapshot());
			if (ShowDialog("Hotkeys", list) == DialogResult.OK) {
				HotkeysManager.Instance.Hotkeys = list.GetHotkeys();
			}
		}

		#endregion

		#region Appearance docker

		/// <summary>
		/// Shows the appearance editor of the selected tools when the selection changes; its
		/// changes are applied to them through ChangeToolAppearance, so they can be undone.
		/// </summary>
		private void UpdateAppearanceDocker()
		{
			GraphicsEditor editor = ActiveEditor;
			Tool[] tools = editor == null ? new Tool[0] : editor.Canvas.SelectionGroup.GetTools<Tool>();
			// Tools that look different have no common appearance to edit.
			ToolAppearance common = tools.Length == 0 ? null : editor.Canvas.SelectionGroup.Appearance;
			// Cloning an appearance and handing it to the editor redraws the tools, which comes
			// back here through CanvasChanged.
			if (updatingDocker || tools.SequenceEqual(appearanceTools) && Equals(common, shownAppearance)) return;
			updatingDocker = true;
			appearanceTools = tools;
			shownAppearance = common == null ? null : (ToolAppearance)common.Clone();
			appearanceDocker.Controls.Clear();
			if (shownAppearance != null) {
				ToolAppearanceEditor appearanceEditor = shownAppearance.GetEditor();
				appearanceEditor.Dock = DockStyle.Fill;
				appearanceEditor.AppearanceChanged -= appearanceEditor_AppearanceChanged;
				appearanceEditor.AppearanceChanged += appearanceEditor_AppearanceChanged;
				appearanceDocker.Controls.Add(appearanceEditor);
			}
			updatingDocker = false;
		}

		private void appearanceEditor_AppearanceChanged(object sender, EventArgs e)
		{
			ToolAppearance appearance = ((ToolAppearanceEditor)sender).Appearance;
			// The editor also reports values set again unchanged: they make no undo step.
			if (!updatingDocker && appearanceTools.Length > 0 && !appearance.Equals(ActiveEditor.Canvas.SelectionGroup.Appearance)) {
				RunCommand("ChangeToolAppearance", new object[] { appearance, appearanceTools });
			}
		}

		#endregion

		/// <summary>
		/// The program starts with an empty drawing, once the dockers are shown and laid out.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			UpdateLayoutByOwner();
			NewDocument();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			HotkeysManager.Instance.UnisntallHook();
			HotkeysManager.Instance.SaveHotkeys();
			SaveSettings(Cytelor.UI.Properties.Settings.Default);
			SaveSettings(Cytelor.Drawing.Properties.Settings.Default);
			SaveSettings(Cytelor.Drawing.Capture.Properties.Settings.Default);
			SaveSettings(Cytelor.Drawing.Export.Properties.Settings.Default);
			SaveSettings(Cytelor.Drawing.Publish.Properties.Settings.Default);
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Mono writes a setting that holds its default as empty, and the next start reads that in
		/// place of the default (an empty brush string then breaks publishing), so each value is
		/// set again before the save.
		/// </summary>
		private static void SaveSettings(ApplicationSettingsBase settings)
		{
			foreach (SettingsProperty property in settings.Properties) {
				settings[property.Name] = settings[property.Name];
			}
			settings.Save();
		}
	}
}
