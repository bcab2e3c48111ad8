// Stand-in for the console SDK: the UI toolkit's page panel, with pages laid out in lines.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.HighLevel.UI
{
	// Pages sit in lines of PanelsPerLine (all in one line when it is not set): page i is at column
	// i % PanelsPerLine, line i / PanelsPerLine. Only the current page is visible. A horizontal
	// swipe moves one page along the line, a vertical swipe one line up or down (and so do the
	// pad's directions when it has the focus); a tap on the panel that no widget on the page
	// takes raises PanelClickedAction.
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

		public PagePanel()
		{
			Focusable = true;
		}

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
			if (Math.Abs(fDx) >= Math.Abs(fDy))
			{
				Turn(fDx < 0.0f ? 1 : -1, 0);
			}
			else
			{
				Turn(0, fDy < 0.0f ? 1 : -1);
			}
		}

		// Moves nDx pages along the line and nDy lines down; false (and no move) when there is
		// no page there.
		internal bool Turn(int nDx, int nDy)
		{
			SPageIndex next = m_sCurrent;
			next.x += nDx;
			next.y += nDy;
			if (next.x < 0 || next.x >= LineLength || next.y < 0 || next.y * LineLength + next.x >= m_aPages.Count)
			{
				return false;
			}
			m_sCurrent = next;
			LayoutPages();
			if (ScrollAction != null)
			{
				ScrollAction(this, EventArgs.Empty);
			}
			return true;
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
