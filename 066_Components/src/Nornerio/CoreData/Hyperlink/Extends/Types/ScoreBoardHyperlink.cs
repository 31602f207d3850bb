using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 计分板：标题、说明、表格内容和按钮
    /// </summary>
    public class ScoreBoardHyperlink : AHyperlink {
        public enum Style {
            [UnknownField]
            [CommField("score-board.style/normal")]
            Normal = 0,

            [CommField("score-board.style/win")]
            Win = 1,

            [CommField("score-board.style/lose")]
            Lose = 2,

            [CommField("score-board.style/win-strong")]
            StrongWin = 3,

            [CommField("score-board.style/lose-strong")]
            StrongLose = 4,
        }

        public class Row {
            [CommField("style")]
            public Style style;

            [CommField("cells")]
            public string[] cells;
        }

        public class Content {
            [CommField("headers")]
            public string[] headers;

            [CommField("rows")]
            public Row[] rows;

            [CommField("sizes")]
            public int[] sizes;
        }

        public class Interaction : PropertyInteraction {
        }

        [CommField("score-board/title")]
        public string title;

        [CommField("score-board/description")]
        public string description;

        [CommField("score-board/style")]
        public Style style;

        /// <summary>
        /// 成绩所属的用户名
        /// </summary>
        [CommField("score-board/model")]
        public string model;

        [CommField("score-board/host")]
        public string host;

        [CommField("score-board/content")]
        public Content content;

        [CommField("score-board/interactions")]
        public Interaction[] interactions;

        public ScoreBoardHyperlink() {
            Type = HyperlinkType.ScoreBoard;
        }
    }
}
