// Stand-in for the namespaces the game names only in `using` lines (MiniJSON, MasterAudio, Unity Assets' iOS kit,
// Play Games' BasicApi): a namespace exists only with a type in it, so each holds one unused placeholder.
namespace MiniJSON { internal static class Placeholder { } }
namespace DarkTonic.MasterAudio { internal static class Placeholder { } }
namespace UnionAssets.FLE { internal static class Placeholder { } }
namespace UnionAssets.FLE.iOS.GameKit { internal static class Placeholder { } }
namespace GooglePlayGames.BasicApi { internal static class Placeholder { } }
