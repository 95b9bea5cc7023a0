// The main program's strongly-typed resources (ResourceManager "JuLIStage.Properties.Resources"), in the form the
// resource designer writes; the entries are in Resources.resx beside this file.
namespace JuLIStage.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JuLIStage.Properties.Resources", typeof(Resources).Assembly);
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

        internal static global::System.Drawing.Bitmap __누르기전__34x34_ {
            get {
                object obj = ResourceManager.GetObject("__누르기전__34x34_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap __누른후__34x34_ {
            get {
                object obj = ResourceManager.GetObject("__누른후__34x34_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string AdminPassword {
            get {
                return ResourceManager.GetString("AdminPassword", resourceCulture);
            }
        }

        internal static string AdminPassword2 {
            get {
                return ResourceManager.GetString("AdminPassword2", resourceCulture);
            }
        }

        internal static string app_config {
            get {
                return ResourceManager.GetString("app_config", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap bootimg {
            get {
                object obj = ResourceManager.GetObject("bootimg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap calibration_bg {
            get {
                object obj = ResourceManager.GetObject("calibration_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap chr_type_2_off {
            get {
                object obj = ResourceManager.GetObject("chr_type_2_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_act {
            get {
                object obj = ResourceManager.GetObject("data_act", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_bg {
            get {
                object obj = ResourceManager.GetObject("data_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_confluence_원 {
            get {
                object obj = ResourceManager.GetObject("data_confluence_원", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_folderlist_popup1 {
            get {
                object obj = ResourceManager.GetObject("data_folderlist_popup1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_folderlist_popup2 {
            get {
                object obj = ResourceManager.GetObject("data_folderlist_popup2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_folderlist_popup3 {
            get {
                object obj = ResourceManager.GetObject("data_folderlist_popup3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_inact {
            get {
                object obj = ResourceManager.GetObject("data_inact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_nor {
            get {
                object obj = ResourceManager.GetObject("data_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_overray__비활성 {
            get {
                object obj = ResourceManager.GetObject("data_overray__비활성", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_overray_꺼짐 {
            get {
                object obj = ResourceManager.GetObject("data_overray_꺼짐", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_overray_켜짐 {
            get {
                object obj = ResourceManager.GetObject("data_overray_켜짐", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_일시정지_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_일시정지_누르기전", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_일시정지_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_일시정지_누른후", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_재생_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_재생_누르기전", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_재생_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_재생_누른후", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_정지_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_정지_누르기전", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap data_player_화면_바 {
            get {
                object obj = ResourceManager.GetObject("data_player_화면_바", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap desk_background {
            get {
                object obj = ResourceManager.GetObject("desk_background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap desk_background2 {
            get {
                object obj = ResourceManager.GetObject("desk_background2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap disk {
            get {
                object obj = ResourceManager.GetObject("disk", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down2 {
            get {
                object obj = ResourceManager.GetObject("down2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down2_ina {
            get {
                object obj = ResourceManager.GetObject("down2_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down2_nor {
            get {
                object obj = ResourceManager.GetObject("down2_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down_ina {
            get {
                object obj = ResourceManager.GetObject("down_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap down_nor {
            get {
                object obj = ResourceManager.GetObject("down_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] dxwebsetup {
            get {
                object obj = ResourceManager.GetObject("dxwebsetup", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap FocusInfoBg {
            get {
                object obj = ResourceManager.GetObject("FocusInfoBg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string FtpPassword {
            get {
                return ResourceManager.GetString("FtpPassword", resourceCulture);
            }
        }

        internal static string FtpUserName {
            get {
                return ResourceManager.GetString("FtpUserName", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap left_ina {
            get {
                object obj = ResourceManager.GetObject("left_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap left_nor {
            get {
                object obj = ResourceManager.GetObject("left_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap loading2 {
            get {
                object obj = ResourceManager.GetObject("loading2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap loading_21 {
            get {
                object obj = ResourceManager.GetObject("loading_21", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap loading_wheel {
            get {
                object obj = ResourceManager.GetObject("loading_wheel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap main_bg {
            get {
                object obj = ResourceManager.GetObject("main_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap main_bg2 {
            get {
                object obj = ResourceManager.GetObject("main_bg2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] Microsoft_DirectX {
            get {
                object obj = ResourceManager.GetObject("Microsoft_DirectX", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Microsoft_DirectX_AudioVideoPlayback {
            get {
                object obj = ResourceManager.GetObject("Microsoft_DirectX_AudioVideoPlayback", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap numPad {
            get {
                object obj = ResourceManager.GetObject("numPad", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap option_act {
            get {
                object obj = ResourceManager.GetObject("option_act", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap option_inact {
            get {
                object obj = ResourceManager.GetObject("option_inact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap option_nor {
            get {
                object obj = ResourceManager.GetObject("option_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap panDataInfomation {
            get {
                object obj = ResourceManager.GetObject("panDataInfomation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap panProtocolOption {
            get {
                object obj = ResourceManager.GetObject("panProtocolOption", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap panSubControlBg1 {
            get {
                object obj = ResourceManager.GetObject("panSubControlBg1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap panSubControlBg2 {
            get {
                object obj = ResourceManager.GetObject("panSubControlBg2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap pe_background {
            get {
                object obj = ResourceManager.GetObject("pe_background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap popup_bg {
            get {
                object obj = ResourceManager.GetObject("popup_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap preview_act {
            get {
                object obj = ResourceManager.GetObject("preview_act", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap preview_bg {
            get {
                object obj = ResourceManager.GetObject("preview_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap preview_bg2 {
            get {
                object obj = ResourceManager.GetObject("preview_bg2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap preview_inact {
            get {
                object obj = ResourceManager.GetObject("preview_inact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap preview_nor {
            get {
                object obj = ResourceManager.GetObject("preview_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap progress {
            get {
                object obj = ResourceManager.GetObject("progress", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap right_ina {
            get {
                object obj = ResourceManager.GetObject("right_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap right_nor {
            get {
                object obj = ResourceManager.GetObject("right_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] SelvaTo_Recoder {
            get {
                object obj = ResourceManager.GetObject("SelvaTo_Recoder", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap setting_act {
            get {
                object obj = ResourceManager.GetObject("setting_act", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap setting_inact {
            get {
                object obj = ResourceManager.GetObject("setting_inact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap setting_nor {
            get {
                object obj = ResourceManager.GetObject("setting_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string software_oldpath {
            get {
                return ResourceManager.GetString("software_oldpath", resourceCulture);
            }
        }

        internal static string software_path {
            get {
                return ResourceManager.GetString("software_path", resourceCulture);
            }
        }

        internal static string SoftwareVersion {
            get {
                return ResourceManager.GetString("SoftwareVersion", resourceCulture);
            }
        }

        internal static byte[] STATLibrary {
            get {
                object obj = ResourceManager.GetObject("STATLibrary", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap step1_on_누르기전 {
            get {
                object obj = ResourceManager.GetObject("step1_on_누르기전", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap type_1_off {
            get {
                object obj = ResourceManager.GetObject("type_1_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap type_1_on {
            get {
                object obj = ResourceManager.GetObject("type_1_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap type_2_off {
            get {
                object obj = ResourceManager.GetObject("type_2_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap type_2_on {
            get {
                object obj = ResourceManager.GetObject("type_2_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up2 {
            get {
                object obj = ResourceManager.GetObject("up2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up2_ina {
            get {
                object obj = ResourceManager.GetObject("up2_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up2_nor {
            get {
                object obj = ResourceManager.GetObject("up2_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up_ina {
            get {
                object obj = ResourceManager.GetObject("up_ina", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap up_nor {
            get {
                object obj = ResourceManager.GetObject("up_nor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap updown {
            get {
                object obj = ResourceManager.GetObject("updown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap updown2 {
            get {
                object obj = ResourceManager.GetObject("updown2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap versioncheck_off {
            get {
                object obj = ResourceManager.GetObject("versioncheck_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap versioncheck_on {
            get {
                object obj = ResourceManager.GetObject("versioncheck_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap vessel_type_배경 {
            get {
                object obj = ResourceManager.GetObject("vessel_type_배경", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WellHole {
            get {
                object obj = ResourceManager.GetObject("WellHole", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WellSlide2 {
            get {
                object obj = ResourceManager.GetObject("WellSlide2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap x_누르기전__34x34_ {
            get {
                object obj = ResourceManager.GetObject("x_누르기전__34x34_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap x_누른후__34x34_ {
            get {
                object obj = ResourceManager.GetObject("x_누른후__34x34_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap 막대_가로_162x30_ {
            get {
                object obj = ResourceManager.GetObject("막대_가로_162x30_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap 막대_세로_29x111_ {
            get {
                object obj = ResourceManager.GetObject("막대_세로_29x111_", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap 활성원 {
            get {
                object obj = ResourceManager.GetObject("활성원", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
