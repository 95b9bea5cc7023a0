// Stand-in for the enums of the OpenCvSharp 2.x C API: only the members the project uses, with the C API's values
// (which are also OpenCV 4's, so they are handed on to OpenCvSharp4 by cast).
namespace OpenCvSharp
{
    public enum BitDepth { U8 = 8, F32 = 32 }
    public enum MatrixType { U8C1 = 0, U8C3 = 16 }
    public enum ColorConversion { BgrToGray = 6, GrayToBgr = 8, GrayToRgb = 8 }
    public enum SmoothType { Gaussian = 2, Median = 3 }
    public enum Interpolation { Linear = 1, Cubic = 2 }
    public enum ThresholdType { Binary = 0, Otsu = 8 }
    public enum AdaptiveThresholdType { GaussianC = 1 }
    public enum ElementShape { Cross = 1, Ellipse = 2 }
    public enum ContourRetrieval { External = 0, List = 1, CComp = 2 }
    public enum ContourChain { ApproxSimple = 2 }
    public enum ApproxPolyMethod { DP = 0 }
    public enum SeqType { EltypePoint = 12 }
    public enum MatchTemplateMethod { SqDiff = 0, SqDiffNormed = 1, CCorrNormed = 3, CCoeffNormed = 5 }
    public enum LineType { Link8 = 8 }
    public enum FlipMode { X = 0 }
    public enum DFTFlag { Forward = 0 }
    public enum ApertureSize { Size3 = 3 }
    public enum FourCC { XVID = 'X' | ('V' << 8) | ('I' << 16) | ('D' << 24) }
}
