namespace MouseJ.Properties {
    /// <summary>
    /// The user's settings; their defaults are in App.config.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BreedingCageIcon {
            get {
                return ((bool)(this["BreedingCageIcon"]));
            }
            set {
                this["BreedingCageIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CageSortAscending {
            get {
                return ((bool)(this["CageSortAscending"]));
            }
            set {
                this["CageSortAscending"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int CagesPerColumn {
            get {
                return ((int)(this["CagesPerColumn"]));
            }
            set {
                this["CagesPerColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DeliveryIcon {
            get {
                return ((bool)(this["DeliveryIcon"]));
            }
            set {
                this["DeliveryIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17")]
        public string DisplayExcelCols {
            get {
                return ((string)(this["DisplayExcelCols"]));
            }
            set {
                this["DisplayExcelCols"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17")]
        public string DisplayExcelSacCols {
            get {
                return ((string)(this["DisplayExcelSacCols"]));
            }
            set {
                this["DisplayExcelSacCols"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,0")]
        public string ExcelColVisibilities {
            get {
                return ((string)(this["ExcelColVisibilities"]));
            }
            set {
                this["ExcelColVisibilities"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1,1,1,1,1,1,1,1,0,1,1,1,1,1,1,1,1,1")]
        public string ExcelSacColVisibilities {
            get {
                return ((string)(this["ExcelSacColVisibilities"]));
            }
            set {
                this["ExcelSacColVisibilities"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportLastModified {
            get {
                return ((bool)(this["ExportLastModified"]));
            }
            set {
                this["ExportLastModified"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("56")]
        public int FemaleMatingAge {
            get {
                return ((int)(this["FemaleMatingAge"]));
            }
            set {
                this["FemaleMatingAge"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int InfertileAge {
            get {
                return ((int)(this["InfertileAge"]));
            }
            set {
                this["InfertileAge"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InfertileIcon {
            get {
                return ((bool)(this["InfertileIcon"]));
            }
            set {
                this["InfertileIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int InjectionDisplayDays {
            get {
                return ((int)(this["InjectionDisplayDays"]));
            }
            set {
                this["InjectionDisplayDays"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int InjectionMemoryCount {
            get {
                return ((int)(this["InjectionMemoryCount"]));
            }
            set {
                this["InjectionMemoryCount"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MaleFightIcon {
            get {
                return ((bool)(this["MaleFightIcon"]));
            }
            set {
                this["MaleFightIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("56")]
        public int MaleMatingAge {
            get {
                return ((int)(this["MaleMatingAge"]));
            }
            set {
                this["MaleMatingAge"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21")]
        public int MatingDisplayDays {
            get {
                return ((int)(this["MatingDisplayDays"]));
            }
            set {
                this["MatingDisplayDays"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MatingIcon {
            get {
                return ((bool)(this["MatingIcon"]));
            }
            set {
                this["MatingIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MaxMicePerCage {
            get {
                return ((int)(this["MaxMicePerCage"]));
            }
            set {
                this["MaxMicePerCage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MouseSortAscending {
            get {
                return ((bool)(this["MouseSortAscending"]));
            }
            set {
                this["MouseSortAscending"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OvercrowdedIcon {
            get {
                return ((bool)(this["OvercrowdedIcon"]));
            }
            set {
                this["OvercrowdedIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PlugIcon {
            get {
                return ((bool)(this["PlugIcon"]));
            }
            set {
                this["PlugIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PostweanIcon {
            get {
                return ((bool)(this["PostweanIcon"]));
            }
            set {
                this["PostweanIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int PostweanlingDays {
            get {
                return ((int)(this["PostweanlingDays"]));
            }
            set {
                this["PostweanlingDays"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PregnancyIcon {
            get {
                return ((bool)(this["PregnancyIcon"]));
            }
            set {
                this["PregnancyIcon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProjectSortAscending {
            get {
                return ((bool)(this["ProjectSortAscending"]));
            }
            set {
                this["ProjectSortAscending"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get {
                return ((string)(this["UserName"]));
            }
            set {
                this["UserName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8470/version.xml")]
        public string VersionUrl {
            get {
                return ((string)(this["VersionUrl"]));
            }
            set {
                this["VersionUrl"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21")]
        public int WeanlingAge {
            get {
                return ((int)(this["WeanlingAge"]));
            }
            set {
                this["WeanlingAge"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WeanlingIcon {
            get {
                return ((bool)(this["WeanlingIcon"]));
            }
            set {
                this["WeanlingIcon"] = value;
            }
        }
    }
}
