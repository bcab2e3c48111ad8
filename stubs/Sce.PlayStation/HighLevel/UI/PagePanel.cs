// Stand-in for the console SDK: the UI toolkit's page panel, with pages laid out in lines.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.HighLevel.UI
{
	// Pages sit in lines of PanelsPerLine (all in one line when it is not set): page i is at column
	// i % PanelsPerLine, line i / PanelsPerLine. Only the current page is visible. A horizontal
	// swipe moves one page along the line, a vertical swipe one line up or down; a tap on the
	// panel that no widget on the page takes raises PanelClickedAction.
	public class PagePanel : Widget
	{
		public struct SPageIndex
		{
			public int x;
			public int y;
		}

		public event EventHandler<EventArgs> ScrollAction;
		public event EventHandler<EventArgs> PanelClickedAction;

		List<Panel> m_aPages = new List<Panel>();
		SPageIndex m_sCurrent;
		int m_nPanelsPerLine;
		internal bool m_bDragging;

		public int PageCount
		{
			get { return m_aPages.Count; }
		}

		public int PanelsPerLine
		{
			get { return m_nPanelsPerLine; }
			set { m_nPanelsPerLine = value; LayoutPages(); }
		}

		public SPageIndex CurrentPageIndex
		{
			get { return m_sCurrent; }
			set { m_sCurrent = value; LayoutPages(); }
		}

		public void AddPage(Panel page)
		{
			m_aPages.Add(page);
			AddChildLast(page);
			LayoutPages();
		}

		public Panel GetPage(int index)
		{
			return m_aPages[index];
		}

		public void RemovePageAt(int index)
		{
			Panel page = m_aPages[index];
			m_aPages.RemoveAt(index);
			RemoveChild(page);
			LayoutPages();
		}

		public void ScrollTo(SPageIndex index, bool withAnimation)
		{
			m_sCurrent = index;
			LayoutPages();
		}

		public void SetupPageVisible()
		{
			LayoutPages();
		}

		public int GetLinearPageIndex()
		{
			return m_sCurrent.y * LineLength + m_sCurrent.x;
		}

		public bool IsDragging()
		{
			return m_bDragging;
		}

		//------------------------------------------------------------------------------------
		// Used by UISystem.

		int LineLength
		{
			get { return m_nPanelsPerLine > 0 ? m_nPanelsPerLine : Math.Max(1, m_aPages.Count); }
		}

		internal override bool TakesTouch
		{
			get { return true; }
		}

		internal override void OnSizeChanged()
		{
			LayoutPages();
		}

		void LayoutPages()
		{
			int nLine = LineLength;
			int nCurrent = GetLinearPageIndex();
			for (int i = 0; i < m_aPages.Count; ++i)
			{
				Panel page = m_aPages[i];
				page.SetPosition((i % nLine - m_sCurrent.x) * Width, (i / nLine - m_sCurrent.y) * Height);
				page.SetSize(Width, Height);
				page.Visible = i == nCurrent;
			}
		}

		// A swipe by (fDx, fDy) pixels: the finger moving left shows the next page, up the next line.
		internal void Swipe(float fDx, float fDy)
		{
			SPageIndex next = m_sCurrent;
			if (Math.Abs(fDx) >= Math.Abs(fDy))
			{
				next.x += fDx < 0.0f ? 1 : -1;
				if (next.x < 0 || next.x >= LineLength)
				{
					return;
				}
			}
			else
			{
				next.y += fDy < 0.0f ? 1 : -1;
				if (next.y < 0)
				{
					return;
				}
			}
			if (next.y * LineLength + next.x >= m_aPages.Count)
			{
				return;
			}
			m_sCurrent = next;
			LayoutPages();
			if (ScrollAction != null)
			{
				ScrollAction(this, EventArgs.Empty);
			}
		}

		internal override void OnTap()
		{
			base.OnTap();
			if (PanelClickedAction != null)
			{
				PanelClickedAction(this, EventArgs.Empty);
			}
		}
	}
}
