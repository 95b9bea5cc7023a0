/*
 * Holds fixed Point offsets per magnification, with 20X as the zero reference, and default numbers
 * for image matching.
 */
using System.Drawing;

namespace JuLIStage
{
     public static class C_MAGNIFICATIONDISTANCE
     {
          public static Point M20X = new Point(0, 0);
          public static Point M10X = new Point(-122, -63);
          public static Point M04X = new Point(-505, -139);
     }

     public class C_IMAGEMATCHPARAM
     {
          public int CompareSize = 80;
          public int CompareInterval = 5;
          public int SampleRate = 30;
     }
}
