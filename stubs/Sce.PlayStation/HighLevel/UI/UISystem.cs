// Stand-in for the console SDK: the UI toolkit's system (scene stack, dialogs, update, touch and pad dispatch, screen dump).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.UI
{
	// Keeps the scene stack and the shown dialogs. Update counts 1000/60 ms a call (frames are
	// paced at 60 a second), hands the first touch to the topmost layer (the last shown dialog,
	// else the top scene) and the game pad's presses to a focus in it, calls every scene's and
	// widget's OnUpdate and advances the effects.
	// Render draws nothing itself; it only gives visible widgets their Render call.
	public static class UISystem
	{
		const float FRAME_MS = 1000.0f / 60.0f;
		// A finger that moves further than this from where it went down swipes a page panel.
		const float SWIPE_DISTANCE = 40.0f;

		static GraphicsContext s_pGraphics;
		static List<Scene> s_aScenes = new List<Scene>();
		static List<Dialog> s_aDialogs = new List<Dialog>();

		// The touch being followed.
		static bool s_bTouching;
		static Widget s_pTouchTarget;
		static PagePanel s_pTouchPager;
		static bool s_bSwiping;
		static float s_fDownX, s_fDownY, s_fLastX, s_fLastY;

		public static int FramebufferWidth
		{
			get { return 960; }
		}

		public static int FramebufferHeight
		{
			get { return 544; }
		}

		public static Transition ScenePushTransition { get; set; }
		public static Transition ScenePopTransition { get; set; }

		public static void Initialize(GraphicsContext graphics)
		{
			s_pGraphics = graphics;
		}

		// Replaces the whole stack (null leaves it empty).
		public static void SetScene(Scene scene)
		{
			Scene[] aOld = s_aScenes.ToArray();
			s_aScenes.Clear();
			EndTouch();
			if (scene != null)
			{
				s_aScenes.Add(scene);
				scene.RaiseShowing();
			}
			for (int i = aOld.Length - 1; i >= 0; --i)
			{
				aOld[i].RaiseHidden();
			}
			if (scene != null)
			{
				scene.RaiseShown();
			}
		}

		public static void PushScene(Scene scene)
		{
			Scene pOld = TopScene;
			s_aScenes.Add(scene);
			EndTouch();
			scene.RaiseShowing();
			if (pOld != null)
			{
				pOld.RaiseHidden();
			}
			scene.RaiseShown();
		}

		public static void PopScene()
		{
			Scene pOld = TopScene;
			if (pOld == null)
			{
				return;
			}
			s_aScenes.RemoveAt(s_aScenes.Count - 1);
			EndTouch();
			Scene pNew = TopScene;
			if (pNew != null)
			{
				pNew.RaiseShowing();
			}
			pOld.RaiseHidden();
			if (pNew != null)
			{
				pNew.RaiseShown();
			}
		}

		public static void Update(List<TouchData> touchDataList)
		{
			DispatchTouch(touchDataList);
			foreach (Scene scene in s_aScenes.ToArray())
			{
				scene.Update(FRAME_MS);
			}
			foreach (Dialog dialog in s_aDialogs.ToArray())
			{
				dialog.UpdateTree(FRAME_MS);
			}
			Effect.UpdateAll(FRAME_MS);
		}

		public static void Update(List<TouchData> touchDataList, ref GamePadData gamePadData)
		{
			DispatchPad(gamePadData.Buttons);
			Update(touchDataList);
		}

		public static void Render()
		{
			foreach (Scene scene in s_aScenes.ToArray())
			{
				if (scene.Visible)
				{
					scene.RootWidget.RenderTree();
				}
			}
			foreach (Dialog dialog in s_aDialogs.ToArray())
			{
				dialog.RenderTree();
			}
		}

		//------------------------------------------------------------------------------------
		// Scenes and dialogs.

		static Scene TopScene
		{
			get { return s_aScenes.Count > 0 ? s_aScenes[s_aScenes.Count - 1] : null; }
		}

		internal static void AddDialog(Dialog dialog)
		{
			if (!s_aDialogs.Contains(dialog))
			{
				s_aDialogs.Add(dialog);
				EndTouch();
			}
		}

		internal static void RemoveDialog(Dialog dialog)
		{
			if (s_aDialogs.Remove(dialog))
			{
				EndTouch();
			}
		}

		internal static bool IsDialogShown(Dialog dialog)
		{
			return s_aDialogs.Contains(dialog);
		}

		//------------------------------------------------------------------------------------
		// Touch. Only the first touch of the list is followed. Where it goes down, the topmost
		// visible, enabled widget that takes touches in the top layer gets it. Coming up on that
		// widget is a tap; a finger that moves more than SWIPE_DISTANCE inside a page panel swipes
		// it instead; a slider follows the finger.

		static void DispatchTouch(List<TouchData> touches)
		{
			if (touches == null || touches.Count == 0)
			{
				if (s_bTouching)
				{
					TouchUp(s_fLastX, s_fLastY);
				}
				return;
			}
			TouchData touch = touches[0];
			float fX = (touch.X + 0.5f) * FramebufferWidth;
			float fY = (touch.Y + 0.5f) * FramebufferHeight;
			switch (touch.Status)
			{
			case TouchStatus.Down:
				if (s_bTouching)
				{
					TouchUp(s_fLastX, s_fLastY);
				}
				TouchDown(fX, fY);
				break;
			case TouchStatus.Move:
				if (s_bTouching)
				{
					TouchMove(fX, fY);
				}
				break;
			case TouchStatus.Up:
				if (s_bTouching)
				{
					TouchMove(fX, fY);
					TouchUp(fX, fY);
				}
				break;
			default:
				if (s_bTouching)
				{
					TouchUp(s_fLastX, s_fLastY);
				}
				break;
			}
		}

		static Widget TopLayerRoot
		{
			get
			{
				if (s_aDialogs.Count > 0)
				{
					return s_aDialogs[s_aDialogs.Count - 1];
				}
				Scene scene = TopScene;
				return scene != null && scene.Visible ? scene.RootWidget : null;
			}
		}

		static void TouchDown(float fX, float fY)
		{
			Widget root = TopLayerRoot;
			s_bTouching = true;
			s_bSwiping = false;
			s_fDownX = s_fLastX = fX;
			s_fDownY = s_fLastY = fY;
			s_pTouchTarget = root != null ? root.FindTouchTarget(fX, fY) : null;
			s_pTouchPager = null;
			for (Widget w = s_pTouchTarget; w != null; w = w.m_pParent)
			{
				if (w is PagePanel)
				{
					s_pTouchPager = (PagePanel)w;
					break;
				}
			}
			if (s_pTouchTarget is Slider)
			{
				((Slider)s_pTouchTarget).OnDrag(fX);
			}
		}

		static void TouchMove(float fX, float fY)
		{
			s_fLastX = fX;
			s_fLastY = fY;
			if (s_pTouchTarget is Slider)
			{
				((Slider)s_pTouchTarget).OnDrag(fX);
			}
			else if (s_pTouchPager != null && !s_bSwiping)
			{
				float fDx = fX - s_fDownX;
				float fDy = fY - s_fDownY;
				if (fDx * fDx + fDy * fDy > SWIPE_DISTANCE * SWIPE_DISTANCE)
				{
					s_bSwiping = true;
					s_pTouchPager.m_bDragging = true;
				}
			}
		}

		static void TouchUp(float fX, float fY)
		{
			Widget target = s_pTouchTarget;
			PagePanel pager = s_pTouchPager;
			bool bSwiping = s_bSwiping;
			EndTouch();
			if (target is Slider)
			{
				return;
			}
			if (bSwiping)
			{
				pager.Swipe(fX - s_fDownX, fY - s_fDownY);
			}
			else if (target != null && target.IsLive && target.Contains(fX, fY))
			{
				target.OnTap();
			}
		}

		static void EndTouch()
		{
			if (s_pTouchPager != null)
			{
				s_pTouchPager.m_bDragging = false;
			}
			s_bTouching = false;
			s_bSwiping = false;
			s_pTouchTarget = null;
			s_pTouchPager = null;
		}

		//------------------------------------------------------------------------------------
		// Game pad. A press is a button down this frame that was up the frame before. The focus
		// is one focusable, visible and enabled widget of the top layer: the first direction
		// pressed focuses the first of them in tree order, each later one the nearest (centre to
		// centre) whose centre lies that way. A focused slider takes Left and Right as its value;
		// a focused page panel turns its pages and hands the focus on where it has no page that
		// way. Cross on the focused widget does what a tap on it does.

		static GamePadButtons s_ePadHeld;
		static Widget s_pFocus;

		static void DispatchPad(GamePadButtons eButtons)
		{
			GamePadButtons ePressed = eButtons & ~s_ePadHeld;
			s_ePadHeld = eButtons;
			// Read every frame, so a focus that left the top layer is dropped at once and a layer
			// shown again starts with none.
			Widget focus = Focus;
			if ((ePressed & GamePadButtons.Left) != 0)
			{
				PadMove(-1, 0);
			}
			if ((ePressed & GamePadButtons.Right) != 0)
			{
				PadMove(1, 0);
			}
			if ((ePressed & GamePadButtons.Up) != 0)
			{
				PadMove(0, -1);
			}
			if ((ePressed & GamePadButtons.Down) != 0)
			{
				PadMove(0, 1);
			}
			focus = Focus;
			if ((ePressed & GamePadButtons.Cross) != 0 && focus != null)
			{
				focus.OnTap();
			}
		}

		// The focused widget while it is still focusable and live in the top layer, else null.
		static Widget Focus
		{
			get
			{
				if (s_pFocus != null)
				{
					Widget root = s_pFocus;
					while (root.m_pParent != null)
					{
						root = root.m_pParent;
					}
					if (!s_pFocus.Focusable || !s_pFocus.IsLive || root != TopLayerRoot)
					{
						s_pFocus = null;
					}
				}
				return s_pFocus;
			}
		}

		static void PadMove(int nDx, int nDy)
		{
			Widget focus = Focus;
			List<Widget> aFocusable = new List<Widget>();
			if (TopLayerRoot != null)
			{
				AddFocusable(TopLayerRoot, aFocusable);
			}
			if (focus == null)
			{
				s_pFocus = aFocusable.Count > 0 ? aFocusable[0] : null;
				return;
			}
			if (focus is Slider && nDx != 0)
			{
				((Slider)focus).OnPadStep(nDx);
				return;
			}
			if (focus is PagePanel && ((PagePanel)focus).Turn(nDx, nDy))
			{
				return;
			}
			float fX = focus.ScreenX + focus.Width / 2.0f;
			float fY = focus.ScreenY + focus.Height / 2.0f;
			float fBest = float.MaxValue;
			foreach (Widget w in aFocusable)
			{
				float fDx = w.ScreenX + w.Width / 2.0f - fX;
				float fDy = w.ScreenY + w.Height / 2.0f - fY;
				float fDistance = fDx * fDx + fDy * fDy;
				if (fDx * nDx + fDy * nDy > 0.0f && fDistance < fBest)
				{
					s_pFocus = w;
					fBest = fDistance;
				}
			}
		}

		static void AddFocusable(Widget widget, List<Widget> aFocusable)
		{
			if (!widget.Visible || !widget.Enabled || widget.m_bDisposed)
			{
				return;
			}
			if (widget.Focusable)
			{
				aFocusable.Add(widget);
			}
			foreach (Widget child in widget.m_aChildren)
			{
				AddFocusable(child, aFocusable);
			}
		}

		//------------------------------------------------------------------------------------
		// Screen dump.

		static Dictionary<Type, FieldInfo[]> s_aWidgetFields = new Dictionary<Type, FieldInfo[]>();

		// For each shown dialog (last shown first) and each scene on the stack (top first): a line
		// "scene <Type>", then one line for each visible widget under it (none under an invisible
		// one), depth first in tree order: "  <Type> <Name> "<text>" <x>,<y> <w>x<h>", the position
		// on the screen and the size rounded to whole units, then " focused" on the pad's focus.
		// Name is the widget's Name, else the name of the field holding it in its scene or in a
		// game-defined widget above it, else -.
		internal static void WriteShot(TextWriter w)
		{
			for (int i = s_aDialogs.Count - 1; i >= 0; --i)
			{
				Dialog dialog = s_aDialogs[i];
				w.WriteLine("scene " + dialog.GetType().Name);
				if (dialog.Visible)
				{
					WriteChildren(w, dialog, dialog);
				}
			}
			for (int i = s_aScenes.Count - 1; i >= 0; --i)
			{
				Scene scene = s_aScenes[i];
				w.WriteLine("scene " + scene.GetType().Name);
				if (scene.Visible && scene.RootWidget.Visible)
				{
					WriteChildren(w, scene.RootWidget, scene);
				}
			}
		}

		static void WriteChildren(TextWriter w, Widget parent, object owner)
		{
			foreach (Widget child in parent.m_aChildren)
			{
				if (!child.Visible)
				{
					continue;
				}
				string strText = child.ShotText ?? "";
				strText = strText.Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
				w.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} \"{2}\" {3},{4} {5}x{6}{7}",
					child.GetType().Name, ShotName(child, owner), strText,
					Round(child.ScreenX), Round(child.ScreenY), Round(child.Width), Round(child.Height),
					child == Focus ? " focused" : ""));
				if (child.m_pRootUIElement != null)
				{
					WriteSprites(w, child.m_pRootUIElement);
				}
				WriteChildren(w, child, owner);
			}
		}

		// One line a sprite the widget draws: `    UISprite <image file> <units> <w>x<h>` (the first unit's size).
		static void WriteSprites(TextWriter w, UIElement element)
		{
			foreach (UIElement child in element.m_aChildren)
			{
				UISprite sprite = child as UISprite;
				if (sprite != null)
				{
					UISpriteUnit unit = sprite.m_aUnits.Length > 0 ? sprite.m_aUnits[0] : new UISpriteUnit();
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "    UISprite {0} {1} {2}x{3}",
						sprite.Image != null ? Path.GetFileName(sprite.Image.m_strFilename) : "-",
						sprite.m_aUnits.Length, Round(unit.Width), Round(unit.Height)));
				}
				WriteSprites(w, child);
			}
		}

		static int Round(float f)
		{
			return (int)Math.Round(f, MidpointRounding.AwayFromZero);
		}

		static string ShotName(Widget widget, object owner)
		{
			if (!string.IsNullOrEmpty(widget.Name))
			{
				return widget.Name;
			}
			for (Widget w = widget.m_pParent; w != null; w = w.m_pParent)
			{
				string strField = FieldHolding(w, widget);
				if (strField != null)
				{
					return strField;
				}
			}
			return FieldHolding(owner, widget) ?? "-";
		}

		// The name of an instance field of a game-defined class that holds the widget, or null.
		static string FieldHolding(object owner, Widget widget)
		{
			Type type = owner.GetType();
			if (type.Assembly == typeof(Widget).Assembly)
			{
				return null;
			}
			FieldInfo[] aFields;
			if (!s_aWidgetFields.TryGetValue(type, out aFields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(Widget).Assembly; t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (typeof(Widget).IsAssignableFrom(field.FieldType))
						{
							list.Add(field);
						}
					}
				}
				aFields = list.ToArray();
				s_aWidgetFields[type] = aFields;
			}
			foreach (FieldInfo field in aFields)
			{
				if (field.GetValue(owner) == widget)
				{
					return field.Name;
				}
			}
			return null;
		}
	}
}
