/*
 * Moves an avatar with a NavMeshAgent to the destination in each model. UpdateView starts an async
 * move and returns at once. The move plays the walk mix and polls each frame until the agent has
 * its path and is within stopping distance or stopped. It then stops the agent and plays the idle
 * mix.
 */
using System.Threading.Tasks;
using Components.Avatar;
using Components.CharacterMovement;
using ViewComponents;
using ViewComponents.Async;
using UnityEngine;
using UnityEngine.AI;

namespace Components.NavMeshMovment.InputEvents
{
    public class AvatarMovementView : ModelingView<AvatarMovementView.Model>, IMovement
    {
        [SerializeField] private AvatarAnimMixConfig _walkAnim;
        [SerializeField] private AvatarAnimMixConfig _idleAnim;
        [SerializeField] private AvatarPlayer _avatar;
        [SerializeField] private NavMeshAgent _agent;
        public class Model
        {
            public Vector3 destination;
        }
        
        public override Task UpdateView(AvatarMovementView.Model model)
        {
            MoveToDestination(model.destination);
            return Task.CompletedTask;
        }


        /// <summary>
        /// Nothing awaits this async void method; a second model during a walk starts another loop,
        /// and each loop ends by playing idle.
        /// </summary>
        private async void MoveToDestination(Vector3 destination)
        {
            var moveModel = new MovementModel
            {
                destination = destination,
                moveAnim = _walkAnim.Build(),
                idleAnim = _idleAnim.Build()
            };
            
            await RequireMove(moveModel);
            RequireStop(moveModel);
        }

        public async Task RequireMove(MovementModel movementModel)
        {
            // If SetDestination fails the method returns immediately and the caller goes straight
            // to idle.
            if (_agent.SetDestination(movementModel.destination))
            {
                // The walk mix is only started when the agent is not already moving, so a new
                // destination mid-walk does not restart it.
                if (!IsAgentMoving())
                {
                    _avatar.anim.Play(movementModel.moveAnim, true);
                }
                _agent.isStopped = false;
                while (IsAgentMovingOrPending())
                {
                    await new WaitForEndOfFrame();
                }
            }
        }

        public void RequireStop(MovementModel movementModel)
        {
            _agent.isStopped = true;
            _avatar.anim.Play(movementModel.idleAnim, true);
        }

        private bool IsAgentMoving()
        {
            return _agent.remainingDistance > _agent.stoppingDistance && !_agent.isStopped;
        }

        private bool IsAgentMovingOrPending()
        {
            // pathPending keeps the loop alive right after SetDestination, while the path and
            // remainingDistance are still being computed.
            return IsAgentMoving() || _agent.pathPending;
        }
    }
}
