/*
 * Displays one player row. It passes the adapter's profile data to portrait, name and decoration
 * renderers taken from serialized objects, shows a new-message badge, and forwards selection state
 * and clicks. Renderer lookups go through a per-type cache. UpdateView must run before
 * SetIsSelected, because the selection renderer is given the adapter stored there.
 */
using System.Collections.Generic;
using Components.User;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;

namespace Components.UI.PlayerList
{
	public class PlayerListItemView : MonoBehaviour
	{
		[SerializeField, Header("渲染玩家头像的组件")]
		private Object portraitRendererObj;
		[SerializeField, Header("渲染玩家名称的组件")]
		private Object nameRendererObj;
		[SerializeField, Header("渲染玩家装饰的组件")]
		private Object decorationRendererObj;
		[Header("渲染选中效果的组件"), SerializeField]
		private Object onSelectEffectsObj;
		[Header("新消息数量的组件"), SerializeField]
		private GameObject newMessageObj;
		[Header("新消息数量文本的组件"), SerializeField]
		private Text newMessageText;
		
		[SerializeField]
		private Button buttonOnClick;
		
		private IUserInfoAdapter _userInfoAdapter;

		
		/// <summary>
		/// Looks a renderer up once per requested type and then reuses it. The cache is keyed only
		/// by type, so each interface must come from a single field. A null result is cached too,
		/// so a missing renderer is not looked up again.
		/// </summary>
		private T ParseComponent<T>(Object obj) where T : class
		{
			if (cachedComponents.TryGetValue(typeof(T), out var ret))
			{
				return ret as T;
			}

			ret = obj.ParseComponent<T>();
			cachedComponents.Add(typeof(T), ret);
			return ret as T;
		}
		
		public void UpdateView(IUserInfoAdapter userInfoAdapter)
		{
			_userInfoAdapter = userInfoAdapter;
			
			UserPropInfo propInfo = userInfoAdapter.PropInfo;
			
			ParseComponent<IPortraitRenderer>(portraitRendererObj)?.Show(propInfo);
			
			ParseComponent<INameRenderer>(nameRendererObj)?.Show(propInfo);
			
			ParseComponent<IDecorationRenderer>(decorationRendererObj)?.Show(userInfoAdapter);
			
			newMessageObj.SetActive(userInfoAdapter.NewMessageCount > 0);
			// The badge text is capped, so a count of 150 shows "99" while 5 shows "5". The badge
			// object itself is hidden when the count is zero.
			newMessageText.text = userInfoAdapter.NewMessageCount > 99 ? "99" : $"{userInfoAdapter.NewMessageCount}";
		}
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void Destroy()
		{
			ParseComponent<IPortraitRenderer>(portraitRendererObj)?.Destroy();
			ParseComponent<INameRenderer>(nameRendererObj)?.Destroy();
			ParseComponent<IDecorationRenderer>(decorationRendererObj)?.Destroy();
			ParseComponent<ISelectionStatusRenderer>(onSelectEffectsObj)?.Destroy();
			Destroy(gameObject);
		}

		private Dictionary<System.Type, object> cachedComponents = new Dictionary<System.Type, object>();
		public void SetIsSelected(bool isSelected)
		{
			ParseComponent<ISelectionStatusRenderer>(onSelectEffectsObj)?.Show(_userInfoAdapter, isSelected);
		}

		public void SetOnClickListener(UnityEngine.Events.UnityAction listener)
		{
			buttonOnClick.onClick.SetListener(listener);
		}
	}
}
