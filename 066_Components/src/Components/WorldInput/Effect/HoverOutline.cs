/*
 * Toggles outline highlighting when this object is hovered. While enabled, it registers with the
 * world input manager under its layer's name. Each hover notification turns its outlines on only
 * if the hovered listener is this instance, and off otherwise. With dynamic loading on, each hover
 * removes destroyed entries. When this is the target, it also rescans the root for enabled
 * renderers whose materials are all set and adds an outline component where one is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Effects.Outline;
using Components.EditorExtension;
using ReadmeAttribute = Components.EditorExtension.ReadmeAttribute;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.WorldInput.Effect
{
	public class HoverOutline : MonoBehaviour, IHoverListener 
	{
		[Readme("\r\n1. 自动添加Outline脚本并更新引用将从自动检索根结点向下检索所有挂载了Renderer组件的节点，为其添加Outline组件并更新高亮对象引用\r\n2. 勾选了是否需要动态加载网格后，悬浮时将会根据自动检索根结点动态添加Outline并更新高亮对象\r\n")]
		[SerializeField, ShowAs("自动检索根结点"),Components.Attributes.AllowNone, FormerlySerializedAs("targetRoot")]
		private GameObject _targetRoot;
		
		[SerializeField, ShowAs("是否需要动态加载网格")]
		private bool _dynamicRefMeshes;
		
		[SerializeField]
		[ShowAs("高亮对象"),FormerlySerializedAs("_outlineMeshes")]
		private List<Behaviour> _outlineRenderers = new List<Behaviour>();

		private const int _defOutlineColorId = 1;
		
		private void OnEnable()
		{
			App.WorldInputManager.RegisterLayer(LayerMask.LayerToName(gameObject.layer), this);
		}
		
		
		private void OnDisable()
		{
			App.WorldInputManager.UnregisterLayer(LayerMask.LayerToName(gameObject.layer), this);
			
			// Disabling also turns the outlines off, so none stay lit after the listener is
			// unregistered.
			SetHover(false);
		}

		private void UpdateOutlines()
		{
			if (!_targetRoot)
			{
				DebugWrapper.LogError("targetRoot未引用节点节点");
				return;
			}
			
			var renderers = _targetRoot.GetComponentsInChildren<Renderer>(true)
				.Where(r => r.enabled)
				.Where(r => r.sharedMaterials.All(m => m != null));
			
			_outlineRenderers =
				renderers.Select(m =>
					{
                        var outlineMesh = m.gameObject.GetComponent<OutlineComponent>();

						if (!outlineMesh)
						{
							outlineMesh = m.gameObject.AddComponent<OutlineComponent>();
							outlineMesh.color = _defOutlineColorId;
						}

						return outlineMesh;
					}
				).Concat(_outlineRenderers).Distinct().ToList();
		}

		public void OnHover(IHoverListener hl)
		{
			if (_dynamicRefMeshes)
			{
				_outlineRenderers.RemoveAll(ol => ol == null);

				if (ReferenceEquals(hl, this))
				{
					UpdateOutlines();
				}
			}
			
			SetHover(ReferenceEquals(hl, this));
		}

		public void SetHover(bool isShow)
		{
			_outlineRenderers.Where(t => t != null).ForEach(t => t.enabled = isShow);
		}

	}
}
