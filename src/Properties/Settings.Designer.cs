namespace EmuPSS.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        public Settings() {
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFileName {
            get {
                return ((string)(this[EmuPSS.StringDecoder.Decode(85974)]));
            }
            set {
                this[EmuPSS.StringDecoder.Decode(85974)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastX {
            get {
                return ((int)(this[EmuPSS.StringDecoder.Decode(85999)]));
            }
            set {
                this[EmuPSS.StringDecoder.Decode(85999)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastY {
            get {
                return ((int)(this[EmuPSS.StringDecoder.Decode(86010)]));
            }
            set {
                this[EmuPSS.StringDecoder.Decode(86010)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckVersion {
            get {
                return ((bool)(this[EmuPSS.StringDecoder.Decode(86021)]));
            }
            set {
                this[EmuPSS.StringDecoder.Decode(86021)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportUsage {
            get {
                return ((bool)(this[EmuPSS.StringDecoder.Decode(86046)]));
            }
            set {
                this[EmuPSS.StringDecoder.Decode(86046)] = value;
            }
        }
    }
}
