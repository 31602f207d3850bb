// Stand-in for EasyButtons' namespace, which the code imports without using any type from it.
namespace EasyButtons { internal static class Anchor { } }
