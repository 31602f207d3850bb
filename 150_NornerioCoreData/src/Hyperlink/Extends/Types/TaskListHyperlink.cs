/*
 * A task-list hyperlink whose only data is an array of task ids, compared element by element for
 * both equality and hashing.
 */
using System.Linq;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class TaskListHyperlink : AHyperlink {
        [CommField("task-list/app-names")]
        public string[] TaskIds;

        public TaskListHyperlink() {
            Type = HyperlinkType.TaskList;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((TaskListHyperlink) obj);
        }

        private bool Equals(TaskListHyperlink other) {
            // A null array equals only another null array. A non-null one needs the same length
            // and the same string at each index, so order matters.
            if (TaskIds == null) return other.TaskIds == null;

            return !(other.TaskIds == null || TaskIds.Length != other.TaskIds.Length) &&
                   !TaskIds.Where((t, i) => t != other.TaskIds[i]).Any();
        }

        public override int GetHashCode() {
            unchecked {
                // Null and empty arrays both hash to 0; otherwise ["a","b"] gives hash(a) * 397 ^
                // hash(b).
                if ((TaskIds?.Length ?? 0) == 0) return 0;

                var hash = TaskIds[0].GetHashCode();
                foreach (var t in TaskIds.Skip(1)) {
                    hash = (hash * 397) ^ t.GetHashCode();
                }

                return hash;
            }
        }
    }
}
