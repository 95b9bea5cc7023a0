// The OpenCvSharp namespaces that project files import but take nothing from: OpenCvSharp.Blob (2.x),
// OpenCvSharp.CPlusPlus (2.x), OpenCvSharp.Internal and OpenCvSharp.Internal.Vectors (4.x). Each needs one type
// to exist for the `using` lines to compile; these hold nothing.
namespace OpenCvSharp.Blob { internal static class NamespaceMarker { } }
namespace OpenCvSharp.CPlusPlus { internal static class NamespaceMarker { } }
namespace OpenCvSharp.Internal { internal static class NamespaceMarker { } }
namespace OpenCvSharp.Internal.Vectors { internal static class NamespaceMarker { } }
