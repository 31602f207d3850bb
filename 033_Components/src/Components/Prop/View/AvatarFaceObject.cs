/*
 * Shows an avatar-face prop. The face id comes from the first avatarFace item seed of a reward, or
 * from the first reward of a property that has one. That id picks a gender-tinted material for one
 * renderer, and the face drawing is handed to a delegate object.
 */
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Nornerio.CoreData.Prop;
using System;
using System.Linq;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;

namespace Components.Prop.View
{
    public class AvatarFaceObject : PropAndRewardObject
    {
        public interface IRenderDelegate
        {
            void RenderFace(Renderer renderer, string faceId);
        }

        [SerializeField] private UnityEngine.Object faceRendererDelegate;
        [SerializeField] private MeshRenderer faceRenderer;

        [SerializeField] private MeshRenderer genderRenderer;
        [SerializeField] private string genderColorName;
        [SerializeField] private Color[] genderColor;

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            SetById(GetFaceIdInReward(reward));
        }

        private string GetFaceIdInReward(PropertyReward reward)
        {
            // Only a seed that is both of avatarFace type and a UserSimpleItemSeed counts; with
            // none the id is null.
            var item = reward.GetSafeItemSeeds().FirstOrDefault(s => s.Type == StoredItemType.avatarFace && s is UserSimpleItemSeed);
            return (item as UserSimpleItemSeed)?.Id;
        }

        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);

            var faceId = prop.rewards.Select(GetFaceIdInReward).FirstOrDefault(id => id != null);
            SetById(faceId);
        }

        private void SetById(string id)
        {
            // A null id leaves both renderers unchanged.
            if (id != null)
            {
                // Ids beginning with maleGeneric take index 0 and all others index 1, so
                // genderColor needs at least two entries.
                var genderIndex = id.StartsWith("maleGeneric") ? 0 : 1;

                // The callback sets the gender color on the material the cache returns for this
                // index, and that material then replaces the renderer's shared material.
                var mat = MaterialCacheMgr.Get("avatar_face_prop_gender").GetCachedMat(genderRenderer.sharedMaterial, genderIndex.ToString(), (m) =>
                {
                    m.SetColor(genderColorName, genderColor[genderIndex]);
                });
                genderRenderer.sharedMaterial = mat;

                faceRendererDelegate.ParseComponent<IRenderDelegate>().RenderFace(faceRenderer, id);
            }
        }
    }
}
