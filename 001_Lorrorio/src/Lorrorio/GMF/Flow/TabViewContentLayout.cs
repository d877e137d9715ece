/*
 * Lays out a tab view's content children along one axis, taking the direction from the linked
 * TabView when horizontal input is calculated. Unity's layout pass runs that step first, so the
 * cached direction also drives vertical sizing and child placement.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lorrorio.GMF.Flow
{
	public sealed class TabViewContentLayout : HorizontalOrVerticalLayoutGroup
	{
		public TabView TabView
		{
			get
			{
				return _tabView;
			}
			set
			{
				_tabView = value;
			}
		}
		[SerializeField]
		TabView _tabView;

		bool IsVertical
		{
			get;
			set;
		}

		public override void CalculateLayoutInputHorizontal()
		{
			// Without a linked TabView, children are laid out horizontally.
			IsVertical = false;

			if (_tabView)
			{
				_tabView.UpdateLayout();
				IsVertical = _tabView.ContentDirection == TabView.LayoutDirection.VerticalLayout;
			}

			base.CalculateLayoutInputHorizontal();
			base.CalcAlongAxis(0, IsVertical);
		}

		public override void CalculateLayoutInputVertical()
		{
			base.CalcAlongAxis(1, IsVertical);
		}

		public override void SetLayoutHorizontal()
		{
			base.SetChildrenAlongAxis(0, IsVertical);
		}

		public override void SetLayoutVertical()
		{
			base.SetChildrenAlongAxis(1, IsVertical);

			// Runs only in play mode, after children have their final vertical placement.
			if (Application.isPlaying && _tabView)
			{
				_tabView.ResetPosition();
			}
		}
	}
}
