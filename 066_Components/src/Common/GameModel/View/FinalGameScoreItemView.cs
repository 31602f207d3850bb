/*
 * Renders one score row as a line of text cells under a root, each with its own preferred width.
 * Existing child cells are reused, surplus ones deactivated and missing ones created from the text
 * prefab, so a row can be updated repeatedly without rebuilding it. The style field is what
 * FinalGameScoreBoardView matches when picking a prefab.
 */
using System.Threading.Tasks;
using System;
using Nornerio.Bamboo.Utils;
using Components;
using UnityEngine;
using UnityEngine.UI;
namespace Common.GameModel.View
{
    public class FinalGameScoreItemView : ModelingView<FinalGameScoreItemView.Model>
    {
        [Serializable]
        public class Model
        {
            public string[] items;
            public Style style;
            public int[] itemSizes;
        }
        /// <summary>
        /// Invalid comes first, so it is the default value.
        /// </summary>
        public enum Style
        {
            Invalid,
            NormalLose,
            NormalWin,
            StrongLose,
            StrongWin,
        }

        [SerializeField]
        private Transform contentRoot;
        [SerializeField]
        private Text textPrefab;
        public Style style;
        public override Task UpdateView(Model model)
        {
            var cur = contentRoot.childCount;
            var keep = Mathf.Min(cur, model.items.Length);
            // With 5 children and 3 items, children 0 to 2 are updated and 3 and 4 hidden; with 2
            // children and 4 items, two cells are created.
            for(var i = 0; i < keep; i++)
            {
                UpdateLayout(contentRoot.GetChild(i), model.items[i], model.itemSizes.SafeGetWithDefault(i));
            }
            for(var i = keep; i < cur; i ++)
            {
                contentRoot.GetChild(i).GetComponent<Text>().gameObject.SetActive(false);
            }
            for (var i = cur; i < model.items.Length; i++)
            {
                UpdateLayout(Instantiate(textPrefab, contentRoot), model.items[i], model.itemSizes.SafeGetWithDefault(i));
            }

            return Task.CompletedTask;
        }

        private void UpdateLayout(Component comp, string content, int size)
        {
            // Reactivates cells hidden by an earlier, shorter update.
            comp.gameObject.SetActive(true);
            var text = comp.GetComponent<Text>();
            if (text != null)
            {
                text.text = content;
            }
            var layout = comp.GetComponent<LayoutElement>();
            if (layout != null)
            {
                layout.preferredWidth = size;
            }
        }
    }
}
