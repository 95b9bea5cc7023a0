using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Main
{
    /// <summary>The main window as Program.Main creates it (not shown, so InitializeThread stays unstarted).</summary>
    public class FormMainTests
    {
        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        static void MouseUp(Control c) =>
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

        // InitializeComponentPart4 places the protocol-option rows, panAFManualSet and panPlate's
        // controls, and wires their handlers: one control of each group is clicked through its event.
        [Fact]
        public void Part4PlacesAndWiresTheProtocolOptionControls()
        {
            string folder = TestFolder.Make();
            using (FormMain main = new FormMain(folder, folder, folder))
            {
                Control C(string name) => (Control)Field(main, name);
                object timelapse = Field(main, "m_TimelapseInfo");
                // The magnification and vessel InitializeThread sets up (a default plate) before the option rows are used.
                main.m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION((Global.CAMERATYPEMODE)Field(main, "m_cameraType"),
                    (Size)Field(main, "m_ScaleX04"), (Size)Field(main, "m_ScaleX10"), (Size)Field(main, "m_ScaleX20"));
                main.m_PreviewVesselInfo = new PREVIEWVESSELINFO(new PLATEINFO(), new Point(3404, -148943), CAMERA.CameraResolution,
                    new Size(1190, 952), (Size)Field(main, "m_PreviewWellSize"), (Size)Field(main, "m_PreviewPlateSize"), Global.VESSELTYPE.WELL96);

                Assert.Same(C("panZStackOption"), C("cmbZStackDepth").Parent);
                Assert.Same(C("panAFOption"), C("chkQuickAF").Parent);
                Assert.Same(C("panAFManualSet"), C("btnAFMemory").Parent);
                Assert.Same(C("panPlate"), C("picPlate").Parent);
                Assert.Same(C("panPlate"), C("btnVesselType").Parent);
                Assert.NotNull(C("chkOptionGFP").Parent);

                // Stitching row: separate channels.
                MouseUp(C("btnSeperateCh"));
                Assert.True((bool)Field(timelapse, "m_bSeperateCh"));
                // Z-stack row: the depth combo.
                ((ComboBox)C("cmbZStackDepth")).SelectedIndex = 2;
                Assert.Equal(3, (int)Field(timelapse, "m_nZStackDepth"));
                // Auto-focus options: quick AF.
                MouseUp(C("chkQuickAF"));
                Assert.True((bool)Field(timelapse, "m_bQuickModeAF"));
                // Manual focus.
                MouseUp(C("chkManualFocus"));
                Assert.True((bool)Field(timelapse, "m_bManualFocus"));
                // Image format: PNG takes the lock from the others.
                MouseUp(C("btnOptionPng"));
                Assert.True(((ControlButton)C("btnOptionPng")).m_bLock);
                Assert.False(((ControlButton)C("btnOptionJpeg")).m_bLock);
            }
        }
    }
}
