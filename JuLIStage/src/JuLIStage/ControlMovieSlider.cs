namespace JuLIStage
{
    /// <summary>The movie slider the main program's forms name JuLIStage.ControlMovieSlider is STATLibrary's.</summary>
    public class ControlMovieSlider : STATLibrary.Control.ControlMovieSlider { }
}
