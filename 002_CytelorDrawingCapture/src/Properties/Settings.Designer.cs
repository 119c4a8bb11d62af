namespace Cytelor.Drawing.Capture.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CaptureCursor
        {
            get
            {
                return ((int)(this["CaptureCursor"]));
            }
            set
            {
                this["CaptureCursor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CapturerCursorEditorExpanded
        {
            get
            {
                return ((bool)(this["CapturerCursorEditorExpanded"]));
            }
            set
            {
                this["CapturerCursorEditorExpanded"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IECapturerEditorExpanded
        {
            get
            {
                return ((bool)(this["IECapturerEditorExpanded"]));
            }
            set
            {
                this["IECapturerEditorExpanded"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WindowCapturerEditorExpanded
        {
            get
            {
                return ((bool)(this["WindowCapturerEditorExpanded"]));
            }
            set
            {
                this["WindowCapturerEditorExpanded"] = value;
            }
        }
    }
}
