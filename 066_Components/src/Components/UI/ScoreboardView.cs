/*
 * Shows a row of scores with optional shadow copies behind them. Showing scores also activates the
 * board.
 */
using UnityEngine;

namespace Components.UI
{
    public class ScoreboardView : MonoBehaviour
    {
        [SerializeField]
        private NumberView[] vScores;

        [SerializeField]
        private NumberView[] vScoreShadows;

        [SerializeField]
        private GameObject goActive;

        public void Show(bool show)
        {
            goActive.SetActive(show);
        }

        public void Show(int[] scores)
        {
            // Int scores are widened to long and sent through the long overload.
            Show(System.Array.ConvertAll(scores, s => (long)s));
        }

        public void Show(long[] scores)
        {
            Show(true);

            // Only as many views as both lengths allow are filled; with 3 scores and 4 views, the
            // fourth view keeps its old value.
            int count = Mathf.Min(scores.Length, vScores.Length);
            for (int i = 0; i < count; ++i)
            {
                vScores[i].Show(scores[i]);
                
                // Shadow views are optional for each index.
                if (i < vScoreShadows.Length)
                {
                    vScoreShadows[i].Show(scores[i]);
                }
            }
        }

        public void Clear()
        {
            for (int i = 0; i < vScores.Length; ++i)
            {
                vScores[i].Clear();

                if (i < vScoreShadows.Length)
                {
                    vScoreShadows[i].Clear();
                }
            }
        }

	    public void SetColor(int index, Color[] colors)
	    {
		    vScores[index].SetColor(colors);
	    }

	    public void SetFontSize(int index, int size)
	    {
		    vScores[index].text.fontSize = size;
		    // The shadow text is 5 points larger than the main text; for example, 30 gives 35.
		    vScoreShadows[index].text.fontSize = size+5;
	    }
    }
}
