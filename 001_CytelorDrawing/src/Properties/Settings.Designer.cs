namespace Cytelor.Drawing.Properties
{
	/// <summary>
	/// User-scoped settings of the drawing editor. The custom pens, brushes and colours start
	/// as null (nothing saved yet); the *ValueType settings are 0 for an absolute value and 1 for
	/// one relative to the tool's size; ShowDocumentCamera is 0 (camera with page preview), 1
	/// (camera only) or 2 (hidden).
	/// </summary>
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
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ShowDocumentCamera {
			get {
				return ((int)(this["ShowDocumentCamera"]));
			}
			set {
				this["ShowDocumentCamera"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public System.Collections.Specialized.StringCollection CustomPens {
			get {
				return ((System.Collections.Specialized.StringCollection)(this["CustomPens"]));
			}
			set {
				this["CustomPens"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public System.Collections.Specialized.StringCollection CustomBrushes {
			get {
				return ((System.Collections.Specialized.StringCollection)(this["CustomBrushes"]));
			}
			set {
				this["CustomBrushes"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public System.Collections.Specialized.StringCollection CustomColors {
			get {
				return ((System.Collections.Specialized.StringCollection)(this["CustomColors"]));
			}
			set {
				this["CustomColors"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool DrawingPropertiesCanvasSizeExpanded {
			get {
				return ((bool)(this["DrawingPropertiesCanvasSizeExpanded"]));
			}
			set {
				this["DrawingPropertiesCanvasSizeExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool DrawingPropertiesDrawingSizeExpanded {
			get {
				return ((bool)(this["DrawingPropertiesDrawingSizeExpanded"]));
			}
			set {
				this["DrawingPropertiesDrawingSizeExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool DrawingPropertiesInformationExpanded {
			get {
				return ((bool)(this["DrawingPropertiesInformationExpanded"]));
			}
			set {
				this["DrawingPropertiesInformationExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool BrushSolidEditorExpanded {
			get {
				return ((bool)(this["BrushSolidEditorExpanded"]));
			}
			set {
				this["BrushSolidEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool BrushHatchEditorExpanded {
			get {
				return ((bool)(this["BrushHatchEditorExpanded"]));
			}
			set {
				this["BrushHatchEditorExpanded"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ConstrainSizeProportions {
			get {
				return ((bool)(this["ConstrainSizeProportions"]));
			}
			set {
				this["ConstrainSizeProportions"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Textures")]
		public string TexturesPresetsDirectory {
			get {
				return ((string)(this["TexturesPresetsDirectory"]));
			}
			set {
				this["TexturesPresetsDirectory"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3")]
		public int BlurEffectValue {
			get {
				return ((int)(this["BlurEffectValue"]));
			}
			set {
				this["BlurEffectValue"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int BlurEffectValueType {
			get {
				return ((int)(this["BlurEffectValueType"]));
			}
			set {
				this["BlurEffectValueType"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("5")]
		public int PixelateEffectValue {
			get {
				return ((int)(this["PixelateEffectValue"]));
			}
			set {
				this["PixelateEffectValue"] = value;
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int PixelateEffectValueType {
			get {
				return ((int)(this["PixelateEffectValueType"]));
			}
			set {
				this["PixelateEffectValueType"] = value;
			}
		}
	}
}
