/*
 * Builds a bare avatar head on this object from a character's runtime data and hands its animation
 * to a separate controller. Make uses the configured head mesh and material when the runtime has
 * them, and the category default otherwise. It then adds the default eyes and eyelashes and
 * refreshes the avatar player with that set. Finally it removes the Animator on the object exposed
 * as avatar and assigns editorAnimator to the Animator on this object.
 */
using Cheers;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarEmotionMaker : MonoBehaviour
    {
        AvatarPlayer _avt;
        /// <summary>
        /// Finds the AvatarPlayer on this object, adds one if there is none, and caches the result.
        /// </summary>
        AvatarPlayer avatar
        {
            get
            {
                if (_avt != null)
                {
                    return _avt;
                }
                _avt = GetComponent<AvatarPlayer>();
                if (_avt != null)
                {
                    return _avt;
                }
                _avt = gameObject.AddComponent<AvatarPlayer>();
                return _avt;
            }
        }

        public AvatarCharacter character;


        public string headMesh = "head_0";
        public string headMat = "mat0";
       
        public RuntimeAnimatorController editorAnimator;
        
        [ClickMe]
        public void Make()
        {
            var runtime = AvatarRuntimeManager.Load(character);
            var hasModel = runtime.materials.HasMaterial(headMesh,  headMat);
            var items = new AvatarItemSet();
            AvatarMeshItem head;
            if (hasModel)
            {
                head = new AvatarMeshItem()
                {
                    category = AvatarCategory.Head,
                    meshId = headMesh,
                    matId = headMat,
                    character = character
                };
            }
            else
            {
                head = AvatarItemSet.DefaultCategoryItem(AvatarCategory.Head, runtime);
            }

            items.SetItem(head);
            items.SetItem(AvatarItemSet.DefaultCategoryItem(AvatarCategory.Eyes, runtime));
            items.SetItem(AvatarItemSet.DefaultCategoryItem(AvatarCategory.Eyelashes, runtime));
            
            
            // Leftover children are destroyed when the player is not valid, so Refresh builds on
            // an empty transform.
            if (!avatar.isValid && transform.childCount > 0)
                transform.DestroyChildren();

            avatar.Refresh(character, items, false);
            DestroyImmediate(avatar.avatar.GetComponent<Animator>());
            avatar.GetComponent<Animator>().runtimeAnimatorController = editorAnimator;
        }
    }
}
