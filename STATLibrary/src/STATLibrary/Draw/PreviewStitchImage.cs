/*
 * Declares an internal class whose only member is a parameterless constructor.
 */
namespace STATLibrary.Draw
{
    class PreviewStitchImage
    {
        public PreviewStitchImage()
        {

        }
    }
}
