namespace ClassLibraryOperation.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/ServiceBargainer.asmx")]
        public string ClassLibraryOperation_Bargainer_ServiceBargainer {
            get {
                return ((string)(this["ClassLibraryOperation_Bargainer_ServiceBargainer"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/ServiceMerchandiseSpecification.asmx")]
        public string ClassLibraryOperation_MerchandiseSpecification_ServiceMerchandiseSpecification {
            get {
                return ((string)(this["ClassLibraryOperation_MerchandiseSpecification_ServiceMerchandiseSpecification"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/ServicePALReason.asmx")]
        public string ClassLibraryOperation_PALReason_ServicePALReason {
            get {
                return ((string)(this["ClassLibraryOperation_PALReason_ServicePALReason"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/WebServiceReport.asmx")]
        public string ClassLibraryOperation_ReportService_WebServiceReport {
            get {
                return ((string)(this["ClassLibraryOperation_ReportService_WebServiceReport"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/WebServicePOS.asmx")]
        public string ClassLibraryOperation_WebServicePOS_WebServicePOS {
            get {
                return ((string)(this["ClassLibraryOperation_WebServicePOS_WebServicePOS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/WebServicePOSCustomPayMethod.asmx")]
        public string ClassLibraryOperation_WebServicePOSCustomPayMethod_WebServicePOSCustomPayMethod {
            get {
                return ((string)(this["ClassLibraryOperation_WebServicePOSCustomPayMethod_WebServicePOSCustomPayMethod"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/SCBE00V2007Service/WebServiceBuyerLevel.asmx")]
        public string ClassLibraryOperation_WebServiceBuyerLevel_WebServiceBuyerLevel {
            get {
                return ((string)(this["ClassLibraryOperation_WebServiceBuyerLevel_WebServiceBuyerLevel"]));
            }
        }
    }
}
