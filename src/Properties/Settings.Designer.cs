namespace Quick_Diabete_2.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Name {
            get {
                return ((global::System.String)(this["Name"]));
            }
            set {
                this["Name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Surname {
            get {
                return ((global::System.String)(this["Surname"]));
            }
            set {
                this["Surname"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Address {
            get {
                return ((global::System.String)(this["Address"]));
            }
            set {
                this["Address"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Phone {
            get {
                return ((global::System.String)(this["Phone"]));
            }
            set {
                this["Phone"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Email {
            get {
                return ((global::System.String)(this["Email"]));
            }
            set {
                this["Email"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Availability {
            get {
                return ((global::System.String)(this["Availability"]));
            }
            set {
                this["Availability"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String RegionalCode {
            get {
                return ((global::System.String)(this["RegionalCode"]));
            }
            set {
                this["RegionalCode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Password {
            get {
                return ((global::System.String)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String PasswordTO3 {
            get {
                return ((global::System.String)(this["PasswordTO3"]));
            }
            set {
                this["PasswordTO3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Serial {
            get {
                return ((global::System.String)(this["Serial"]));
            }
            set {
                this["Serial"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0001-01-01")]
        public global::System.DateTime Expiration {
            get {
                return ((global::System.DateTime)(this["Expiration"]));
            }
            set {
                this["Expiration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0001-01-01")]
        public global::System.DateTime LastCheckForUpdate {
            get {
                return ((global::System.DateTime)(this["LastCheckForUpdate"]));
            }
            set {
                this["LastCheckForUpdate"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.health-registry.example/collector/webservices_server_diabete.php")]
        public string Quick_Diabete_2_it_milaro_regport_SetDiabete {
            get {
                return ((string)(this["Quick_Diabete_2_it_milaro_regport_SetDiabete"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.health-registry.example/collector/webservices_server_diab_stat.php")]
        public string Quick_Diabete_2_it_milaro_regport_stat_SetStat {
            get {
                return ((string)(this["Quick_Diabete_2_it_milaro_regport_stat_SetStat"]));
            }
        }
    }
}
