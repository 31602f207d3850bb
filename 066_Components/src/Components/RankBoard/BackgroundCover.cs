/*
 * Shows one shared cover whenever any of the target panels is active. Each target gets a
 * BackgroundCoverListener whose enable and disable both call UpdateCover. The close button
 * deactivates every target, and through those listeners that hides the cover too.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class BackgroundCover : MonoBehaviour
    {
        [SerializeField] private GameObject[] targets;
        [SerializeField] private Button closeBtn;

        void Awake()
        {
            foreach (var target in targets)
            {
                var listener = target.AddComponent<BackgroundCoverListener>();
                listener.OnShow = UpdateCover;
                listener.OnHide = UpdateCover;
            }

            closeBtn.onClick.AddListener(() =>
            {
                foreach (var target in targets)
                {
                    target.SetActive(false);
                }
            });

            gameObject.SetActive(false);
        }

        void UpdateCover()
        {
            // Scans from the end so the last active entry in the array wins; its array index
            // becomes this object's sibling index.
            for (int i = targets.Length - 1; i >= 0; i--)
            {
                if (targets[i].activeSelf)
                {
                    transform.SetSiblingIndex(i);
                    gameObject.SetActive(true);
                    return;
                }
            }

            gameObject.SetActive(false);
        }
    }
}
