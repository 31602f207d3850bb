/*
 * Fills one row of the top-ranks list with a rank's score and key. It marks the place either with
 * a badge material or with the rank number as text.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Assertions;

namespace Components.RankBoard {
    public class Match3DRankTopRankView : ModelingView<Rank> {
        [SerializeField] private TextMesh scoreTestMesh;
        [SerializeField] private TextMesh rankKeyTextMesh;
        [SerializeField] private MeshRenderer rankBadgeMeshRenderer;
        [SerializeField] private TextMesh rankTextMesh;
        [SerializeField] private GameObject rankBadgeGO;
        [SerializeField] private GameObject rankGO;
        [SerializeField] private Material[] topMaterials;

        public override Task UpdateView(Rank model) {
            scoreTestMesh.text = model.score.ToString();
            rankKeyTextMesh.text = model.rankKey;
            // Ranks 1 to topMaterials.Length get a badge, with rank r using topMaterials[r - 1].
            // With three materials, rank 4 and beyond show the number instead.
            if (model.rank > topMaterials.Length) {
                rankTextMesh.text = model.rank.ToString();
                rankBadgeGO.SetActive(false);
                rankGO.SetActive(true);
            }
            else {
                rankBadgeMeshRenderer.material = topMaterials[model.rank - 1];
                rankGO.SetActive(false);
                rankBadgeGO.SetActive(true);
            }
            
            return Task.CompletedTask;
        }
    }
}
