using UnityEngine;

namespace GameModel
{
    public class OutCardEffect : MonoBehaviour
    {
        public Animator Animator;
        // Start is called before the first frame update
        void Start()
        {
        }
        // Update is called once per frame
        void Update()
        {
        }

        public void PlayEffect()
        {
            // Requires the Animator to have a trigger parameter named "play"; an unassigned
            // Animator throws here.
            Animator.SetTrigger("play");
        }
    }
}
