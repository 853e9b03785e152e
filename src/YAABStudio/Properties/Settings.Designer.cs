namespace YAABStudio.Properties {
    /// <summary>
    ///   User settings, kept by hand. LastProjects holds the recent project files, newest first.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstStartup {
            get {
                return ((bool)(this["FirstStartup"]));
            }
            set {
                this["FirstStartup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmComposer_X {
            get {
                return ((int)(this["frmComposer_X"]));
            }
            set {
                this["frmComposer_X"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmComposer_Y {
            get {
                return ((int)(this["frmComposer_Y"]));
            }
            set {
                this["frmComposer_Y"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmComposer_W {
            get {
                return ((int)(this["frmComposer_W"]));
            }
            set {
                this["frmComposer_W"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmComposer_H {
            get {
                return ((int)(this["frmComposer_H"]));
            }
            set {
                this["frmComposer_H"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmProgram_X {
            get {
                return ((int)(this["frmProgram_X"]));
            }
            set {
                this["frmProgram_X"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmProgram_Y {
            get {
                return ((int)(this["frmProgram_Y"]));
            }
            set {
                this["frmProgram_Y"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastFlash {
            get {
                return ((string)(this["lastFlash"]));
            }
            set {
                this["lastFlash"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastEEPROM {
            get {
                return ((string)(this["lastEEPROM"]));
            }
            set {
                this["lastEEPROM"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection LastProjects {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LastProjects"]));
            }
            set {
                this["LastProjects"] = value;
            }
        }
    }
}
