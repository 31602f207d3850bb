/*
 * Adapts a list of user adapters to a recycling list view and tracks which positions are selected.
 * Create stores the data, builds a selection strategy from the selection method and initialises
 * the layout. Binding a row shows its data and current selection, then wires a click that toggles
 * that index, redraws each affected visible row and raises SelectionChanged. Selections are stored
 * as list indices, so they point into the data passed to Create and are dropped by the next Create
 * or by Destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.User;
using Nornerio.Bamboo;
using Nornerio.CoreData.User;
using UI.Extensions.RecyclerView;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.UI.PlayerList
{
	public class PlayerListView : RecyclerView<PlayerListView.Holder, PlayerListItemView>.Adapter
	{
		#region ViewHolder
		public class Holder : RecyclerView<Holder, PlayerListItemView>.ViewHolder
		{
			public Holder(PlayerListItemView listItemViewView) : base(listItemViewView)
			{
			}

			protected override void Show(PlayerListItemView listItemViewView)
			{
				listItemViewView.Show();
			}

			protected override void Hide(PlayerListItemView listItemViewView)
			{
				listItemViewView.Hide();
			}

			protected override void Destroy()
			{
				ItemView.Destroy();
			}
		}
		#endregion

		#region Fields
		[SerializeField]
		private HorizontalOrVerticalLayoutHolder.LayoutParams layoutParams;
		[SerializeField]
		private ScrollRect scrollRect;
		[SerializeField]
		private RectTransform parentRect;
		
		[SerializeField]
		private PlayerListItemView listItemViewPrefab;
		
		/// <summary>
		/// 数据源
		/// </summary>
		private IList<IUserInfoAdapter> data;
		/// <summary>
		/// 选中记录
		/// </summary>
		private IToggle<int> selections;

		private int viewPortSize;

		#endregion
		
		#region RecyclerView.Adapter
		public override PlayerListItemView OnCreateViewHolder()
		{
			return Instantiate(listItemViewPrefab);
		}

		public override void OnBindViewHolder(Holder holder, int i)
		{
			holder.ItemView.UpdateView(data[i]);
			
			// 默认按照当前的selection更新
			holder.ItemView.SetIsSelected(selections.IsSelected(i));
			// A click toggles index i, and the toggle returns every index whose state changed. For
			// example, with 2 selected under single selection, clicking 5 returns 2 and 5, and
			// both attached rows are redrawn. Rows not attached to a holder are left alone and
			// pick up their state when next bound.
			holder.ItemView.SetOnClickListener(() =>
			{
				// 清除保存的selection Index
				ToggleSelection(i).ToArray().ForEach(index =>
				{
					// 再手动重置isSelected
					TryGetAttachedViewHolderForPosition(index)?.SetIsSelected(selections.IsSelected(index));
				});

				OnSelectionChanged();
			});
		}

		public override int GetItemCount()
		{
			// Returns zero before Create and after Destroy, when data is null.
			return data?.Count ?? 0;
		}

		public override int GetViewPortSize()
		{
			return viewPortSize;
		}
		#endregion

		public void Create(IList<IUserInfoAdapter> data, int showCount, Vector2 elementSize,
			bool enableScroll, SelectionMethod selectionMethod)
		{
			this.data = data;
			// A new toggle is built each time, so earlier selections are discarded. The value -1
			// is the no-selection marker for single selection and never matches a list index.
			this.selections = BuildToggle(selectionMethod, -1);
			viewPortSize = showCount;

			scrollRect.onValueChanged.SetListener(OnScrollPositionChanged);
			scrollRect.enabled = enableScroll;

			Init(new HorizontalOrVerticalLayoutHolder(
				layoutParams, scrollRect, parentRect, elementSize, showCount, data.Count), this);
		}

		public void Destroy()
		{
			data = null;
			selections = null;
			scrollRect.onValueChanged.RemoveAllListeners();
			Clear();
		}

		#region Builder
		/// <summary>
		/// Any method other than Single or Multiple yields EmptyToggle. Under it, clicks select
		/// nothing but still raise SelectionChanged.
		/// </summary>
		private IToggle<T> BuildToggle<T>(SelectionMethod selectionMethod, T invalid) where T : IEquatable<T>
		{
			if (selectionMethod == SelectionMethod.Single)
			{
				return new SingleToggle<T>(invalid);
			}

			if (selectionMethod == SelectionMethod.Multiple)
			{
				return new MultiToggle<T>();
			}

			return new EmptyToggle<T>();
		}
		#endregion

		#region MonoBehaviour API
		/// <summary>
		/// 接收筛选结果的delegate
		/// </summary>
		public Action SelectionChanged { get; set; }
		
		private void OnSelectionChanged()
		{
			SelectionChanged?.Invoke();
		}
		
		/// <summary>
		/// 当卷轴发生变化的时候
		/// </summary>
		public Action ScrollPositionChanged { get; set; }
		private void OnScrollPositionChanged(Vector2 _)
		{
			UpdateScrap();
			ScrollPositionChanged?.Invoke();
		}
		#endregion

		#region Selections
		private IEnumerable<int> ToggleSelection(int index)
		{
			return selections.Toggle(index);
		}
		public IEnumerable<IUserInfoAdapter> GetAllSelections()
		{
			// Indices are mapped back to data in the toggle's order, which for multiple selection
			// is the order in which items were selected.
			return selections == null ? Enumerable.Empty<IUserInfoAdapter>() :
				selections.Selections().Select(i => data[i]);
		}

		public void ClearSelection()
		{
			// The selections are copied first because MultiToggle returns its live list, and
			// removing from a LinkedList while enumerating it throws.
			selections?.Selections().ToArray().ForEach(i =>
			{
				selections.Toggle(i);
				TryGetAttachedViewHolderForPosition(i)?.SetIsSelected(false);
			});
		}
		private interface IToggle<T>
		{
			IEnumerable<T> Toggle(T item);
			bool IsSelected(T item);
			IEnumerable<T> Selections();
		}
		private class EmptyToggle<T> : IToggle<T>
		{
			public IEnumerable<T> Toggle(T item)
			{
				return Enumerable.Empty<T>();
			}

			public bool IsSelected(T item)
			{
				return false;
			}
			
			public IEnumerable<T> Selections()
			{
				return Enumerable.Empty<T>();
			}

		}
		private class SingleToggle<T> : IToggle<T> where T : IEquatable<T>
		{
			private T _selected;
			private readonly T _invalid;
			
			public SingleToggle(T invalid)
			{
				_invalid = invalid;
				_selected = invalid;
			}
			
			public bool IsSelected(T item)
			{
				return item.Equals(_selected);
			}

			/// <summary>
			/// Reports the old selection, if there is one, plus the new one. Selecting 5 while 2 is
			/// selected returns [2, 5]. Toggling the already selected 5 returns [5] and resets the
			/// selection to the invalid marker.
			/// </summary>
			public IEnumerable<T> Toggle(T item)
			{
				var ret = new List<T>(2);
				if (!_selected.Equals(_invalid))
				{
					ret.Add(_selected);
				}

				if (_selected.Equals(item))
				{
					_selected = _invalid;
				}
				else
				{
					_selected = item;
					ret.Add(_selected);
				}
				return ret;
			}

			public IEnumerable<T> Selections()
			{
				return _selected.Equals(_invalid) ? Array.Empty<T>() : new[] {_selected};
			}
		}
		
		private class MultiToggle<T> : IToggle<T>
		{
			private readonly LinkedList<T> _selections = new LinkedList<T>();
			
			public IEnumerable<T> Toggle(T item)
			{
				if (_selections.Contains(item))
				{
					_selections.Remove(item);
				}
				else
				{
					_selections.AddLast(item);
				}

				// Only the toggled item changes state here, so it is the only index returned.
				return new[] {item};
			}

			public bool IsSelected(T item)
			{
				return _selections.Contains(item);
			}
			
			public IEnumerable<T> Selections()
			{
				return _selections;
			}
		}
		#endregion
	}
}
