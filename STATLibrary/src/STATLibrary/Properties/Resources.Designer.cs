namespace STATLibrary.Properties {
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("STATLibrary.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap _3D_Spheroid_off {
            get {
                object obj = ResourceManager.GetObject("_3D_Spheroid_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _3D_Spheroid_on {
            get {
                object obj = ResourceManager.GetObject("_3D_Spheroid_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string AdminPassword {
            get {
                return ResourceManager.GetString("AdminPassword", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap attached_cellcounting_off {
            get {
                object obj = ResourceManager.GetObject("attached_cellcounting_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap attached_cellcounting_on {
            get {
                object obj = ResourceManager.GetObject("attached_cellcounting_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chk_checked {
            get {
                object obj = ResourceManager.GetObject("chk_checked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chk_unchecked {
            get {
                object obj = ResourceManager.GetObject("chk_unchecked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string codec_error {
            get {
                return ResourceManager.GetString("codec_error", resourceCulture);
            }
        }

        internal static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        internal static string confluence_fail {
            get {
                return ResourceManager.GetString("confluence_fail", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap data_confluence_원 {
            get {
                object obj = ResourceManager.GetObject("data_confluence_원", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기1_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기1_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기1_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기1_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기1_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기1_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기2_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기2_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기2_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기2_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_건너뛰기2_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_건너뛰기2_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기1_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기1_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기1_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기1_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기1_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기1_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기2_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기2_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기2_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기2_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_빨리감기2_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_빨리감기2_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_일시정지_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_일시정지_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_일시정지_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_일시정지_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_일시정지_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_일시정지_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_재생_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_재생_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_재생_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_재생_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_재생_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_재생_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_정지_누르기전 {
            get {
                object obj = ResourceManager.GetObject("data_player_정지_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_정지_누른후 {
            get {
                object obj = ResourceManager.GetObject("data_player_정지_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_정지_비활성 {
            get {
                object obj = ResourceManager.GetObject("data_player_정지_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap data_player_화면_바_사각형 {
            get {
                object obj = ResourceManager.GetObject("data_player_화면_바_사각형", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Directory_Not_Found {
            get {
                return ResourceManager.GetString("Directory_Not_Found", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Fluorescence_gating_off {
            get {
                object obj = ResourceManager.GetObject("Fluorescence_gating_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Fluorescence_gating_on {
            get {
                object obj = ResourceManager.GetObject("Fluorescence_gating_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string FormMain_Button_Analyze {
            get {
                return ResourceManager.GetString("FormMain_Button_Analyze", resourceCulture);
            }
        }

        internal static string FormMain_UpdateNotExist {
            get {
                return ResourceManager.GetString("FormMain_UpdateNotExist", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap growth_curve_off {
            get {
                object obj = ResourceManager.GetObject("growth_curve_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap growth_curve_on {
            get {
                object obj = ResourceManager.GetObject("growth_curve_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap image_editor {
            get {
                object obj = ResourceManager.GetObject("image_editor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap image_editor2 {
            get {
                object obj = ResourceManager.GetObject("image_editor2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string impormProject_guide {
            get {
                return ResourceManager.GetString("impormProject_guide", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap loading1 {
            get {
                object obj = ResourceManager.GetObject("loading1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loading2 {
            get {
                object obj = ResourceManager.GetObject("loading2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loading3 {
            get {
                object obj = ResourceManager.GetObject("loading3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap matrix_movie {
            get {
                object obj = ResourceManager.GetObject("matrix_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap matrix_movie2 {
            get {
                object obj = ResourceManager.GetObject("matrix_movie2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string micrometer {
            get {
                return ResourceManager.GetString("micrometer", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap movie_area {
            get {
                object obj = ResourceManager.GetObject("movie_area", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap movie_maker {
            get {
                object obj = ResourceManager.GetObject("movie_maker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap movie_maker2 {
            get {
                object obj = ResourceManager.GetObject("movie_maker2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap movie_slide_but_act {
            get {
                object obj = ResourceManager.GetObject("movie_slide_but_act", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap movie_slide_but_nor {
            get {
                object obj = ResourceManager.GetObject("movie_slide_but_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string need_administrator_password {
            get {
                return ResourceManager.GetString("need_administrator_password", resourceCulture);
            }
        }

        internal static string newsoftware_infomation_message {
            get {
                return ResourceManager.GetString("newsoftware_infomation_message", resourceCulture);
            }
        }

        internal static string newsoftware_progress_message {
            get {
                return ResourceManager.GetString("newsoftware_progress_message", resourceCulture);
            }
        }

        internal static string newversion_check_message {
            get {
                return ResourceManager.GetString("newversion_check_message", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap plate_editor_off {
            get {
                object obj = ResourceManager.GetObject("plate_editor_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap plate_editor_on {
            get {
                object obj = ResourceManager.GetObject("plate_editor_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap preview_bg {
            get {
                object obj = ResourceManager.GetObject("preview_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap preview_bg2 {
            get {
                object obj = ResourceManager.GetObject("preview_bg2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap progress {
            get {
                object obj = ResourceManager.GetObject("progress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string restart_stage_software {
            get {
                return ResourceManager.GetString("restart_stage_software", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap scratch_off {
            get {
                object obj = ResourceManager.GetObject("scratch_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap scratch_on {
            get {
                object obj = ResourceManager.GetObject("scratch_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap scroll_상자 {
            get {
                object obj = ResourceManager.GetObject("scroll_상자", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap scroll_스크롤막대 {
            get {
                object obj = ResourceManager.GetObject("scroll_스크롤막대", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap single_movie {
            get {
                object obj = ResourceManager.GetObject("single_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap single_movie2 {
            get {
                object obj = ResourceManager.GetObject("single_movie2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step1_on_누르기전 {
            get {
                object obj = ResourceManager.GetObject("step1_on_누르기전", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step1_on_누른후 {
            get {
                object obj = ResourceManager.GetObject("step1_on_누른후", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap step1_on_비활성 {
            get {
                object obj = ResourceManager.GetObject("step1_on_비활성", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap train_movie {
            get {
                object obj = ResourceManager.GetObject("train_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap train_movie2 {
            get {
                object obj = ResourceManager.GetObject("train_movie2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WellHole {
            get {
                object obj = ResourceManager.GetObject("WellHole", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WellRect {
            get {
                object obj = ResourceManager.GetObject("WellRect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WellSlide {
            get {
                object obj = ResourceManager.GetObject("WellSlide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WellSlide2 {
            get {
                object obj = ResourceManager.GetObject("WellSlide2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Whle_intensity_pressed {
            get {
                object obj = ResourceManager.GetObject("Whle_intensity_pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap whole_intensity_level_on {
            get {
                object obj = ResourceManager.GetObject("whole_intensity_level_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wound_healing_off {
            get {
                object obj = ResourceManager.GetObject("wound_healing_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wound_healing_on {
            get {
                object obj = ResourceManager.GetObject("wound_healing_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 막대_가로_162x30_ {
            get {
                object obj = ResourceManager.GetObject("막대_가로_162x30_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 비활성원 {
            get {
                object obj = ResourceManager.GetObject("비활성원", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 원__29x30 {
            get {
                object obj = ResourceManager.GetObject("원__29x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 활성원 {
            get {
                object obj = ResourceManager.GetObject("활성원", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
