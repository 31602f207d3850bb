// Stand-in for UniTask's namespaces, which the code imports without using any type from them.
namespace Cysharp.Threading.Tasks { internal static class Anchor { } }
namespace UniRx.Async { internal static class Anchor { } }
