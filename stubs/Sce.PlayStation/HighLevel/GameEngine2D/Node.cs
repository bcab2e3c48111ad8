// Stand-in for the console SDK: 2D scene graph nodes (draw nothing).
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Node
	{
		internal Node Parent;
		internal List<Node> Children = new List<Node>();

		public Node()
		{
			Scale = new Vector2(1.0f, 1.0f);
			Rotation = new Vector2(1.0f, 0.0f);
			Visible = true;
		}

		public Vector2 Position { get; set; }
		// The rotation as a unit direction vector (1,0 = no rotation).
		public Vector2 Rotation { get; set; }
		public Vector2 Scale { get; set; }
		public bool Visible { get; set; }

		public virtual void AddChild(Node child)
		{
			if (child.Parent != null)
				child.Parent.RemoveChild(child, false);
			child.Parent = this;
			Children.Add(child);
		}

		public virtual void RemoveChild(Node child, bool doCleanup)
		{
			if (Children.Remove(child))
				child.Parent = null;
		}

		public virtual void RemoveAllChildren(bool doCleanup)
		{
			foreach (Node child in Children)
				child.Parent = null;
			Children.Clear();
		}

		// Maps a point in this node's space to the scene's space: scale, then rotation, then
		// translation by Position, then the parent's transform.
		internal Vector2 LocalToWorld(Vector2 v)
		{
			Vector2 s = new Vector2(v.X * Scale.X, v.Y * Scale.Y);
			Vector2 r = new Vector2(s.X * Rotation.X - s.Y * Rotation.Y, s.X * Rotation.Y + s.Y * Rotation.X);
			Vector2 p = new Vector2(r.X + Position.X, r.Y + Position.Y);
			return Parent != null ? Parent.LocalToWorld(p) : p;
		}

		internal bool IsShown()
		{
			for (Node n = this; n != null; n = n.Parent)
				if (!n.Visible)
					return false;
			return true;
		}
	}

	public class Camera2D
	{
		// The visible area, centre and half size, in scene units.
		internal Vector2 Center;
		internal Vector2 HalfSize;

		// Fits the view to the viewport: scene units are screen pixels, (0,0) at the bottom left.
		public void SetViewFromViewport()
		{
			var r = Director.Instance.GL.GetViewport();
			HalfSize = new Vector2(r.Width * 0.5f, r.Height * 0.5f);
			Center = HalfSize;
		}
	}

	public class Scene : Node
	{
		Camera2D m_pCamera = new Camera2D();

		public Scene()
		{
		}

		public Camera2D Camera { get { return m_pCamera; } }
		public bool NoClear { get; set; }
	}
}
