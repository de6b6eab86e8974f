namespace Norvovex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("./log.txt")]
        public string Incident_Filepath {
            get {
                return ((string)(this["Incident_Filepath"]));
            }
            set {
                this["Incident_Filepath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int Command_Capacity {
            get {
                return ((int)(this["Command_Capacity"]));
            }
            set {
                this["Command_Capacity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("./lics")]
        public string License_Folderpath {
            get {
                return ((string)(this["License_Folderpath"]));
            }
            set {
                this["License_Folderpath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("./lib")]
        public string Component_Folderpath {
            get {
                return ((string)(this["Component_Folderpath"]));
            }
            set {
                this["Component_Folderpath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection Player_PlayersSettings {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Player_PlayersSettings"]));
            }
            set {
                this["Player_PlayersSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection Player_AutoLoadKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Player_AutoLoadKeys"]));
            }
            set {
                this["Player_AutoLoadKeys"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("243, 155, 19")]
        public global::System.Drawing.Color Color_Orange {
            get {
                return ((global::System.Drawing.Color)(this["Color_Orange"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("216, 130, 18")]
        public global::System.Drawing.Color Color_DarkOrange {
            get {
                return ((global::System.Drawing.Color)(this["Color_DarkOrange"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection Parser_Keys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Parser_Keys"]));
            }
            set {
                this["Parser_Keys"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool App_Registered {
            get {
                return ((bool)(this["App_Registered"]));
            }
            set {
                this["App_Registered"] = value;
            }
        }
    }
}
