/*
 * Debug helpers that flatten a fiber tree into depth-tagged nodes and render it as indented text.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Nornerio.UI.React {
    public static class FiberPrinter {
        [ExcludeFromCodeCoverage]
        public static IEnumerable<(int, Fiber)> Walk(this Fiber root, int level = 0) {
            yield return (level, root);
            if (root.Child != null) {
                foreach (var child in root.Child.Walk(level + 1)) {
                    yield return child;
                }
            }

            if (root.Sibling != null) {
                foreach (var child in root.Sibling.Walk(level)) {
                    yield return child;
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public static string PrintTree(this Fiber root) {
            var str = new StringBuilder();
            foreach (var (depth, f) in root.Walk()) {
                // One space per depth level, e.g. a depth-2 node starts with two spaces before its
                // fields.
                for (int i = depth; i > 0; i--) {
                    str.Append(' ');
                }
                str.AppendLine($"{depth}, {f.Tag}, {f.Type}, {f.StateNode}");
            }

            return str.ToString();
        }
    }
}
