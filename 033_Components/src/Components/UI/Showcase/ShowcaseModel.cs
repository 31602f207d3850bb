/*
 * Holds the state for a showcase screen and a tree of pages that groups items by a path of page
 * names. Build adds each item along its path from a root page and creates child pages on first
 * use. Every page on the path lists the item, so a page holds all items of its subtree. SortPage
 * and MakeFreeItemsAsOtherPage then reshape the tree recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.UI.Showcase
{
	public class ShowcaseModel<T> where T : class
	{
		public bool Show;
		public string CustomTitle = null;
		public ShowcasePage<T> RootItemPage;
		public ShowcasePage<T> SelectedPage;
		public T SelectedItem;
		public bool ForcePlayOpenAnimation;
		public Action<T> OnClickItem;
		public Action<ShowcasePage<T>> OnSwitchPage;
		public Action OnClickCloseView;
		public Action OnClickRestorePurchase;
	}
	
	public class ShowcasePage<T>
	{
		public string PageName;
		public ShowcasePage<T> Parent;
		public List<ShowcasePage<T>> Children;
		public List<T> Items;
		
		public static ShowcasePage<T> Build(string rootPageName, IEnumerable<T> items,
			Func<T, string[]> getPages)
		{
			var root = new ShowcasePage<T>(rootPageName, null);
			foreach (var item in items)
			{
				root.Add(item, getPages(item), 0);
			}
			return root;
		}

		private ShowcasePage(string pageName, ShowcasePage<T> parent)
		{
			this.PageName = pageName;
			this.Parent = parent;
			this.Children = new List<ShowcasePage<T>>();
			this.Items = new List<T>();
		}

		private void Add(T item, IReadOnlyList<string> pageNames, int pageIndex)
		{
			// An item with the path ["A", "B"] lands in the root, in A and in A's child B. An
			// empty path leaves it in the root only.
			var current = this;
			while (true)
			{
				current.Items.Add(item);
				if (pageIndex >= pageNames.Count)
				{
					break;
				}
				
				var pageName = pageNames[pageIndex];
				var found = current.Children.Find(p => p.PageName == pageName);
				if (found == null)
				{
					found = new ShowcasePage<T>(pageName, current);
					current.Children.Add(found);
				}

				current = found;
				pageIndex++;
			}
		}

		public void SortPage(Comparison<ShowcasePage<T>> pageSorter)
		{
			if (Children.Count == 0)
			{
				return;
			}
			
			Children.Sort(pageSorter);
			foreach (var child in Children)
			{
				child.SortPage(pageSorter);
			}
		}

		public void MakeFreeItemsAsOtherPage(string otherPageName)
		{
			if (Children.Count == 0)
			{
				return;
			}
			
			foreach (var child in Children)
			{
				child.MakeFreeItemsAsOtherPage(otherPageName);
			}

			// Children are processed first. When this page holds more items than its children
			// together, the items that no child holds go into a new page added after the existing
			// children. Leaf pages return early and get no such page.
			if (Items.Count > Children.Select(c => c.Items.Count).Sum())
			{
				var otherPage = new ShowcasePage<T>(otherPageName, this);
				foreach (var freeItem in Items.Except(Children.SelectMany(c => c.Items)))
				{
					otherPage.Items.Add(freeItem);
				}
				Children.Add(otherPage);
			}
		}
	}
}
