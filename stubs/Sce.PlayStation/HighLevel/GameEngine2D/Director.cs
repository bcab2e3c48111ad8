// Stand-in for the console SDK: the 2D director that runs the scene and draws nothing.
using System;
using System.Globalization;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Director
	{
		static Director s_pInstance;

		internal GraphicsContext GL;
		Scene m_pScene;

		Director(GraphicsContext context)
		{
			GL = context;
		}

		public static Director Instance { get { return s_pInstance; } }

		public static void Initialize(uint spritesCapacity, uint drawHelpersCapacity, GraphicsContext context)
		{
			s_pInstance = new Director(context);
		}

		public void RunWithScene(Scene scene, bool manualLoop)
		{
			m_pScene = scene;
		}

		// One frame (1/60 s). The callers schedule no updates or actions on their nodes, so there
		// is nothing to run.
		public void Update()
		{
		}

		public void Render()
		{
		}

		public void PostSwap()
		{
		}

		// For SystemEvents' "shot": the scene's visible labels, one indented line each,
		// '  Label - "<text>" <x>,<y> <w>x<h>' with the label's scene position (size unknown: 0x0).
		internal static void WriteShot(TextWriter pOut)
		{
			if (s_pInstance == null || s_pInstance.m_pScene == null)
				return;
			Write(pOut, s_pInstance.m_pScene);
		}

		static void Write(TextWriter pOut, Node pNode)
		{
			if (!pNode.Visible)
				return;
			Label pLabel = pNode as Label;
			if (pLabel != null)
			{
				Vector2 v = pLabel.LocalToWorld(new Vector2(0.0f, 0.0f));
				pOut.WriteLine("  Label - \"" + pLabel.Text + "\" " + Num(v.X) + "," + Num(v.Y) + " 0x0");
			}
			foreach (Node pChild in pNode.Children)
				Write(pOut, pChild);
		}

		static string Num(float f)
		{
			return Math.Round(f).ToString(CultureInfo.InvariantCulture);
		}
	}
}
