/*
 * Checks the core data library: parsers choose a concrete hyperlink, event, origin or appearance
 * type from a type field in LitJson data. A hub opens a link only with a registered opener for its
 * type, and authentication links compare by their message, follow-up links and action.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LitJson;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends.Events;
using Nornerio.CoreData.Pattern.Extends.Hyperlink;
using Xunit;

namespace Libraries.Tests
{
    public class CoreDataTests
    {
        /// <summary>
        /// Appends " opened" to the text, so the returned link shows that this opener ran.
        /// </summary>
        private sealed class EchoTextOpener : AHyperlinkOpener<TextHyperlink>
        {
            public override Task<TextHyperlink> OpenAsync(TextHyperlink hyperlink) =>
                Task.FromResult(new TextHyperlink { text = hyperlink.text + " opened" });
        }

        [Fact]
        public void ParsersPickTheConcreteTypeByItsIdField()
        {
            var parser = new TypeOnlyJsonParser();
            Assert.IsType<TextHyperlink>(HyperlinkParser.ParseJson(parser, JsonMapper.ToObject("{\"hyperlink/type\":\"hyperlink.type/text\"}")));
            Assert.IsType<PositionHyperlink>(HyperlinkParser.ParseJson(parser, JsonMapper.ToObject("{\"hyperlink/type\":\"hyperlink.type/position\"}")));
            Assert.IsType<UnknownHyperlink>(HyperlinkParser.ParseJson(parser, JsonMapper.ToObject("{\"hyperlink/type\":\"hyperlink.type/none-such\"}")));

            Assert.IsType<ServerRewardEventData>(ServerEventParser.ParseJson(parser, JsonMapper.ToObject("{\"event/type\":\"reward\"}")));
            // Event and origin types without their own class fall back to the base or default
            // type.
            Assert.IsType<ServerEventData>(ServerEventParser.ParseJson(parser, JsonMapper.ToObject("{\"event/type\":\"news\"}")));
            Assert.IsType<TaskGenerateOrigin>(GenerateOriginParser.ParseJson(parser, JsonMapper.ToObject("{\"type\":\"task\"}")));
            Assert.IsType<DefaultGenerateOrigin>(GenerateOriginParser.ParseJson(parser, JsonMapper.ToObject("{\"type\":\"other\"}")));
            Assert.IsType<FromSeedAppearance>(ServerEventButtonAppearanceParser.ParseJson(parser, JsonMapper.ToObject("{\"appearance/source\":\"appearance.source/seed\"}")));
            Assert.Null(ServerEventButtonAppearanceParser.ParseJson(parser, JsonMapper.ToObject("{\"appearance/source\":\"appearance.source/other\"}")));
        }

        [Fact]
        public async Task HubOpensALinkWithTheOpenerOfItsExactType()
        {
            var hub = new HyperlinkOpenerHub();
            hub.RegisterOpener(new EchoTextOpener());

            var opened = await hub.OpenAsync(new TextHyperlink { text = "hello" });
            // Equal passes because text links with the same text compare equal, even though they
            // are separate instances.
            Assert.Equal(new TextHyperlink { text = "hello opened" }, opened);
            Assert.NotEqual<IHyperlink>(new TextHyperlink { text = "hello opened" }, new UrlHyperlink());
            // With no opener registered for UrlHyperlink, IsSupport is false and OpenAsync returns
            // null rather than a task.
            Assert.False(hub.IsSupport(new UrlHyperlink()));
            Assert.Null(hub.OpenAsync(new UrlHyperlink()));
        }

        [Fact]
        public void AuthenticationLinksAreEqualOnlyWithTheSameFollowUpsSoEqualOnesHashAlike()
        {
            var then = new IHyperlink[] { new TextHyperlink { text = "done" } };
            System.Action done = () => { };
            AuthenticationHyperlink Link(IHyperlink[] open, System.Action action) =>
                new AuthenticationHyperlink { Message = "verify", ButtonMessage = "ok", CompleteOpen = open, CompleteAction = action };
            // Contains in a HashSet works only if equal links also give equal hash codes.
            Assert.Contains(Link(then, done), new HashSet<IHyperlink> { Link(then, done) });
            // A fresh array holding an equal link makes the links unequal, and so does a different
            // delegate (next line).
            Assert.NotEqual(Link(then, done), Link(new IHyperlink[] { new TextHyperlink { text = "done" } }, done));
            Assert.NotEqual(Link(then, done), Link(then, () => { }));
        }
    }
}
