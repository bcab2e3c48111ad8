// Stand-in for the console SDK: the UI toolkit's widget tree (Widget, containers, gesture detectors).
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.HighLevel.UI
{
	// A node of the widget tree. X and Y are relative to the parent, in design units (the screen is
	// 960x544); children are drawn in order, so the last child is on top.
	public class Widget : IDisposable
	{
		internal List<Widget> m_aChildren = new List<Widget>();
		internal Widget m_pParent;
		internal List<GestureDetector> m_aGestureDetectors = new List<GestureDetector>();
		internal bool m_bDisposed;

		float m_fWidth;
		float m_fHeight;
		Matrix4 m_mTransform = Matrix4.Identity;
		internal UIElement m_pRootUIElement;

		public Widget()
		{
			Visible = true;
			Enabled = true;
			Alpha = 1.0f;
		}

		public float X { get; set; }
		public float Y { get; set; }

		public float Width
		{
			get { return m_fWidth; }
			set { m_fWidth = value; OnSizeChanged(); }
		}

		public float Height
		{
			get { return m_fHeight; }
			set { m_fHeight = value; OnSizeChanged(); }
		}

		public void SetPosition(float x, float y)
		{
			X = x;
			Y = y;
		}

		public void SetSize(float width, float height)
		{
			m_fWidth = width;
			m_fHeight = height;
			OnSizeChanged();
		}

		public bool Visible { get; set; }
		public bool Enabled { get; set; }
		public bool Focusable { get; set; }
		public float Alpha { get; set; }
		public string Name { get; set; }
		public Anchors Anchors { get; set; }
		public PivotType PivotType { get; set; }

		// The translation part (ColumnW) is the widget's position; the rest is kept as set.
		public Matrix4 Transform3D
		{
			get
			{
				Matrix4 m = m_mTransform;
				m.ColumnW = new Vector4(X, Y, 0.0f, 1.0f);
				return m;
			}
			set
			{
				m_mTransform = value;
				X = value.ColumnW.X;
				Y = value.ColumnW.Y;
			}
		}

		public UIElement RootUIElement
		{
			get
			{
				if (m_pRootUIElement == null)
				{
					m_pRootUIElement = new UIElement();
				}
				return m_pRootUIElement;
			}
		}

		public IEnumerable<Widget> Children
		{
			get { return m_aChildren; }
		}

		public virtual void AddChildLast(Widget child)
		{
			child.Detach();
			m_aChildren.Add(child);
			child.m_pParent = this;
		}

		// The callers name the child already in the tree first and the new widget second: the new
		// widget goes in just before (under) the existing one.
		public virtual void AddChildBefore(Widget existingChild, Widget newChild)
		{
			InsertChildBefore(newChild, existingChild);
		}

		public virtual void InsertChildBefore(Widget child, Widget nextChild)
		{
			child.Detach();
			int nIndex = m_aChildren.IndexOf(nextChild);
			if (nIndex < 0)
			{
				nIndex = m_aChildren.Count;
			}
			m_aChildren.Insert(nIndex, child);
			child.m_pParent = this;
		}

		public virtual void RemoveChild(Widget child)
		{
			if (child != null && m_aChildren.Remove(child))
			{
				child.m_pParent = null;
			}
		}

		public void AddGestureDetector(GestureDetector detector)
		{
			m_aGestureDetectors.Add(detector);
		}

		public void RemoveGestureDetector(GestureDetector detector)
		{
			m_aGestureDetectors.Remove(detector);
		}

		protected virtual void OnUpdate(float elapsedTime)
		{
		}

		protected virtual void Render()
		{
		}

		public void Dispose()
		{
			Dispose(true);
		}

		// Takes the widget and its children out of the tree.
		protected virtual void Dispose(bool disposing)
		{
			if (m_bDisposed)
			{
				return;
			}
			m_bDisposed = true;
			Detach();
			foreach (Widget child in m_aChildren.ToArray())
			{
				child.Dispose();
			}
			m_aGestureDetectors.Clear();
		}

		//------------------------------------------------------------------------------------
		// Used by UISystem.

		internal virtual void OnSizeChanged()
		{
		}

		internal void Detach()
		{
			if (m_pParent != null)
			{
				m_pParent.RemoveChild(this);
			}
		}

		internal float ScreenX
		{
			get { return m_pParent == null ? X : m_pParent.ScreenX + X; }
		}

		internal float ScreenY
		{
			get { return m_pParent == null ? Y : m_pParent.ScreenY + Y; }
		}

		internal bool Contains(float fX, float fY)
		{
			float fLeft = ScreenX;
			float fTop = ScreenY;
			return fX >= fLeft && fX < fLeft + Width && fY >= fTop && fY < fTop + Height;
		}

		// Visible and enabled, and so are all its ancestors.
		internal bool IsLive
		{
			get
			{
				for (Widget w = this; w != null; w = w.m_pParent)
				{
					if (!w.Visible || !w.Enabled || w.m_bDisposed)
					{
						return false;
					}
				}
				return true;
			}
		}

		// A widget that acts on touch: buttons, check boxes, sliders, page panels and anything
		// with a gesture detector. Other widgets let touches through to what lies under them.
		internal virtual bool TakesTouch
		{
			get { return m_aGestureDetectors.Count > 0; }
		}

		// The text shown for this widget in a screen dump, or null.
		internal virtual string ShotText
		{
			get { return null; }
		}

		internal void UpdateTree(float fElapsedMs)
		{
			OnUpdate(fElapsedMs);
			foreach (Widget child in m_aChildren.ToArray())
			{
				if (child.m_pParent == this && !child.m_bDisposed)
				{
					child.UpdateTree(fElapsedMs);
				}
			}
		}

		internal void RenderTree()
		{
			if (!Visible)
			{
				return;
			}
			Render();
			foreach (Widget child in m_aChildren.ToArray())
			{
				child.RenderTree();
			}
		}

		// The topmost visible, enabled widget under the point that takes touches, or null.
		internal Widget FindTouchTarget(float fX, float fY)
		{
			if (!Visible || !Enabled || m_bDisposed)
			{
				return null;
			}
			for (int i = m_aChildren.Count - 1; i >= 0; --i)
			{
				Widget found = m_aChildren[i].FindTouchTarget(fX, fY);
				if (found != null)
				{
					return found;
				}
			}
			if (TakesTouch && Contains(fX, fY))
			{
				return this;
			}
			return null;
		}

		// A tap that went down and came up on this widget.
		internal virtual void OnTap()
		{
			foreach (GestureDetector detector in m_aGestureDetectors.ToArray())
			{
				detector.OnTap();
			}
		}
	}

	public class ContainerWidget : Widget
	{
	}

	public class Panel : ContainerWidget
	{
		public UIColor BackgroundColor { get; set; }
		public bool Clip { get; set; }
	}

	public class GestureDetector
	{
		internal virtual void OnTap()
		{
		}
	}

	public class TapGestureDetector : GestureDetector
	{
		public event EventHandler<TapEventArgs> TapDetected;

		internal override void OnTap()
		{
			if (TapDetected != null)
			{
				TapDetected(this, new TapEventArgs());
			}
		}
	}

	public class UIElement
	{
		internal List<UIElement> m_aChildren = new List<UIElement>();

		public void AddChildLast(UIElement element)
		{
			m_aChildren.Add(element);
		}
	}

	public class UISpriteUnit
	{
		internal float X, Y, Width, Height;

		public void SetPosition(float x, float y)
		{
			X = x;
			Y = y;
		}

		public void SetSize(float width, float height)
		{
			Width = width;
			Height = height;
		}
	}

	public class UISprite : UIElement, IDisposable
	{
		internal UISpriteUnit[] m_aUnits;

		public UISprite(int unitCount)
		{
			m_aUnits = new UISpriteUnit[unitCount];
			for (int i = 0; i < unitCount; ++i)
			{
				m_aUnits[i] = new UISpriteUnit();
			}
		}

		public ImageAsset Image { get; set; }
		public ShaderType ShaderType { get; set; }

		public UISpriteUnit GetUnit(int index)
		{
			return m_aUnits[index];
		}

		public void Dispose()
		{
			m_aChildren.Clear();
			Image = null;
		}
	}
}
