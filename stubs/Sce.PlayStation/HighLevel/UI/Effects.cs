// Stand-in for the console SDK: the UI toolkit's widget effects (fades, slides, tilt drop, bungee jump).
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.HighLevel.UI
{
	// An effect changes its widget over Time milliseconds, advanced by UISystem.Update, then
	// raises EffectStopped. Effects that move the widget share one channel, effects that change
	// its alpha another: starting one on a widget drops (without a stop event) a running one of
	// the same channel on that widget, and a moving effect starts from the resting place of the
	// one it replaces.
	public abstract class Effect
	{
		internal const int CHANNEL_POSITION = 0;
		internal const int CHANNEL_ALPHA = 1;

		static List<Effect> s_aRunning = new List<Effect>();

		public event EventHandler<EventArgs> EffectStopped;

		internal float m_fElapsed;
		internal Action m_fnFinished;
		// The resting position of a moving effect's widget.
		internal float m_fHomeX, m_fHomeY;
		// Set when starting dropped a running effect of the same channel on the widget.
		internal bool m_bReplaced;

		protected Effect()
		{
			Time = 1000.0f;
		}

		public float Time { get; set; }
		public Widget Widget { get; set; }

		public void Start()
		{
			s_aRunning.Remove(this);
			m_fElapsed = 0.0f;
			m_bReplaced = false;
			if (Widget != null)
			{
				m_fHomeX = Widget.X;
				m_fHomeY = Widget.Y;
				foreach (Effect other in s_aRunning.ToArray())
				{
					if (other.Widget == Widget && other.Channel == Channel)
					{
						s_aRunning.Remove(other);
						m_bReplaced = true;
						if (Channel == CHANNEL_POSITION)
						{
							m_fHomeX = other.m_fHomeX;
							m_fHomeY = other.m_fHomeY;
						}
					}
				}
				OnStart();
				Apply(0.0f);
			}
			s_aRunning.Add(this);
		}

		internal abstract int Channel { get; }

		internal virtual void OnStart()
		{
		}

		// t runs from 0 to 1 over the effect's time.
		internal abstract void Apply(float t);

		internal abstract void OnEnd();

		internal static void UpdateAll(float fElapsedMs)
		{
			foreach (Effect effect in s_aRunning.ToArray())
			{
				if (!s_aRunning.Contains(effect))
				{
					continue;
				}
				effect.m_fElapsed += fElapsedMs;
				if (effect.m_fElapsed >= effect.Time - 0.001f)
				{
					s_aRunning.Remove(effect);
					if (effect.Widget != null)
					{
						effect.OnEnd();
					}
					if (effect.m_fnFinished != null)
					{
						effect.m_fnFinished();
					}
					if (effect.EffectStopped != null)
					{
						effect.EffectStopped(effect, EventArgs.Empty);
					}
				}
				else if (effect.Widget != null)
				{
					effect.Apply(effect.m_fElapsed / effect.Time);
				}
			}
		}

		internal static float EaseOutQuad(float t)
		{
			return 1.0f - (1.0f - t) * (1.0f - t);
		}

		internal static float Elastic(float t)
		{
			return 1.0f - (float)(Math.Pow(2.0, -10.0 * t) * Math.Cos(t * Math.PI * 6.0));
		}

		internal static float Spring(float t)
		{
			return 1.0f - (float)(Math.Exp(-5.0 * t) * Math.Cos(t * Math.PI * 3.0));
		}

		// The distance a slide in the given direction moves: the widget's own width or height.
		internal void SlideOffset(FourWayDirection direction, out float fDx, out float fDy)
		{
			fDx = 0.0f;
			fDy = 0.0f;
			switch (direction)
			{
			case FourWayDirection.Left:
				fDx = -Widget.Width;
				break;
			case FourWayDirection.Right:
				fDx = Widget.Width;
				break;
			case FourWayDirection.Up:
				fDy = -Widget.Height;
				break;
			case FourWayDirection.Down:
				fDy = Widget.Height;
				break;
			}
		}
	}

	// Shows the widget and takes its alpha from 0 to 1.
	public class FadeInEffect : Effect
	{
		internal FadeInEffectInterpolator m_eInterpolator;

		public static FadeInEffect CreateAndStart(Widget widget, float time, FadeInEffectInterpolator interpolator)
		{
			FadeInEffect effect = new FadeInEffect();
			effect.Widget = widget;
			effect.Time = time;
			effect.m_eInterpolator = interpolator;
			effect.Start();
			return effect;
		}

		internal override int Channel
		{
			get { return CHANNEL_ALPHA; }
		}

		internal override void OnStart()
		{
			Widget.Visible = true;
		}

		internal override void Apply(float t)
		{
			Widget.Alpha = m_eInterpolator == FadeInEffectInterpolator.EaseOutQuad ? EaseOutQuad(t) : t;
		}

		internal override void OnEnd()
		{
			Widget.Alpha = 1.0f;
		}
	}

	// Takes the widget's alpha to 0, then hides it and puts the alpha back.
	public class FadeOutEffect : Effect
	{
		internal FadeOutEffectInterpolator m_eInterpolator;
		float m_fStartAlpha;

		public static FadeOutEffect CreateAndStart(Widget widget, float time, FadeOutEffectInterpolator interpolator)
		{
			FadeOutEffect effect = new FadeOutEffect();
			effect.Widget = widget;
			effect.Time = time;
			effect.m_eInterpolator = interpolator;
			effect.Start();
			return effect;
		}

		internal override int Channel
		{
			get { return CHANNEL_ALPHA; }
		}

		internal override void OnStart()
		{
			m_fStartAlpha = (m_bReplaced || Widget.Alpha <= 0.0f) ? 1.0f : Widget.Alpha;
		}

		internal override void Apply(float t)
		{
			float f = m_eInterpolator == FadeOutEffectInterpolator.EaseOutQuad ? EaseOutQuad(t) : t;
			Widget.Alpha = m_fStartAlpha * (1.0f - f);
		}

		internal override void OnEnd()
		{
			Widget.Visible = false;
			Widget.Alpha = m_fStartAlpha;
		}
	}

	// Shows the widget and moves it in the given direction into its place.
	public class SlideInEffect : Effect
	{
		internal SlideInEffectInterpolator m_eInterpolator;
		float m_fDx, m_fDy;

		public FourWayDirection MoveDirection { get; set; }

		public static SlideInEffect CreateAndStart(Widget widget, float time, FourWayDirection direction, SlideInEffectInterpolator interpolator)
		{
			SlideInEffect effect = new SlideInEffect();
			effect.Widget = widget;
			effect.Time = time;
			effect.MoveDirection = direction;
			effect.m_eInterpolator = interpolator;
			effect.Start();
			return effect;
		}

		internal override int Channel
		{
			get { return CHANNEL_POSITION; }
		}

		internal override void OnStart()
		{
			Widget.Visible = true;
			SlideOffset(MoveDirection, out m_fDx, out m_fDy);
		}

		internal override void Apply(float t)
		{
			float f;
			switch (m_eInterpolator)
			{
			case SlideInEffectInterpolator.EaseOutQuad:
				f = EaseOutQuad(t);
				break;
			case SlideInEffectInterpolator.Elastic:
				f = Elastic(t);
				break;
			case SlideInEffectInterpolator.SPRING:
				f = Spring(t);
				break;
			default:
				f = t;
				break;
			}
			Widget.SetPosition(m_fHomeX - m_fDx * (1.0f - f), m_fHomeY - m_fDy * (1.0f - f));
		}

		internal override void OnEnd()
		{
			Widget.SetPosition(m_fHomeX, m_fHomeY);
		}
	}

	// Moves the widget out of its place in the given direction, then hides it and puts it back.
	public class SlideOutEffect : Effect
	{
		internal SlideOutEffectInterpolator m_eInterpolator;
		internal FourWayDirection m_eDirection;
		float m_fDx, m_fDy;

		public static SlideOutEffect CreateAndStart(Widget widget, float time, FourWayDirection direction, SlideOutEffectInterpolator interpolator)
		{
			SlideOutEffect effect = new SlideOutEffect();
			effect.Widget = widget;
			effect.Time = time;
			effect.m_eDirection = direction;
			effect.m_eInterpolator = interpolator;
			effect.Start();
			return effect;
		}

		internal override int Channel
		{
			get { return CHANNEL_POSITION; }
		}

		internal override void OnStart()
		{
			SlideOffset(m_eDirection, out m_fDx, out m_fDy);
		}

		internal override void Apply(float t)
		{
			float f;
			switch (m_eInterpolator)
			{
			case SlideOutEffectInterpolator.EaseOutQuad:
				f = EaseOutQuad(t);
				break;
			case SlideOutEffectInterpolator.SPRING:
				f = Spring(t);
				break;
			default:
				f = t;
				break;
			}
			Widget.SetPosition(m_fHomeX + m_fDx * f, m_fHomeY + m_fDy * f);
		}

		internal override void OnEnd()
		{
			Widget.Visible = false;
			Widget.SetPosition(m_fHomeX, m_fHomeY);
		}
	}

	// Drops the widget down by its height, then hides it and puts it back.
	public class TiltDropEffect : Effect
	{
		internal override int Channel
		{
			get { return CHANNEL_POSITION; }
		}

		internal override void Apply(float t)
		{
			Widget.SetPosition(m_fHomeX, m_fHomeY + Widget.Height * t * t);
		}

		internal override void OnEnd()
		{
			Widget.Visible = false;
			Widget.SetPosition(m_fHomeX, m_fHomeY);
		}
	}

	// Shows the widget and drops it into its place from above with a bounce; the elasticity
	// (0 to 1) sets how far it overshoots.
	public class BunjeeJumpEffect : Effect
	{
		float m_fElasticity;

		public static BunjeeJumpEffect CreateAndStart(Widget widget, float elasticity)
		{
			BunjeeJumpEffect effect = new BunjeeJumpEffect();
			effect.Widget = widget;
			effect.m_fElasticity = elasticity;
			effect.Start();
			return effect;
		}

		internal override int Channel
		{
			get { return CHANNEL_POSITION; }
		}

		internal override void OnStart()
		{
			Widget.Visible = true;
		}

		internal override void Apply(float t)
		{
			float fBounce = (float)(Math.Exp(-6.0 * t) * Math.Cos(t * Math.PI * (1.0 + 4.0 * m_fElasticity)));
			Widget.SetPosition(m_fHomeX, m_fHomeY - Widget.Height * fBounce);
		}

		internal override void OnEnd()
		{
			Widget.SetPosition(m_fHomeX, m_fHomeY);
		}
	}
}
