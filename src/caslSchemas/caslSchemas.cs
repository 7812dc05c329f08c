#pragma warning disable 1591

namespace caslSchemas
{
    
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputDataCapabilitiesGlobalFeatures {
        
        private bool wWANAntennaField;
        
        private bool wWANAntennaFieldSpecified;
        
        private bool gPSIncludedField;
        
        private bool gPSIncludedFieldSpecified;
        
        private bool woWWANField;
        
        private bool woWWANFieldSpecified;
        
        public bool WWANAntenna {
            get {
                return this.wWANAntennaField;
            }
            set {
                this.wWANAntennaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WWANAntennaSpecified {
            get {
                return this.wWANAntennaFieldSpecified;
            }
            set {
                this.wWANAntennaFieldSpecified = value;
            }
        }
        
        public bool GPSIncluded {
            get {
                return this.gPSIncludedField;
            }
            set {
                this.gPSIncludedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSIncludedSpecified {
            get {
                return this.gPSIncludedFieldSpecified;
            }
            set {
                this.gPSIncludedFieldSpecified = value;
            }
        }
        
        public bool WoWWAN {
            get {
                return this.woWWANField;
            }
            set {
                this.woWWANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WoWWANSpecified {
            get {
                return this.woWWANFieldSpecified;
            }
            set {
                this.woWWANFieldSpecified = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputDataDevice {
        
        private technologyTypeValue technologyTypeField;
        
        private busType busTypeField;
        
        private byte[] vendorIDField;
        
        private byte[] deviceIDField;
        
        private byte[] subVendorIDField;
        
        private byte[] subSystemIDField;
        
        private byte powerSourceField;
        
        private onOffType currentStateField;
        
        private GetWirelessDeviceInfoOutputOutputDataDeviceLastRequestedState lastRequestedStateField;
        
        private GetWirelessDeviceInfoOutputOutputDataDeviceWLANFeatures wLANFeaturesField;
        
        private GetWirelessDeviceInfoOutputOutputDataDeviceWWANFeatures wWANFeaturesField;
        
        public technologyTypeValue TechnologyType {
            get {
                return this.technologyTypeField;
            }
            set {
                this.technologyTypeField = value;
            }
        }
        
        public busType BusType {
            get {
                return this.busTypeField;
            }
            set {
                this.busTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] VendorID {
            get {
                return this.vendorIDField;
            }
            set {
                this.vendorIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] DeviceID {
            get {
                return this.deviceIDField;
            }
            set {
                this.deviceIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] SubVendorID {
            get {
                return this.subVendorIDField;
            }
            set {
                this.subVendorIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] SubSystemID {
            get {
                return this.subSystemIDField;
            }
            set {
                this.subSystemIDField = value;
            }
        }
        
        public byte PowerSource {
            get {
                return this.powerSourceField;
            }
            set {
                this.powerSourceField = value;
            }
        }
        
        public onOffType CurrentState {
            get {
                return this.currentStateField;
            }
            set {
                this.currentStateField = value;
            }
        }
        
        public GetWirelessDeviceInfoOutputOutputDataDeviceLastRequestedState LastRequestedState {
            get {
                return this.lastRequestedStateField;
            }
            set {
                this.lastRequestedStateField = value;
            }
        }
        
        public GetWirelessDeviceInfoOutputOutputDataDeviceWLANFeatures WLANFeatures {
            get {
                return this.wLANFeaturesField;
            }
            set {
                this.wLANFeaturesField = value;
            }
        }
        
        public GetWirelessDeviceInfoOutputOutputDataDeviceWWANFeatures WWANFeatures {
            get {
                return this.wWANFeaturesField;
            }
            set {
                this.wWANFeaturesField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputDataDeviceLastRequestedState {
        
        private onOffType wMIField;
        
        private onOffType f10Field;
        
        private onOffType hardwareButtonField;
        
        public onOffType WMI {
            get {
                return this.wMIField;
            }
            set {
                this.wMIField = value;
            }
        }
        
        public onOffType F10 {
            get {
                return this.f10Field;
            }
            set {
                this.f10Field = value;
            }
        }
        
        public onOffType HardwareButton {
            get {
                return this.hardwareButtonField;
            }
            set {
                this.hardwareButtonField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputDataDeviceWLANFeatures {
        
        private bool lANWANSwitchingField;
        
        public bool LANWANSwitching {
            get {
                return this.lANWANSwitchingField;
            }
            set {
                this.lANWANSwitchingField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputDataDeviceWWANFeatures {
        
        private bool sIMCardAccessField;
        
        private byte preferredMobileOperatorSettingField;
        
        public bool SIMCardAccess {
            get {
                return this.sIMCardAccessField;
            }
            set {
                this.sIMCardAccessField = value;
            }
        }
        
        public byte PreferredMobileOperatorSetting {
            get {
                return this.preferredMobileOperatorSettingField;
            }
            set {
                this.preferredMobileOperatorSettingField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SendWindowNotificationInput {
        
        private SendWindowNotificationInputInput inputField;
        
        public SendWindowNotificationInputInput Input {
            get {
                return this.inputField;
            }
            set {
                this.inputField = value;
            }
        }
    }
    
 [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SendWindowNotificationInputInput {
        
        private SendWindowNotificationInputInputData dataField;
        
        public SendWindowNotificationInputInputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SendWindowNotificationInputInputData {
        
        private string titleField;
        
        private string textField;
        
        private string iconField;
        
        private string pathField;
        
        private string parametersField;
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public string Icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public string Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCapabilitiesOutput {
        
        private GetPMCCapabilitiesOutputOutput outputField;
        
        public GetPMCCapabilitiesOutputOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCapabilitiesOutputOutput {
        
        private GetPMCCapabilitiesOutputOutputData dataField;
        
        private caslResult resultField;
        
        public GetPMCCapabilitiesOutputOutputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public caslResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCapabilitiesOutputOutputData {
        
        private ulong maximumACValueField;
        
        private bool f10SettingAvailableField;
        
        private bool calibrationSupportField;
        
        private bool s0DataCollectionSupportField;
        
        private bool sxDataCollectionSupportField;
        
        private bool aCDataCollectionSupportField;
        
        private bool batteryDataCollectionSupportField;
        
        private bool accumulatedDataCollectionSupportField;
        
        private bool instantaneousDataCollectionSupportField;
        
        private GetPMCCapabilitiesOutputOutputDataS0Record s0RecordField;
        
        private GetPMCCapabilitiesOutputOutputDataSxRecord sxRecordField;
        
        public ulong MaximumACValue {
            get {
                return this.maximumACValueField;
            }
            set {
                this.maximumACValueField = value;
            }
        }
        
        public bool F10SettingAvailable {
            get {
                return this.f10SettingAvailableField;
            }
            set {
                this.f10SettingAvailableField = value;
            }
        }
        
        public bool CalibrationSupport {
            get {
                return this.calibrationSupportField;
            }
            set {
                this.calibrationSupportField = value;
            }
        }
        
        public bool S0DataCollectionSupport {
            get {
                return this.s0DataCollectionSupportField;
            }
            set {
                this.s0DataCollectionSupportField = value;
            }
        }
        
        public bool SxDataCollectionSupport {
            get {
                return this.sxDataCollectionSupportField;
            }
            set {
                this.sxDataCollectionSupportField = value;
            }
        }
        
        public bool ACDataCollectionSupport {
            get {
                return this.aCDataCollectionSupportField;
            }
            set {
                this.aCDataCollectionSupportField = value;
            }
        }
        
        public bool BatteryDataCollectionSupport {
            get {
                return this.batteryDataCollectionSupportField;
            }
            set {
                this.batteryDataCollectionSupportField = value;
            }
        }
        
        public bool AccumulatedDataCollectionSupport {
            get {
                return this.accumulatedDataCollectionSupportField;
            }
            set {
                this.accumulatedDataCollectionSupportField = value;
            }
        }
        
        public bool InstantaneousDataCollectionSupport {
            get {
                return this.instantaneousDataCollectionSupportField;
            }
            set {
                this.instantaneousDataCollectionSupportField = value;
            }
        }
        
        public GetPMCCapabilitiesOutputOutputDataS0Record S0Record {
            get {
                return this.s0RecordField;
            }
            set {
                this.s0RecordField = value;
            }
        }
        
        public GetPMCCapabilitiesOutputOutputDataSxRecord SxRecord {
            get {
                return this.sxRecordField;
            }
            set {
                this.sxRecordField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCapabilitiesOutputOutputDataS0Record {
        
        private bool rateChangeSupportField;
        
        private bool batteryChargeSupportField;
        
        private bool aCDCTransitionSupportField;
        
        private bool travelAdapterSupportField;
        
        private bool readSupportField;
        
        public bool RateChangeSupport {
            get {
                return this.rateChangeSupportField;
            }
            set {
                this.rateChangeSupportField = value;
            }
        }
        
        public bool BatteryChargeSupport {
            get {
                return this.batteryChargeSupportField;
            }
            set {
                this.batteryChargeSupportField = value;
            }
        }
        
        public bool ACDCTransitionSupport {
            get {
                return this.aCDCTransitionSupportField;
            }
            set {
                this.aCDCTransitionSupportField = value;
            }
        }
        
        public bool TravelAdapterSupport {
            get {
                return this.travelAdapterSupportField;
            }
            set {
                this.travelAdapterSupportField = value;
            }
        }
        
        public bool ReadSupport {
            get {
                return this.readSupportField;
            }
            set {
                this.readSupportField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCapabilitiesOutputOutputDataSxRecord {
        
        private bool rateChangeSupportField;
        
        private bool batteryChargeSupportField;
        
        private bool aCDCTransitionSupportField;
        
        private bool travelAdapterSupportField;
        
        private bool lANWakeOnLANSupportField;
        
        private bool wLANWakeOnLANSupportField;
        
        private bool wWANWakeOnLANSupportField;
        
        private bool aMTMESupportField;
        
        public bool RateChangeSupport {
            get {
                return this.rateChangeSupportField;
            }
            set {
                this.rateChangeSupportField = value;
            }
        }
        
        public bool BatteryChargeSupport {
            get {
                return this.batteryChargeSupportField;
            }
            set {
                this.batteryChargeSupportField = value;
            }
        }
        
        public bool ACDCTransitionSupport {
            get {
                return this.aCDCTransitionSupportField;
            }
            set {
                this.aCDCTransitionSupportField = value;
            }
        }
        
        public bool TravelAdapterSupport {
            get {
                return this.travelAdapterSupportField;
            }
            set {
                this.travelAdapterSupportField = value;
            }
        }
        
        public bool LANWakeOnLANSupport {
            get {
                return this.lANWakeOnLANSupportField;
            }
            set {
                this.lANWakeOnLANSupportField = value;
            }
        }
        
        public bool WLANWakeOnLANSupport {
            get {
                return this.wLANWakeOnLANSupportField;
            }
            set {
                this.wLANWakeOnLANSupportField = value;
            }
        }
        
        public bool WWANWakeOnLANSupport {
            get {
                return this.wWANWakeOnLANSupportField;
            }
            set {
                this.wWANWakeOnLANSupportField = value;
            }
        }
        
        public bool AMTMESupport {
            get {
                return this.aMTMESupportField;
            }
            set {
                this.aMTMESupportField = value;
            }
        }
    }
    
 [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCDataOutput {
        
        private GetPMCDataOutputOutput outputField;
        
        public GetPMCDataOutputOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCDataOutputOutput {
        
        private GetPMCDataOutputOutputData dataField;
        
        private caslResult resultField;
        
        public GetPMCDataOutputOutputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public caslResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCDataOutputOutputData {
        
        private System.DateTime dateTimeField;
        
        private bool f10BIOSSettingStateEnabledField;
        
        private bool calibrationStatusField;
        
        private GetPMCDataOutputOutputDataS0Record s0RecordField;
        
        private GetPMCDataOutputOutputDataSxRecord sxRecordField;
        
        public System.DateTime DateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
        
        public bool F10BIOSSettingStateEnabled {
            get {
                return this.f10BIOSSettingStateEnabledField;
            }
            set {
                this.f10BIOSSettingStateEnabledField = value;
            }
        }
        
        public bool CalibrationStatus {
            get {
                return this.calibrationStatusField;
            }
            set {
                this.calibrationStatusField = value;
            }
        }
        
        public GetPMCDataOutputOutputDataS0Record S0Record {
            get {
                return this.s0RecordField;
            }
            set {
                this.s0RecordField = value;
            }
        }
        
        public GetPMCDataOutputOutputDataSxRecord SxRecord {
            get {
                return this.sxRecordField;
            }
            set {
                this.sxRecordField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCDataOutputOutputDataS0Record {
        
        private byte sampleRateField;
        
        private bool sampleRateChangedField;
        
        private bool batteryChargeOccuredField;
        
        private bool aCDCTransitionOccuredField;
        
        private bool travelAdapterAttachedField;
        
        private bool readStatusField;
        
        private byte powerMeasurementTypeField;
        
        private byte powerMeasurementPrecisionField;
        
        private string powerDataField;
        
        private string samplesCollectedField;
        
        public byte SampleRate {
            get {
                return this.sampleRateField;
            }
            set {
                this.sampleRateField = value;
            }
        }
        
        public bool SampleRateChanged {
            get {
                return this.sampleRateChangedField;
            }
            set {
                this.sampleRateChangedField = value;
            }
        }
        
        public bool BatteryChargeOccured {
            get {
                return this.batteryChargeOccuredField;
            }
            set {
                this.batteryChargeOccuredField = value;
            }
        }
        
        public bool ACDCTransitionOccured {
            get {
                return this.aCDCTransitionOccuredField;
            }
            set {
                this.aCDCTransitionOccuredField = value;
            }
        }
        
        public bool TravelAdapterAttached {
            get {
                return this.travelAdapterAttachedField;
            }
            set {
                this.travelAdapterAttachedField = value;
            }
        }
        
        public bool ReadStatus {
            get {
                return this.readStatusField;
            }
            set {
                this.readStatusField = value;
            }
        }
        
        public byte PowerMeasurementType {
            get {
                return this.powerMeasurementTypeField;
            }
            set {
                this.powerMeasurementTypeField = value;
            }
        }
        
        public byte PowerMeasurementPrecision {
            get {
                return this.powerMeasurementPrecisionField;
            }
            set {
                this.powerMeasurementPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PowerData {
            get {
                return this.powerDataField;
            }
            set {
                this.powerDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SamplesCollected {
            get {
                return this.samplesCollectedField;
            }
            set {
                this.samplesCollectedField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCDataOutputOutputDataSxRecord {
        
        private byte sampleRateField;
        
        private bool sampleRateChangedField;
        
        private bool batteryChargeOccuredField;
        
        private bool aCDCTransitionOccuredField;
        
        private bool travelAdapterAttachedField;
        
        private bool wiredNICWakeOnLANStatusEnabledField;
        
        private bool wLANWakeOnLANStatusEnabledField;
        
        private bool wWANWakeOnLANStatusEnabledField;
        
        private bool aTMMEStatusField;
        
        private byte powerMeasurementTypeField;
        
        private byte powerMeasurementPrecisionField;
        
        private string powerDataField;
        
        private string samplesCollectedField;
        
        public byte SampleRate {
            get {
                return this.sampleRateField;
            }
            set {
                this.sampleRateField = value;
            }
        }
        
        public bool SampleRateChanged {
            get {
                return this.sampleRateChangedField;
            }
            set {
                this.sampleRateChangedField = value;
            }
        }
        
        public bool BatteryChargeOccured {
            get {
                return this.batteryChargeOccuredField;
            }
            set {
                this.batteryChargeOccuredField = value;
            }
        }
        
        public bool ACDCTransitionOccured {
            get {
                return this.aCDCTransitionOccuredField;
            }
            set {
                this.aCDCTransitionOccuredField = value;
            }
        }
        
        public bool TravelAdapterAttached {
            get {
                return this.travelAdapterAttachedField;
            }
            set {
                this.travelAdapterAttachedField = value;
            }
        }
        
        public bool WiredNICWakeOnLANStatusEnabled {
            get {
                return this.wiredNICWakeOnLANStatusEnabledField;
            }
            set {
                this.wiredNICWakeOnLANStatusEnabledField = value;
            }
        }
        
        public bool WLANWakeOnLANStatusEnabled {
            get {
                return this.wLANWakeOnLANStatusEnabledField;
            }
            set {
                this.wLANWakeOnLANStatusEnabledField = value;
            }
        }
        
        public bool WWANWakeOnLANStatusEnabled {
            get {
                return this.wWANWakeOnLANStatusEnabledField;
            }
            set {
                this.wWANWakeOnLANStatusEnabledField = value;
            }
        }
        
        public bool ATMMEStatus {
            get {
                return this.aTMMEStatusField;
            }
            set {
                this.aTMMEStatusField = value;
            }
        }
        
        public byte PowerMeasurementType {
            get {
                return this.powerMeasurementTypeField;
            }
            set {
                this.powerMeasurementTypeField = value;
            }
        }
        
        public byte PowerMeasurementPrecision {
            get {
                return this.powerMeasurementPrecisionField;
            }
            set {
                this.powerMeasurementPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PowerData {
            get {
                return this.powerDataField;
            }
            set {
                this.powerDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SamplesCollected {
            get {
                return this.samplesCollectedField;
            }
            set {
                this.samplesCollectedField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetPMCConfigurationInput {
        
        private SetPMCConfigurationInputInput inputField;
        
        public SetPMCConfigurationInputInput Input {
            get {
                return this.inputField;
            }
            set {
                this.inputField = value;
            }
        }
    }
    
   [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetPMCConfigurationInputInput {
        
        private SetPMCConfigurationInputInputData dataField;
        
        public SetPMCConfigurationInputInputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetPMCConfigurationInputInputData {
        
        private SetPMCConfigurationInputInputDataConfiguration configurationField;
        
        public SetPMCConfigurationInputInputDataConfiguration Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetPMCConfigurationInputInputDataConfiguration {
        
        private byte sampleRateField;
        
        public byte SampleRate {
            get {
                return this.sampleRateField;
            }
            set {
                this.sampleRateField = value;
            }
        }
    }
    
  [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCalibrationDataOutput {
        
        private GetPMCCalibrationDataOutputOutput outputField;
        
        public GetPMCCalibrationDataOutputOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCalibrationDataOutputOutput {
        
        private GetPMCCalibrationDataOutputOutputData dataField;
        
        private caslResult resultField;
        
        public GetPMCCalibrationDataOutputOutputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public caslResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
 [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPMCCalibrationDataOutputOutputData {
        
        private bool f10BIOSStateEnabledField;
        
        private bool calibrationStatusField;
        
        private double gainField;
        
        private double offsetField;
        
        public bool F10BIOSStateEnabled {
            get {
                return this.f10BIOSStateEnabledField;
            }
            set {
                this.f10BIOSStateEnabledField = value;
            }
        }
        
        public bool CalibrationStatus {
            get {
                return this.calibrationStatusField;
            }
            set {
                this.calibrationStatusField = value;
            }
        }
        
        public double Gain {
            get {
                return this.gainField;
            }
            set {
                this.gainField = value;
            }
        }
        
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class caslResult {
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetSystemCapabilitiesOutput {
        
        private GetSystemCapabilitiesOutputCapability[] capabilityField;
        
        [System.Xml.Serialization.XmlElementAttribute("Capability")]
        public GetSystemCapabilitiesOutputCapability[] Capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetSystemCapabilitiesOutputCapability {
        
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPanelBrightnessPowerTablesOutput {
        
        private GetPanelBrightnessPowerTablesOutputOutput outputField;
        
        public GetPanelBrightnessPowerTablesOutputOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPanelBrightnessPowerTablesOutputOutput {
        
        private GetPanelBrightnessPowerTablesOutputOutputData dataField;
        
        public GetPanelBrightnessPowerTablesOutputOutputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetPanelBrightnessPowerTablesOutputOutputData {
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutput {
        
        private GetWirelessDeviceInfoOutputOutput outputField;
        
        public GetWirelessDeviceInfoOutputOutput Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutput {
        
        private GetWirelessDeviceInfoOutputOutputData dataField;
        
        public GetWirelessDeviceInfoOutputOutputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class GetWirelessDeviceInfoOutputOutputData {
        
        private GetWirelessDeviceInfoOutputOutputDataDevice[] devicesField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Device", IsNullable=false)]
        public GetWirelessDeviceInfoOutputOutputDataDevice[] Devices {
            get {
                return this.devicesField;
            }
            set {
                this.devicesField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="schemas-hp-com.casl", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetWirelessStateInput {
        
        private SetWirelessStateInputInput inputField;
        
        public SetWirelessStateInputInput Input {
            get {
                return this.inputField;
            }
            set {
                this.inputField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetWirelessStateInputInput {
        
        private SetWirelessStateInputInputData dataField;
        
        public SetWirelessStateInputInputData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="schemas-hp-com.casl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SetWirelessStateInputInputData {
        
        private byte powerSourceField;
        
        private onOffType requestedStateField;
        
        public byte PowerSource {
            get {
                return this.powerSourceField;
            }
            set {
                this.powerSourceField = value;
            }
        }
        
        public onOffType RequestedState {
            get {
                return this.requestedStateField;
            }
            set {
                this.requestedStateField = value;
            }
        }
    }
}

#pragma warning restore 1591
