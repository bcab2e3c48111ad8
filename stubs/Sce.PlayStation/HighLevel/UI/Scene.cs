// Stand-in for the console SDK: the UI toolkit's scenes, dialogs and scene transitions.
using System;

namespace Sce.PlayStation.HighLevel.UI
{
	// A screen: a root panel covering the 960x544 screen, shown through UISystem's scene stack,
	// which raises Showing, Shown and Hidden.
	public class Scene
	{
		public event EventHandler Showing;
		public event EventHandler Shown;
		public event EventHandler Hidden;

		public Scene()
		{
			RootWidget = new Panel();
			RootWidget.SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
			DesignWidth = UISystem.FramebufferWidth;
			DesignHeight = UISystem.FramebufferHeight;
			Visible = true;
		}

		public Panel RootWidget { get; internal set; }
		public float DesignWidth { get; set; }
		public float DesignHeight { get; set; }
		public Transition Transition { get; set; }
		public bool Visible { get; set; }

		protected virtual void OnUpdate(float elapsedTime)
		{
		}

		internal void Update(float fElapsedMs)
		{
			OnUpdate(fElapsedMs);
			RootWidget.UpdateTree(fElapsedMs);
		}

		internal void RaiseShowing()
		{
			if (Showing != null)
			{
				Showing(this, EventArgs.Empty);
			}
		}

		internal void RaiseShown()
		{
			if (Shown != null)
			{
				Shown(this, EventArgs.Empty);
			}
		}

		internal void RaiseHidden()
		{
			if (Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}
	}

	// Scene transitions are kept as set; scenes change at once.
	public abstract class Transition
	{
	}

	public class CrossFadeTransition : Transition
	{
	}

	// A layer over the scenes while shown, taking every touch. Show runs ShowEffect; Hide runs
	// HideEffect and, when it ends (at once without one), takes the dialog away and raises Hidden.
	public class Dialog : ContainerWidget
	{
		public event EventHandler<EventArgs> Hidden;

		bool m_bHiding;

		public Dialog(Widget contentWidget, ImageAsset customBackgroundImage)
		{
			SetSize(UISystem.FramebufferWidth, UISystem.FramebufferHeight);
			CustomBackgroundImage = customBackgroundImage;
			if (contentWidget != null)
			{
				AddChildLast(contentWidget);
			}
		}

		public DialogBackgroundStyle BackgroundStyle { get; set; }
		public UIColor CustomBackgroundColor { get; set; }
		public ImageAsset CustomBackgroundImage { get; set; }
		public NinePatchMargin CustomBackgroundNinePatchMargin { get; set; }
		public Effect ShowEffect { get; set; }
		public Effect HideEffect { get; set; }

		public void Show()
		{
			m_bHiding = false;
			UISystem.AddDialog(this);
			Visible = true;
			if (ShowEffect != null)
			{
				ShowEffect.Widget = this;
				ShowEffect.Start();
			}
		}

		public void Hide()
		{
			if (m_bHiding || !UISystem.IsDialogShown(this))
			{
				return;
			}
			m_bHiding = true;
			if (HideEffect != null)
			{
				HideEffect.Widget = this;
				HideEffect.m_fnFinished = OnHideEffectEnded;
				HideEffect.Start();
			}
			else
			{
				OnHideEffectEnded();
			}
		}

		void OnHideEffectEnded()
		{
			if (!m_bHiding)
			{
				return;
			}
			m_bHiding = false;
			Visible = false;
			UISystem.RemoveDialog(this);
			if (Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}
	}
}
