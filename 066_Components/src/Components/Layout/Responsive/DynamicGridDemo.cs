/*
 * Demo component with two context-menu actions. Create instantiates three cards into a
 * ResponsiveGrid: the first keeps the prefab's range, and the other two sit at cells (1,1) and
 * (2,2). Clear destroys them all through the grid.
 */
using UnityEngine;

namespace Components.Layout.Responsive
{
    public class TestCard : GridCard
    {

    }
    
    public class TestDynamicCard : MonoBehaviour
    {
        public TestCard cardPrefab;
        public ResponsiveGrid grid;

        [ContextMenu("Create")]
        public void CreateCards()
        {
            var card = Instantiate(cardPrefab);
            grid.AddCard(card);

            for (int i = 1; i <= 2; i++)
            {
                card = Instantiate(cardPrefab);
                grid.AddCard(card, new CellRange(i, i, 1, 1));
            }
        }

        [ContextMenu("Clear")]
        public void RemoveCards()
        {
            grid.Clear();
        }
    }
}
