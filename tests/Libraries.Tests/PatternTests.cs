/*
 * Checks that the prop pull pattern and the EdnHelper builders print EDN text that Edn.Parse reads
 * back unchanged. Nested pulls print as maps from a key to a vector of sub-keys.
 */
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Zalnotia;
using Xunit;

namespace Libraries.Tests
{
    public class PatternTests
    {
        [Fact]
        public void PropertyPullPatternIsBuiltAsEdnText()
        {
            // ToString of the pattern is the EDN vector text; the asserts look for fragments
            // inside it, not the whole text.
            var text = PropPullPattern.PropertyAllKeysToPull().ToString();

            Assert.StartsWith("[:prop/", text);
            Assert.Contains(" {:prop/seed [:seed/id]} ", text);
            Assert.Contains(" {:prop/owner [:user/name]} ", text);
            Assert.Contains("{:prop/limit [:limit/bet-range :limit/games :limit/description]}", text);
            // Parsing and printing again gives the same text, so the printing is already in the
            // form the parser produces.
            Assert.Equal(text, Edn.Parse(text).ToString());
        }

        [Fact]
        public void HelpersDropNullsAndPrintValuesAsEdn()
        {
            // The null inside Vector is dropped, while Edn.ENull stays and prints as nil, so four
            // items remain. The float prints as 1.0, the uuid pair gets a #uuid tag, and the
            // string's quotes and newline are escaped.
            var map = Edn.MapOf(
                EdnHelper.KwStrPair("event/message", "say \"hi\"\n"),
                EdnHelper.KwUuidPair("prop/id", "0f8fad5b-d9cb-469f-a165-70867728950e"),
                EdnHelper.Pair(EdnHelper.ParseKw("name"), EdnHelper.Vector(Edn.NewEInteger(2), null, Edn.NewEFloat(1), Edn.NewEBool(true), Edn.ENull)));

            Assert.Equal("{:event/message \"say \\\"hi\\\"\\n\", :prop/id #uuid \"0f8fad5b-d9cb-469f-a165-70867728950e\", :name [2 1.0 true nil]}", map.ToString());
            // The parsed value equals the built map, so Edn values compare by structure, not by
            // reference.
            Assert.Equal(map, Edn.Parse(map.ToString()));
        }
    }
}
