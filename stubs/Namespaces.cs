// Stand-in for namespaces the scripts import but use nothing from (SWS, MarchingBytes, PathologicalGames, Unity Standard Assets input, Prime31 RestKit, Google Mobile Ads): declared empty, as stubs/ and src/ compile together.
namespace SWS { }
namespace MarchingBytes { }
namespace PathologicalGames { }
namespace UnityStandardAssets.CrossPlatformInput { }
namespace P31RestKit { }
namespace GoogleMobileAds.Api { }
namespace GoogleMobileAds.Common { }
