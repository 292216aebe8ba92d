// Stand-in for namespaces the scripts import but use nothing from (SWS, MarchingBytes, PathologicalGames, Unity Standard Assets input, Prime31 RestKit, Google Mobile Ads): one tiny type each.
namespace SWS { internal static class Placeholder { } }
namespace MarchingBytes { internal static class Placeholder { } }
namespace PathologicalGames { internal static class Placeholder { } }
namespace UnityStandardAssets.CrossPlatformInput { internal static class Placeholder { } }
namespace P31RestKit { internal static class Placeholder { } }
namespace GoogleMobileAds { internal static class Placeholder { } }
namespace GoogleMobileAds.Api { internal static class Placeholder { } }
namespace GoogleMobileAds.Common { internal static class Placeholder { } }
