namespace Information
{
    /// <summary>
    /// The callbacks a host form hands to the library's sliders. A null callback is skipped,
    /// except SlideShowStatus and SlideShowChange, which a movie slider with the MOVIESLIDER
    /// sub-tag always calls.
    /// </summary>
    public partial class DelegateInfo
    {
        public delegate void SLIDER_INDEX_CHANGED(int tag, int subtag, int nvalue);
        public delegate void SLIDER_POSITION(double value, int tag);
        public delegate void IMAGE_LIST_SELECT_INDEX(int index);
        public delegate bool SLIDE_SHOW_STATUS();
        public delegate void SLIDE_SHOW_CHANGE(int index, bool bChange);

        /// <summary>ControlSlider: the value was chosen (click, key, mouse up).</summary>
        public SLIDER_INDEX_CHANGED SliderSelectIndexChanged = null;
        /// <summary>ControlSlider: the value moves while the knob is dragged.</summary>
        public SLIDER_INDEX_CHANGED SliderMoveIndexChanged = null;
        /// <summary>ControlMovieSlider2: a knob starts to move / moved to a value.</summary>
        public SLIDER_POSITION SliderMoveStart = null;
        public SLIDER_POSITION SliderMovePosition = null;
        /// <summary>ControlMovieSlider: the 0-based image to show.</summary>
        public IMAGE_LIST_SELECT_INDEX SliderImageListSelectIndex = null;
        /// <summary>ControlMovieSlider: whether a slide show is playing, and the jump it takes.</summary>
        public SLIDE_SHOW_STATUS SlideShowStatus = null;
        public SLIDE_SHOW_CHANGE SlideShowChange = null;

        public delegate void FORM_CLOSED(System.Windows.Forms.Control control);
        public delegate void SELECTED_POSITION_VIEW(string well);
        /// <summary>A child window (FormDataView, FormPlateMapEditor, FormPlateGraph) tells its opener it closed.</summary>
        public FORM_CLOSED FormClosed = null;
        /// <summary>FormDataView: a double click on the plate heat-map asks the opener to show that well.</summary>
        public SELECTED_POSITION_VIEW SelectedPositionView = null;
    }
}
