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
        
        /// <summary>
        ///   Mono's LocalFileSettingsProvider writes every user setting that still holds its
        ///   default as an empty value, so after one Save the defaults come back as "" or
        ///   Color.Empty. Re-assigning each loaded value marks it dirty so it is serialized;
        ///   this goes through PropertyValues, so no PropertyChanged event is raised.
        /// </summary>
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                object loaded = this[property.Name];
            }
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                if (value.Property.Attributes[typeof(global::System.Configuration.UserScopedSettingAttribute)] != null) {
                    value.PropertyValue = value.PropertyValue;
                }
            }
            base.Save();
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public global::System.Globalization.CultureInfo UI_Culture {
            get {
                return ((global::System.Globalization.CultureInfo)(this["UI_Culture"]));
            }
            set {
                this["UI_Culture"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font UI_Font {
            get {
                return ((global::System.Drawing.Font)(this["UI_Font"]));
            }
            set {
                this["UI_Font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("243, 155, 19")]
        public global::System.Drawing.Color UI_Highlight {
            get {
                return ((global::System.Drawing.Color)(this["UI_Highlight"]));
            }
            set {
                this["UI_Highlight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("216, 130, 18")]
        public global::System.Drawing.Color UI_CaptionHighlight {
            get {
                return ((global::System.Drawing.Color)(this["UI_CaptionHighlight"]));
            }
            set {
                this["UI_CaptionHighlight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color UI_EditorBackColor {
            get {
                return ((global::System.Drawing.Color)(this["UI_EditorBackColor"]));
            }
            set {
                this["UI_EditorBackColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color CaptionBackgroundColor {
            get {
                return ((global::System.Drawing.Color)(this["CaptionBackgroundColor"]));
            }
            set {
                this["CaptionBackgroundColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,1,2,3,4,5,6")]
        public string UI_GridColumnsEnabled {
            get {
                return ((string)(this["UI_GridColumnsEnabled"]));
            }
            set {
                this["UI_GridColumnsEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,1,2,3,4,5,6")]
        public string UI_GridColumnsEnabledPlayer {
            get {
                return ((string)(this["UI_GridColumnsEnabledPlayer"]));
            }
            set {
                this["UI_GridColumnsEnabledPlayer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Autosave_Enabled {
            get {
                return ((bool)(this["Autosave_Enabled"]));
            }
            set {
                this["Autosave_Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int Autosave_TimeInterval {
            get {
                return ((int)(this["Autosave_TimeInterval"]));
            }
            set {
                this["Autosave_TimeInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TcpConnect_SavedConfigs {
            get {
                return ((string)(this["TcpConnect_SavedConfigs"]));
            }
            set {
                this["TcpConnect_SavedConfigs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HttpConnect_SavedConfigs {
            get {
                return ((string)(this["HttpConnect_SavedConfigs"]));
            }
            set {
                this["HttpConnect_SavedConfigs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255.255.255.255")]
        public string Net_BroadcastAddress {
            get {
                return ((string)(this["Net_BroadcastAddress"]));
            }
            set {
                this["Net_BroadcastAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool App_FirstTime {
            get {
                return ((bool)(this["App_FirstTime"]));
            }
            set {
                this["App_FirstTime"] = value;
            }
        }
    }
}
