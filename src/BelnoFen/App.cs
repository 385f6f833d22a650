namespace BelnoFen {
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class App {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal App() {
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelnoFen.App", typeof(App).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		internal static string About {
			get {
				return ResourceManager.GetString("About", resourceCulture);
			}
		}
		internal static string AboutMenu {
			get {
				return ResourceManager.GetString("AboutMenu", resourceCulture);
			}
		}
		internal static string Alarm {
			get {
				return ResourceManager.GetString("Alarm", resourceCulture);
			}
		}
		internal static string Attention {
			get {
				return ResourceManager.GetString("Attention", resourceCulture);
			}
		}
		internal static string AudioFormat {
			get {
				return ResourceManager.GetString("AudioFormat", resourceCulture);
			}
		}
		internal static string bClearConfig {
			get {
				return ResourceManager.GetString("bClearConfig", resourceCulture);
			}
		}
		internal static string BConfigAdd {
			get {
				return ResourceManager.GetString("BConfigAdd", resourceCulture);
			}
		}
		internal static string BConfigConv {
			get {
				return ResourceManager.GetString("BConfigConv", resourceCulture);
			}
		}
		internal static string BConfigGPRS {
			get {
				return ResourceManager.GetString("BConfigGPRS", resourceCulture);
			}
		}
		internal static string BConfigInterface {
			get {
				return ResourceManager.GetString("BConfigInterface", resourceCulture);
			}
		}
		internal static string BConfigLogger {
			get {
				return ResourceManager.GetString("BConfigLogger", resourceCulture);
			}
		}
		internal static string BConfigSMS {
			get {
				return ResourceManager.GetString("BConfigSMS", resourceCulture);
			}
		}
		internal static string BConfigVoice {
			get {
				return ResourceManager.GetString("BConfigVoice", resourceCulture);
			}
		}
		internal static string bEditDown {
			get {
				return ResourceManager.GetString("bEditDown", resourceCulture);
			}
		}
		internal static string bEditPlay {
			get {
				return ResourceManager.GetString("bEditPlay", resourceCulture);
			}
		}
		internal static string bEditRec {
			get {
				return ResourceManager.GetString("bEditRec", resourceCulture);
			}
		}
		internal static string bEditStop {
			get {
				return ResourceManager.GetString("bEditStop", resourceCulture);
			}
		}
		internal static string bEditUp {
			get {
				return ResourceManager.GetString("bEditUp", resourceCulture);
			}
		}
		internal static string bEditZero {
			get {
				return ResourceManager.GetString("bEditZero", resourceCulture);
			}
		}
		internal static string BootloaderWarning {
			get {
				return ResourceManager.GetString("BootloaderWarning", resourceCulture);
			}
		}
		internal static string bPrintConfig {
			get {
				return ResourceManager.GetString("bPrintConfig", resourceCulture);
			}
		}
		internal static string bReadAllLogger {
			get {
				return ResourceManager.GetString("bReadAllLogger", resourceCulture);
			}
		}
		internal static string bReadConfig {
			get {
				return ResourceManager.GetString("bReadConfig", resourceCulture);
			}
		}
		internal static string bReadLastLogger {
			get {
				return ResourceManager.GetString("bReadLastLogger", resourceCulture);
			}
		}
		internal static string bSaveConfig {
			get {
				return ResourceManager.GetString("bSaveConfig", resourceCulture);
			}
		}
		internal static string bSEND {
			get {
				return ResourceManager.GetString("bSEND", resourceCulture);
			}
		}
		internal static string bSTART {
			get {
				return ResourceManager.GetString("bSTART", resourceCulture);
			}
		}
		internal static string bSTOPLogger {
			get {
				return ResourceManager.GetString("bSTOPLogger", resourceCulture);
			}
		}
		internal static string ButtonAddNewFile {
			get {
				return ResourceManager.GetString("ButtonAddNewFile", resourceCulture);
			}
		}
		internal static string buttonDONE {
			get {
				return ResourceManager.GetString("buttonDONE", resourceCulture);
			}
		}
		internal static string buttonDOWN {
			get {
				return ResourceManager.GetString("buttonDOWN", resourceCulture);
			}
		}
		internal static string ButtonLoad {
			get {
				return ResourceManager.GetString("ButtonLoad", resourceCulture);
			}
		}
		internal static string ButtonLoading {
			get {
				return ResourceManager.GetString("ButtonLoading", resourceCulture);
			}
		}
		internal static string buttonPLAY {
			get {
				return ResourceManager.GetString("buttonPLAY", resourceCulture);
			}
		}
		internal static string buttonREC {
			get {
				return ResourceManager.GetString("buttonREC", resourceCulture);
			}
		}
		internal static string buttonRESET {
			get {
				return ResourceManager.GetString("buttonRESET", resourceCulture);
			}
		}
		internal static string buttonSTOP {
			get {
				return ResourceManager.GetString("buttonSTOP", resourceCulture);
			}
		}
		internal static string buttonSTOPRECORD {
			get {
				return ResourceManager.GetString("buttonSTOPRECORD", resourceCulture);
			}
		}
		internal static string buttonUP {
			get {
				return ResourceManager.GetString("buttonUP", resourceCulture);
			}
		}
		internal static string bWriteConfig {
			get {
				return ResourceManager.GetString("bWriteConfig", resourceCulture);
			}
		}
		internal static string CANCEL {
			get {
				return ResourceManager.GetString("CANCEL", resourceCulture);
			}
		}
		internal static string CLEANMEM {
			get {
				return ResourceManager.GetString("CLEANMEM", resourceCulture);
			}
		}
		internal static string ConnectOnlyOne {
			get {
				return ResourceManager.GetString("ConnectOnlyOne", resourceCulture);
			}
		}
		internal static string ContentsMenu {
			get {
				return ResourceManager.GetString("ContentsMenu", resourceCulture);
			}
		}
		internal static string ConvAlarm {
			get {
				return ResourceManager.GetString("ConvAlarm", resourceCulture);
			}
		}
		internal static string ConvPreAlarm {
			get {
				return ResourceManager.GetString("ConvPreAlarm", resourceCulture);
			}
		}
		internal static string DEFAULT {
			get {
				return ResourceManager.GetString("DEFAULT", resourceCulture);
			}
		}
		internal static string DEFAULT_TAB_LANG_NAME {
			get {
				return ResourceManager.GetString("DEFAULT_TAB_LANG_NAME", resourceCulture);
			}
		}
		internal static string DefaultAudio {
			get {
				return ResourceManager.GetString("DefaultAudio", resourceCulture);
			}
		}
		internal static string defaultLanguage {
			get {
				return ResourceManager.GetString("defaultLanguage", resourceCulture);
			}
		}
		internal static string DES_XCF {
			get {
				return ResourceManager.GetString("DES_XCF", resourceCulture);
			}
		}
		internal static string DES_XCF1 {
			get {
				return ResourceManager.GetString("DES_XCF1", resourceCulture);
			}
		}
		internal static string DES_XCF10 {
			get {
				return ResourceManager.GetString("DES_XCF10", resourceCulture);
			}
		}
		internal static string DES_XCF11 {
			get {
				return ResourceManager.GetString("DES_XCF11", resourceCulture);
			}
		}
		internal static string DES_XCF12 {
			get {
				return ResourceManager.GetString("DES_XCF12", resourceCulture);
			}
		}
		internal static string DES_XCF13 {
			get {
				return ResourceManager.GetString("DES_XCF13", resourceCulture);
			}
		}
		internal static string DES_XCF14 {
			get {
				return ResourceManager.GetString("DES_XCF14", resourceCulture);
			}
		}
		internal static string DES_XCF15 {
			get {
				return ResourceManager.GetString("DES_XCF15", resourceCulture);
			}
		}
		internal static string DES_XCF16 {
			get {
				return ResourceManager.GetString("DES_XCF16", resourceCulture);
			}
		}
		internal static string DES_XCF17 {
			get {
				return ResourceManager.GetString("DES_XCF17", resourceCulture);
			}
		}
		internal static string DES_XCF18 {
			get {
				return ResourceManager.GetString("DES_XCF18", resourceCulture);
			}
		}
		internal static string DES_XCF19 {
			get {
				return ResourceManager.GetString("DES_XCF19", resourceCulture);
			}
		}
		internal static string DES_XCF2 {
			get {
				return ResourceManager.GetString("DES_XCF2", resourceCulture);
			}
		}
		internal static string DES_XCF20 {
			get {
				return ResourceManager.GetString("DES_XCF20", resourceCulture);
			}
		}
		internal static string DES_XCF21 {
			get {
				return ResourceManager.GetString("DES_XCF21", resourceCulture);
			}
		}
		internal static string DES_XCF22 {
			get {
				return ResourceManager.GetString("DES_XCF22", resourceCulture);
			}
		}
		internal static string DES_XCF23 {
			get {
				return ResourceManager.GetString("DES_XCF23", resourceCulture);
			}
		}
		internal static string DES_XCF24 {
			get {
				return ResourceManager.GetString("DES_XCF24", resourceCulture);
			}
		}
		internal static string DES_XCF25 {
			get {
				return ResourceManager.GetString("DES_XCF25", resourceCulture);
			}
		}
		internal static string DES_XCF26 {
			get {
				return ResourceManager.GetString("DES_XCF26", resourceCulture);
			}
		}
		internal static string DES_XCF27 {
			get {
				return ResourceManager.GetString("DES_XCF27", resourceCulture);
			}
		}
		internal static string DES_XCF28 {
			get {
				return ResourceManager.GetString("DES_XCF28", resourceCulture);
			}
		}
		internal static string DES_XCF29 {
			get {
				return ResourceManager.GetString("DES_XCF29", resourceCulture);
			}
		}
		internal static string DES_XCF3 {
			get {
				return ResourceManager.GetString("DES_XCF3", resourceCulture);
			}
		}
		internal static string DES_XCF30 {
			get {
				return ResourceManager.GetString("DES_XCF30", resourceCulture);
			}
		}
		internal static string DES_XCF31 {
			get {
				return ResourceManager.GetString("DES_XCF31", resourceCulture);
			}
		}
		internal static string DES_XCF32 {
			get {
				return ResourceManager.GetString("DES_XCF32", resourceCulture);
			}
		}
		internal static string DES_XCF33 {
			get {
				return ResourceManager.GetString("DES_XCF33", resourceCulture);
			}
		}
		internal static string DES_XCF34 {
			get {
				return ResourceManager.GetString("DES_XCF34", resourceCulture);
			}
		}
		internal static string DES_XCF35 {
			get {
				return ResourceManager.GetString("DES_XCF35", resourceCulture);
			}
		}
		internal static string DES_XCF36 {
			get {
				return ResourceManager.GetString("DES_XCF36", resourceCulture);
			}
		}
		internal static string DES_XCF37 {
			get {
				return ResourceManager.GetString("DES_XCF37", resourceCulture);
			}
		}
		internal static string DES_XCF38 {
			get {
				return ResourceManager.GetString("DES_XCF38", resourceCulture);
			}
		}
		internal static string DES_XCF39 {
			get {
				return ResourceManager.GetString("DES_XCF39", resourceCulture);
			}
		}
		internal static string DES_XCF4 {
			get {
				return ResourceManager.GetString("DES_XCF4", resourceCulture);
			}
		}
		internal static string DES_XCF40 {
			get {
				return ResourceManager.GetString("DES_XCF40", resourceCulture);
			}
		}
		internal static string DES_XCF41 {
			get {
				return ResourceManager.GetString("DES_XCF41", resourceCulture);
			}
		}
		internal static string DES_XCF42 {
			get {
				return ResourceManager.GetString("DES_XCF42", resourceCulture);
			}
		}
		internal static string DES_XCF43 {
			get {
				return ResourceManager.GetString("DES_XCF43", resourceCulture);
			}
		}
		internal static string DES_XCF44 {
			get {
				return ResourceManager.GetString("DES_XCF44", resourceCulture);
			}
		}
		internal static string DES_XCF45 {
			get {
				return ResourceManager.GetString("DES_XCF45", resourceCulture);
			}
		}
		internal static string DES_XCF46 {
			get {
				return ResourceManager.GetString("DES_XCF46", resourceCulture);
			}
		}
		internal static string DES_XCF47 {
			get {
				return ResourceManager.GetString("DES_XCF47", resourceCulture);
			}
		}
		internal static string DES_XCF48 {
			get {
				return ResourceManager.GetString("DES_XCF48", resourceCulture);
			}
		}
		internal static string DES_XCF49 {
			get {
				return ResourceManager.GetString("DES_XCF49", resourceCulture);
			}
		}
		internal static string DES_XCF5 {
			get {
				return ResourceManager.GetString("DES_XCF5", resourceCulture);
			}
		}
		internal static string DES_XCF50 {
			get {
				return ResourceManager.GetString("DES_XCF50", resourceCulture);
			}
		}
		internal static string DES_XCF51 {
			get {
				return ResourceManager.GetString("DES_XCF51", resourceCulture);
			}
		}
		internal static string DES_XCF6 {
			get {
				return ResourceManager.GetString("DES_XCF6", resourceCulture);
			}
		}
		internal static string DES_XCF7 {
			get {
				return ResourceManager.GetString("DES_XCF7", resourceCulture);
			}
		}
		internal static string DES_XCF8 {
			get {
				return ResourceManager.GetString("DES_XCF8", resourceCulture);
			}
		}
		internal static string DES_XCF9 {
			get {
				return ResourceManager.GetString("DES_XCF9", resourceCulture);
			}
		}
		internal static string DeviceID {
			get {
				return ResourceManager.GetString("DeviceID", resourceCulture);
			}
		}
		internal static string DeviceNot {
			get {
				return ResourceManager.GetString("DeviceNot", resourceCulture);
			}
		}
		internal static string DocumentationMenu {
			get {
				return ResourceManager.GetString("DocumentationMenu", resourceCulture);
			}
		}
		internal static string Done {
			get {
				return ResourceManager.GetString("Done", resourceCulture);
			}
		}
		internal static string Encoded {
			get {
				return ResourceManager.GetString("Encoded", resourceCulture);
			}
		}
		internal static string EraseDevice {
			get {
				return ResourceManager.GetString("EraseDevice", resourceCulture);
			}
		}
		internal static string Evacuate {
			get {
				return ResourceManager.GetString("Evacuate", resourceCulture);
			}
		}
		internal static string Exit {
			get {
				return ResourceManager.GetString("Exit", resourceCulture);
			}
		}
		internal static string fEdit {
			get {
				return ResourceManager.GetString("fEdit", resourceCulture);
			}
		}
		internal static string File {
			get {
				return ResourceManager.GetString("File", resourceCulture);
			}
		}
		internal static string FileExists {
			get {
				return ResourceManager.GetString("FileExists", resourceCulture);
			}
		}
		internal static string FileMenu {
			get {
				return ResourceManager.GetString("FileMenu", resourceCulture);
			}
		}
		internal static string FileNotFound {
			get {
				return ResourceManager.GetString("FileNotFound", resourceCulture);
			}
		}
		internal static string FileNotValid {
			get {
				return ResourceManager.GetString("FileNotValid", resourceCulture);
			}
		}
		internal static string Form {
			get {
				return ResourceManager.GetString("Form", resourceCulture);
			}
		}
		internal static string FormAddConfig {
			get {
				return ResourceManager.GetString("FormAddConfig", resourceCulture);
			}
		}
		internal static string FormConvConfig {
			get {
				return ResourceManager.GetString("FormConvConfig", resourceCulture);
			}
		}
		internal static string GRAPH_CurrentAudio {
			get {
				return ResourceManager.GetString("GRAPH_CurrentAudio", resourceCulture);
			}
		}
		internal static string GRAPH_Samples {
			get {
				return ResourceManager.GetString("GRAPH_Samples", resourceCulture);
			}
		}
		internal static string H_DevicePath {
			get {
				return ResourceManager.GetString("H_DevicePath", resourceCulture);
			}
		}
		internal static string H_Files {
			get {
				return ResourceManager.GetString("H_Files", resourceCulture);
			}
		}
		internal static string H_ID {
			get {
				return ResourceManager.GetString("H_ID", resourceCulture);
			}
		}
		internal static string H_TotalTime {
			get {
				return ResourceManager.GetString("H_TotalTime", resourceCulture);
			}
		}
		internal static string H_Type {
			get {
				return ResourceManager.GetString("H_Type", resourceCulture);
			}
		}
		internal static string H_Version {
			get {
				return ResourceManager.GetString("H_Version", resourceCulture);
			}
		}
		internal static string HelpMenu {
			get {
				return ResourceManager.GetString("HelpMenu", resourceCulture);
			}
		}
		internal static string Import {
			get {
				return ResourceManager.GetString("Import", resourceCulture);
			}
		}
		internal static string Infinite {
			get {
				return ResourceManager.GetString("Infinite", resourceCulture);
			}
		}
		internal static string InvalidFile {
			get {
				return ResourceManager.GetString("InvalidFile", resourceCulture);
			}
		}
		internal static string labelAll {
			get {
				return ResourceManager.GetString("labelAll", resourceCulture);
			}
		}
		internal static string labelConfig {
			get {
				return ResourceManager.GetString("labelConfig", resourceCulture);
			}
		}
		internal static string labelDevices {
			get {
				return ResourceManager.GetString("labelDevices", resourceCulture);
			}
		}
		internal static string lADMIN {
			get {
				return ResourceManager.GetString("lADMIN", resourceCulture);
			}
		}
		internal static string lADV {
			get {
				return ResourceManager.GetString("lADV", resourceCulture);
			}
		}
		internal static string Language {
			get {
				return ResourceManager.GetString("Language", resourceCulture);
			}
		}
		internal static string lAPN {
			get {
				return ResourceManager.GetString("lAPN", resourceCulture);
			}
		}
		internal static string lDataReceived {
			get {
				return ResourceManager.GetString("lDataReceived", resourceCulture);
			}
		}
		internal static string lDataSent {
			get {
				return ResourceManager.GetString("lDataSent", resourceCulture);
			}
		}
		internal static string lDTMFSERVER {
			get {
				return ResourceManager.GetString("lDTMFSERVER", resourceCulture);
			}
		}
		internal static string lGPRS1 {
			get {
				return ResourceManager.GetString("lGPRS1", resourceCulture);
			}
		}
		internal static string lGPRS2 {
			get {
				return ResourceManager.GetString("lGPRS2", resourceCulture);
			}
		}
		internal static string lGPRS3 {
			get {
				return ResourceManager.GetString("lGPRS3", resourceCulture);
			}
		}
		internal static string lIDIN1 {
			get {
				return ResourceManager.GetString("lIDIN1", resourceCulture);
			}
		}
		internal static string lIDIN2 {
			get {
				return ResourceManager.GetString("lIDIN2", resourceCulture);
			}
		}
		internal static string lIDIN3 {
			get {
				return ResourceManager.GetString("lIDIN3", resourceCulture);
			}
		}
		internal static string lIDOUT1 {
			get {
				return ResourceManager.GetString("lIDOUT1", resourceCulture);
			}
		}
		internal static string lIDOUT2 {
			get {
				return ResourceManager.GetString("lIDOUT2", resourceCulture);
			}
		}
		internal static string lIDOUT3 {
			get {
				return ResourceManager.GetString("lIDOUT3", resourceCulture);
			}
		}
		internal static string llogger {
			get {
				return ResourceManager.GetString("llogger", resourceCulture);
			}
		}
		internal static string lNAME {
			get {
				return ResourceManager.GetString("lNAME", resourceCulture);
			}
		}
		internal static string lPASSWORD {
			get {
				return ResourceManager.GetString("lPASSWORD", resourceCulture);
			}
		}
		internal static string lPRINT {
			get {
				return ResourceManager.GetString("lPRINT", resourceCulture);
			}
		}
		internal static string lProgress {
			get {
				return ResourceManager.GetString("lProgress", resourceCulture);
			}
		}
		internal static string lSilence {
			get {
				return ResourceManager.GetString("lSilence", resourceCulture);
			}
		}
		internal static string lSMSSERVER {
			get {
				return ResourceManager.GetString("lSMSSERVER", resourceCulture);
			}
		}
		internal static string lUSER {
			get {
				return ResourceManager.GetString("lUSER", resourceCulture);
			}
		}
		internal static string lUSER1 {
			get {
				return ResourceManager.GetString("lUSER1", resourceCulture);
			}
		}
		internal static string lUSER2 {
			get {
				return ResourceManager.GetString("lUSER2", resourceCulture);
			}
		}
		internal static string lUSER3 {
			get {
				return ResourceManager.GetString("lUSER3", resourceCulture);
			}
		}
		internal static string lUSER4 {
			get {
				return ResourceManager.GetString("lUSER4", resourceCulture);
			}
		}
		internal static string MaxFiles {
			get {
				return ResourceManager.GetString("MaxFiles", resourceCulture);
			}
		}
		internal static string mClear {
			get {
				return ResourceManager.GetString("mClear", resourceCulture);
			}
		}
		internal static string mClearAll {
			get {
				return ResourceManager.GetString("mClearAll", resourceCulture);
			}
		}
		internal static string mDelete {
			get {
				return ResourceManager.GetString("mDelete", resourceCulture);
			}
		}
		internal static string mEditReplace {
			get {
				return ResourceManager.GetString("mEditReplace", resourceCulture);
			}
		}
		internal static string MemoryExceeded {
			get {
				return ResourceManager.GetString("MemoryExceeded", resourceCulture);
			}
		}
		internal static string New {
			get {
				return ResourceManager.GetString("New", resourceCulture);
			}
		}
		internal static string NotAllowed {
			get {
				return ResourceManager.GetString("NotAllowed", resourceCulture);
			}
		}
		internal static string OK {
			get {
				return ResourceManager.GetString("OK", resourceCulture);
			}
		}
		internal static string OldProject1 {
			get {
				return ResourceManager.GetString("OldProject1", resourceCulture);
			}
		}
		internal static string OldProject2 {
			get {
				return ResourceManager.GetString("OldProject2", resourceCulture);
			}
		}
		internal static string Open {
			get {
				return ResourceManager.GetString("Open", resourceCulture);
			}
		}
		internal static string PassNotValid {
			get {
				return ResourceManager.GetString("PassNotValid", resourceCulture);
			}
		}
		internal static string Play {
			get {
				return ResourceManager.GetString("Play", resourceCulture);
			}
		}
		internal static string PlayComposition {
			get {
				return ResourceManager.GetString("PlayComposition", resourceCulture);
			}
		}
		internal static string Playtone {
			get {
				return ResourceManager.GetString("Playtone", resourceCulture);
			}
		}
		internal static string PLEASERENAMETAB {
			get {
				return ResourceManager.GetString("PLEASERENAMETAB", resourceCulture);
			}
		}
		internal static string ProjectName {
			get {
				return ResourceManager.GetString("ProjectName", resourceCulture);
			}
		}
		internal static string ProjectNameDescription {
			get {
				return ResourceManager.GetString("ProjectNameDescription", resourceCulture);
			}
		}
		internal static string Pulse {
			get {
				return ResourceManager.GetString("Pulse", resourceCulture);
			}
		}
		internal static string QDisabled {
			get {
				return ResourceManager.GetString("QDisabled", resourceCulture);
			}
		}
		internal static string QFireEvacuate {
			get {
				return ResourceManager.GetString("QFireEvacuate", resourceCulture);
			}
		}
		internal static string QNormal {
			get {
				return ResourceManager.GetString("QNormal", resourceCulture);
			}
		}
		internal static string QSmokeDetected {
			get {
				return ResourceManager.GetString("QSmokeDetected", resourceCulture);
			}
		}
		internal static string QVentilate {
			get {
				return ResourceManager.GetString("QVentilate", resourceCulture);
			}
		}
		internal static string RadioButtonENC {
			get {
				return ResourceManager.GetString("RadioButtonENC", resourceCulture);
			}
		}
		internal static string RadioButtonIN {
			get {
				return ResourceManager.GetString("RadioButtonIN", resourceCulture);
			}
		}
		internal static string RCVConfig {
			get {
				return ResourceManager.GetString("RCVConfig", resourceCulture);
			}
		}
		internal static string ReadBeforeWrite {
			get {
				return ResourceManager.GetString("ReadBeforeWrite", resourceCulture);
			}
		}
		internal static string Record {
			get {
				return ResourceManager.GetString("Record", resourceCulture);
			}
		}
		internal static string rEditEncoded {
			get {
				return ResourceManager.GetString("rEditEncoded", resourceCulture);
			}
		}
		internal static string rEditIn {
			get {
				return ResourceManager.GetString("rEditIn", resourceCulture);
			}
		}
		internal static string Repeat {
			get {
				return ResourceManager.GetString("Repeat", resourceCulture);
			}
		}
		internal static string Restart {
			get {
				return ResourceManager.GetString("Restart", resourceCulture);
			}
		}
		internal static string rNotVisible {
			get {
				return ResourceManager.GetString("rNotVisible", resourceCulture);
			}
		}
		internal static string rVisible {
			get {
				return ResourceManager.GetString("rVisible", resourceCulture);
			}
		}
		internal static string Save {
			get {
				return ResourceManager.GetString("Save", resourceCulture);
			}
		}
		internal static string SaveDevice {
			get {
				return ResourceManager.GetString("SaveDevice", resourceCulture);
			}
		}
		internal static string SaveMenu {
			get {
				return ResourceManager.GetString("SaveMenu", resourceCulture);
			}
		}
		internal static string SAVENAME {
			get {
				return ResourceManager.GetString("SAVENAME", resourceCulture);
			}
		}
		internal static string SAVEPASS {
			get {
				return ResourceManager.GetString("SAVEPASS", resourceCulture);
			}
		}
		internal static string Search {
			get {
				return ResourceManager.GetString("Search", resourceCulture);
			}
		}
		internal static string SelectDevices {
			get {
				return ResourceManager.GetString("SelectDevices", resourceCulture);
			}
		}
		internal static string Settings {
			get {
				return ResourceManager.GetString("Settings", resourceCulture);
			}
		}
		internal static string Silence {
			get {
				return ResourceManager.GetString("Silence", resourceCulture);
			}
		}
		internal static string smsCODE {
			get {
				return ResourceManager.GetString("smsCODE", resourceCulture);
			}
		}
		internal static string smsMESSAGE {
			get {
				return ResourceManager.GetString("smsMESSAGE", resourceCulture);
			}
		}
		internal static string smsORDER {
			get {
				return ResourceManager.GetString("smsORDER", resourceCulture);
			}
		}
		internal static string SNDConfig {
			get {
				return ResourceManager.GetString("SNDConfig", resourceCulture);
			}
		}
		internal static string Stop {
			get {
				return ResourceManager.GetString("Stop", resourceCulture);
			}
		}
		internal static string StopComposition {
			get {
				return ResourceManager.GetString("StopComposition", resourceCulture);
			}
		}
		internal static string STRTFiles {
			get {
				return ResourceManager.GetString("STRTFiles", resourceCulture);
			}
		}
		internal static string tBootloader {
			get {
				return ResourceManager.GetString("tBootloader", resourceCulture);
			}
		}
		internal static string Test {
			get {
				return ResourceManager.GetString("Test", resourceCulture);
			}
		}
		internal static string Time {
			get {
				return ResourceManager.GetString("Time", resourceCulture);
			}
		}
		internal static string Tone {
			get {
				return ResourceManager.GetString("Tone", resourceCulture);
			}
		}
		internal static string Total {
			get {
				return ResourceManager.GetString("Total", resourceCulture);
			}
		}
		internal static string totalsizemessage {
			get {
				return ResourceManager.GetString("totalsizemessage", resourceCulture);
			}
		}
		internal static string tsAdd {
			get {
				return ResourceManager.GetString("tsAdd", resourceCulture);
			}
		}
		internal static string tsClear {
			get {
				return ResourceManager.GetString("tsClear", resourceCulture);
			}
		}
		internal static string tsClearAll {
			get {
				return ResourceManager.GetString("tsClearAll", resourceCulture);
			}
		}
		internal static string tsDelete {
			get {
				return ResourceManager.GetString("tsDelete", resourceCulture);
			}
		}
		internal static string tsEdit {
			get {
				return ResourceManager.GetString("tsEdit", resourceCulture);
			}
		}
		internal static string tSMSConfig {
			get {
				return ResourceManager.GetString("tSMSConfig", resourceCulture);
			}
		}
		internal static string tsPlay {
			get {
				return ResourceManager.GetString("tsPlay", resourceCulture);
			}
		}
		internal static string tsRename {
			get {
				return ResourceManager.GetString("tsRename", resourceCulture);
			}
		}
		internal static string ttEditAudio {
			get {
				return ResourceManager.GetString("ttEditAudio", resourceCulture);
			}
		}
		internal static string ttEncode {
			get {
				return ResourceManager.GetString("ttEncode", resourceCulture);
			}
		}
		internal static string ttImportFile {
			get {
				return ResourceManager.GetString("ttImportFile", resourceCulture);
			}
		}
		internal static string ttPlayTone {
			get {
				return ResourceManager.GetString("ttPlayTone", resourceCulture);
			}
		}
		internal static string ttRepeatAudio {
			get {
				return ResourceManager.GetString("ttRepeatAudio", resourceCulture);
			}
		}
		internal static string Type {
			get {
				return ResourceManager.GetString("Type", resourceCulture);
			}
		}
		internal static string UID_00 {
			get {
				return ResourceManager.GetString("UID_00", resourceCulture);
			}
		}
		internal static string UID_01 {
			get {
				return ResourceManager.GetString("UID_01", resourceCulture);
			}
		}
		internal static string UID_04 {
			get {
				return ResourceManager.GetString("UID_04", resourceCulture);
			}
		}
		internal static string UID_05 {
			get {
				return ResourceManager.GetString("UID_05", resourceCulture);
			}
		}
		internal static string UID_08 {
			get {
				return ResourceManager.GetString("UID_08", resourceCulture);
			}
		}
		internal static string UID_09 {
			get {
				return ResourceManager.GetString("UID_09", resourceCulture);
			}
		}
		internal static string UID_0C {
			get {
				return ResourceManager.GetString("UID_0C", resourceCulture);
			}
		}
		internal static string UID_0D {
			get {
				return ResourceManager.GetString("UID_0D", resourceCulture);
			}
		}
		internal static string UID_10 {
			get {
				return ResourceManager.GetString("UID_10", resourceCulture);
			}
		}
		internal static string UID_11 {
			get {
				return ResourceManager.GetString("UID_11", resourceCulture);
			}
		}
		internal static string UID_14 {
			get {
				return ResourceManager.GetString("UID_14", resourceCulture);
			}
		}
		internal static string UID_15 {
			get {
				return ResourceManager.GetString("UID_15", resourceCulture);
			}
		}
		internal static string UPLDFiles {
			get {
				return ResourceManager.GetString("UPLDFiles", resourceCulture);
			}
		}
		internal static string UsedSpace {
			get {
				return ResourceManager.GetString("UsedSpace", resourceCulture);
			}
		}
		internal static byte[] CalneTiaV1100EN {
			get {
				object obj = ResourceManager.GetObject("CalneTiaV1100EN", resourceCulture);
				return ((byte[])(obj));
			}
		}
		internal static string vConfirmation {
			get {
				return ResourceManager.GetString("vConfirmation", resourceCulture);
			}
		}
		internal static string vFault {
			get {
				return ResourceManager.GetString("vFault", resourceCulture);
			}
		}
		internal static string vFire {
			get {
				return ResourceManager.GetString("vFire", resourceCulture);
			}
		}
		internal static string vInputs {
			get {
				return ResourceManager.GetString("vInputs", resourceCulture);
			}
		}
		internal static string vIO1 {
			get {
				return ResourceManager.GetString("vIO1", resourceCulture);
			}
		}
		internal static string vIO2 {
			get {
				return ResourceManager.GetString("vIO2", resourceCulture);
			}
		}
		internal static string vIO3 {
			get {
				return ResourceManager.GetString("vIO3", resourceCulture);
			}
		}
		internal static string vOFF {
			get {
				return ResourceManager.GetString("vOFF", resourceCulture);
			}
		}
		internal static string vON {
			get {
				return ResourceManager.GetString("vON", resourceCulture);
			}
		}
		internal static string vOutputs {
			get {
				return ResourceManager.GetString("vOutputs", resourceCulture);
			}
		}
		internal static string vStartup {
			get {
				return ResourceManager.GetString("vStartup", resourceCulture);
			}
		}
		internal static string WrongDevice {
			get {
				return ResourceManager.GetString("WrongDevice", resourceCulture);
			}
		}
	}
}
