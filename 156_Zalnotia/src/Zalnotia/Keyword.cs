/*
 * Models an EDN keyword whose namespace is an F# option, where None is null; keywords with equal
 * names and namespace values compare and hash alike, so :a equals :a but not :user/a.
 */
using System;
using Microsoft.FSharp.Core;

namespace Zalnotia
{
    /// <summary>
    /// An EDN keyword: an optional namespace and a name, printed as :ns/name or :name.
    /// </summary>
    public sealed class Keyword : IEquatable<Keyword>
    {
        public FSharpOption<string> Namespace { get; }
        public string Name { get; }

        public Keyword(FSharpOption<string> ns, string name)
        {
            Namespace = ns;
            Name = name;
        }

        /// <summary>
        /// Namespace?.Value turns a None namespace into null, so two unqualified keywords are
        /// compared by name alone.
        /// </summary>
        public bool Equals(Keyword other) =>
            other != null && Name == other.Name && Namespace?.Value == other.Namespace?.Value;

        public override bool Equals(object obj) => Equals(obj as Keyword);

        public override int GetHashCode() => HashCode.Combine(Namespace?.Value, Name);

        public override string ToString() => Namespace == null ? ":" + Name : ":" + Namespace.Value + "/" + Name;
    }
}
