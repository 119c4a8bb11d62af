using System.Drawing;

namespace Cytelor.Drawing.Publish.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("200")]
		public int ThumbnailPropertiesDialogPreviewWidth {
			get {
				return ((int)(this["ThumbnailPropertiesDialogPreviewWidth"]));
			}
			set {
				this["ThumbnailPropertiesDialogPreviewWidth"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ThumbnailPropertiesDialogPreviewExpanded {
			get {
				return ((bool)(this["ThumbnailPropertiesDialogPreviewExpanded"]));
			}
			set {
				this["ThumbnailPropertiesDialogPreviewExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("imgCOUNTER")]
		public string PublishItemNameFormat {
			get {
				return ((string)(this["PublishItemNameFormat"]));
			}
			set {
				this["PublishItemNameFormat"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("G,255")]
		public string PublishEncoder {
			get {
				return ((string)(this["PublishEncoder"]));
			}
			set {
				this["PublishEncoder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("G,255")]
		public string PublishThumbnailEncoder {
			get {
				return ((string)(this["PublishThumbnailEncoder"]));
			}
			set {
				this["PublishThumbnailEncoder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("504, 380")]
		public Size ThumbnailPropertiesDialogSize {
			get {
				return ((Size)(this["ThumbnailPropertiesDialogSize"]));
			}
			set {
				this["ThumbnailPropertiesDialogSize"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("S;255,255,255,255")]
		public string ThumbnailBackgroundBrush {
			get {
				return ((string)(this["ThumbnailBackgroundBrush"]));
			}
			set {
				this["ThumbnailBackgroundBrush"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("S;255,255,255,255:0:0:0")]
		public string ThumbnailBorderPen {
			get {
				return ((string)(this["ThumbnailBorderPen"]));
			}
			set {
				this["ThumbnailBorderPen"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ThumbnailFillTypeCustom {
			get {
				return ((bool)(this["ThumbnailFillTypeCustom"]));
			}
			set {
				this["ThumbnailFillTypeCustom"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ThumbnailFillTypeLeaveBorder {
			get {
				return ((bool)(this["ThumbnailFillTypeLeaveBorder"]));
			}
			set {
				this["ThumbnailFillTypeLeaveBorder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ThumbnailFillTypeNoBorder {
			get {
				return ((bool)(this["ThumbnailFillTypeNoBorder"]));
			}
			set {
				this["ThumbnailFillTypeNoBorder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("160, 160")]
		public Size ThumbnailSize {
			get {
				return ((Size)(this["ThumbnailSize"]));
			}
			set {
				this["ThumbnailSize"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("DRAWING_NAME.thumbnail")]
		public string ThumbnailNameFormat {
			get {
				return ((string)(this["ThumbnailNameFormat"]));
			}
			set {
				this["ThumbnailNameFormat"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Center")]
		public GraphicsEditor.Alignment ThumbnailCustomFitTypeScale {
			get {
				return ((GraphicsEditor.Alignment)(this["ThumbnailCustomFitTypeScale"]));
			}
			set {
				this["ThumbnailCustomFitTypeScale"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("50")]
		public int ThumbnailPropertiesCustomFitTypeScale {
			get {
				return ((int)(this["ThumbnailPropertiesCustomFitTypeScale"]));
			}
			set {
				this["ThumbnailPropertiesCustomFitTypeScale"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Center")]
		public GraphicsEditor.Alignment ThumbnailPropertiesCustomFitTypeAlignment {
			get {
				return ((GraphicsEditor.Alignment)(this["ThumbnailPropertiesCustomFitTypeAlignment"]));
			}
			set {
				this["ThumbnailPropertiesCustomFitTypeAlignment"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailIconEditorExpanded {
			get {
				return ((bool)(this["ThumbnailIconEditorExpanded"]));
			}
			set {
				this["ThumbnailIconEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool MailPublisherMessageEditorExpanded {
			get {
				return ((bool)(this["MailPublisherMessageEditorExpanded"]));
			}
			set {
				this["MailPublisherMessageEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MailPublisherNetworkEditorExpanded {
			get {
				return ((bool)(this["MailPublisherNetworkEditorExpanded"]));
			}
			set {
				this["MailPublisherNetworkEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool FileSystemPublisherTargetEditorExpanded {
			get {
				return ((bool)(this["FileSystemPublisherTargetEditorExpanded"]));
			}
			set {
				this["FileSystemPublisherTargetEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool FtpPublisherTargetEditorExpanded {
			get {
				return ((bool)(this["FtpPublisherTargetEditorExpanded"]));
			}
			set {
				this["FtpPublisherTargetEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FtpPublisherNetworkEditorExpanded {
			get {
				return ((bool)(this["FtpPublisherNetworkEditorExpanded"]));
			}
			set {
				this["FtpPublisherNetworkEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool PublishItemsDetailsEditor {
			get {
				return ((bool)(this["PublishItemsDetailsEditor"]));
			}
			set {
				this["PublishItemsDetailsEditor"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool PublishItemsDrawingsEditor {
			get {
				return ((bool)(this["PublishItemsDrawingsEditor"]));
			}
			set {
				this["PublishItemsDrawingsEditor"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailIconAlignmentEditorExpanded {
			get {
				return ((bool)(this["ThumbnailIconAlignmentEditorExpanded"]));
			}
			set {
				this["ThumbnailIconAlignmentEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailIconIconEditorExpanded {
			get {
				return ((bool)(this["ThumbnailIconIconEditorExpanded"]));
			}
			set {
				this["ThumbnailIconIconEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailBackgroundEditorPaletteExpanded {
			get {
				return ((bool)(this["ThumbnailBackgroundEditorPaletteExpanded"]));
			}
			set {
				this["ThumbnailBackgroundEditorPaletteExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailBorderEditorPaletteExpanded {
			get {
				return ((bool)(this["ThumbnailBorderEditorPaletteExpanded"]));
			}
			set {
				this["ThumbnailBorderEditorPaletteExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailBorderEditorExpanded {
			get {
				return ((bool)(this["ThumbnailBorderEditorExpanded"]));
			}
			set {
				this["ThumbnailBorderEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailBackgroundsEditorExpanded {
			get {
				return ((bool)(this["ThumbnailBackgroundsEditorExpanded"]));
			}
			set {
				this["ThumbnailBackgroundsEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("498, 456")]
		public Size PublishDialogSize {
			get {
				return ((Size)(this["PublishDialogSize"]));
			}
			set {
				this["PublishDialogSize"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string FileSystemPublisherTarget {
			get {
				return ((string)(this["FileSystemPublisherTarget"]));
			}
			set {
				this["FileSystemPublisherTarget"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FileSystemPublisherImagesInSeparateFolder {
			get {
				return ((bool)(this["FileSystemPublisherImagesInSeparateFolder"]));
			}
			set {
				this["FileSystemPublisherImagesInSeparateFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("images")]
		public string FileSystemPublisherImagesFolder {
			get {
				return ((string)(this["FileSystemPublisherImagesFolder"]));
			}
			set {
				this["FileSystemPublisherImagesFolder"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FileSystemPublisherThumbnailsInSeparateFolder {
			get {
				return ((bool)(this["FileSystemPublisherThumbnailsInSeparateFolder"]));
			}
			set {
				this["FileSystemPublisherThumbnailsInSeparateFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("thumbnails")]
		public string FileSystemPublisherThumbnailsFolder {
			get {
				return ((string)(this["FileSystemPublisherThumbnailsFolder"]));
			}
			set {
				this["FileSystemPublisherThumbnailsFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FileSystemPublisherOverwrite {
			get {
				return ((bool)(this["FileSystemPublisherOverwrite"]));
			}
			set {
				this["FileSystemPublisherOverwrite"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string FtpPublisherTarget {
			get {
				return ((string)(this["FtpPublisherTarget"]));
			}
			set {
				this["FtpPublisherTarget"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FtpPublisherImageInSeparateFolder {
			get {
				return ((bool)(this["FtpPublisherImageInSeparateFolder"]));
			}
			set {
				this["FtpPublisherImageInSeparateFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FtpPublisherThumbnailsInSeparateFolder {
			get {
				return ((bool)(this["FtpPublisherThumbnailsInSeparateFolder"]));
			}
			set {
				this["FtpPublisherThumbnailsInSeparateFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("images")]
		public string FtpPublisherImagesFolder {
			get {
				return ((string)(this["FtpPublisherImagesFolder"]));
			}
			set {
				this["FtpPublisherImagesFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("thumbnails")]
		public string FtpPublisherThumbnailsFolder {
			get {
				return ((string)(this["FtpPublisherThumbnailsFolder"]));
			}
			set {
				this["FtpPublisherThumbnailsFolder"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FtpPublisherUseCustomCredentials {
			get {
				return ((bool)(this["FtpPublisherUseCustomCredentials"]));
			}
			set {
				this["FtpPublisherUseCustomCredentials"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("anonymous")]
		public string FtpPublisherUserName {
			get {
				return ((string)(this["FtpPublisherUserName"]));
			}
			set {
				this["FtpPublisherUserName"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FtpPublisherUseProxy {
			get {
				return ((bool)(this["FtpPublisherUseProxy"]));
			}
			set {
				this["FtpPublisherUseProxy"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string FtpPublisherProxy {
			get {
				return ((string)(this["FtpPublisherProxy"]));
			}
			set {
				this["FtpPublisherProxy"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string MailPublisherFrom {
			get {
				return ((string)(this["MailPublisherFrom"]));
			}
			set {
				this["MailPublisherFrom"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string MailPublisherTo {
			get {
				return ((string)(this["MailPublisherTo"]));
			}
			set {
				this["MailPublisherTo"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MailPublisherIncludeThumbnails {
			get {
				return ((bool)(this["MailPublisherIncludeThumbnails"]));
			}
			set {
				this["MailPublisherIncludeThumbnails"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string MailPublisherHost {
			get {
				return ((string)(this["MailPublisherHost"]));
			}
			set {
				this["MailPublisherHost"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("25")]
		public string MailPublisherPort {
			get {
				return ((string)(this["MailPublisherPort"]));
			}
			set {
				this["MailPublisherPort"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MailPublisherUseAuthentication {
			get {
				return ((bool)(this["MailPublisherUseAuthentication"]));
			}
			set {
				this["MailPublisherUseAuthentication"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string MailPublisherUserName {
			get {
				return ((string)(this["MailPublisherUserName"]));
			}
			set {
				this["MailPublisherUserName"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailNameFormatEditorExpanded {
			get {
				return ((bool)(this["ThumbnailNameFormatEditorExpanded"]));
			}
			set {
				this["ThumbnailNameFormatEditorExpanded"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailSizeEditorExpanded {
			get {
				return ((bool)(this["ThumbnailSizeEditorExpanded"]));
			}
			set {
				this["ThumbnailSizeEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ThumbnailFitTypeEditorExpanded {
			get {
				return ((bool)(this["ThumbnailFitTypeEditorExpanded"]));
			}
			set {
				this["ThumbnailFitTypeEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Icons")]
		public string ThumbnailIconsPresetsDirectory {
			get {
				return ((string)(this["ThumbnailIconsPresetsDirectory"]));
			}
			set {
				this["ThumbnailIconsPresetsDirectory"] = value;
			}
		}
	}
}
