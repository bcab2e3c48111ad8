// Stand-in for the console SDK: sounds and music that keep their players' state and play nothing.
using System;

namespace Sce.PlayStation.Core.Audio
{
	public enum SoundStatus { Stopped, Playing }

	// A sound effect; no file is read, so it holds no samples.
	public class Sound : IDisposable
	{
		internal string FileName;

		public Sound(string filename)
		{
			FileName = filename;
		}

		public SoundPlayer CreatePlayer()
		{
			return new SoundPlayer();
		}

		public void Dispose()
		{
		}
	}

	public class SoundPlayer : IDisposable
	{
		bool m_bPlaying;

		internal SoundPlayer()
		{
			Volume = 1.0f;
		}

		public bool Loop { get; set; }
		public float Volume { get; set; }
		public ulong Position { get; set; }

		// The sound has no samples, so a one-shot has ended as soon as it starts; a looping
		// player plays until stopped.
		public SoundStatus Status
		{
			get { return m_bPlaying && Loop ? SoundStatus.Playing : SoundStatus.Stopped; }
		}

		public void Play()
		{
			m_bPlaying = true;
		}

		public void Stop()
		{
			m_bPlaying = false;
		}

		public void Dispose()
		{
			m_bPlaying = false;
		}
	}

	// Background music; no file is read.
	public class Bgm : IDisposable
	{
		internal string FileName;

		public Bgm(string filename)
		{
			FileName = filename;
		}

		public BgmPlayer CreatePlayer()
		{
			return new BgmPlayer();
		}

		public void Dispose()
		{
		}
	}

	public class BgmPlayer : IDisposable
	{
		internal bool Playing;
		internal bool Paused;

		internal BgmPlayer()
		{
			Volume = 1.0f;
		}

		public bool Loop { get; set; }
		public float Volume { get; set; }

		public void Play()
		{
			Playing = true;
			Paused = false;
		}

		public void Pause()
		{
			if (Playing)
				Paused = true;
		}

		public void Resume()
		{
			Paused = false;
		}

		public void Stop()
		{
			Playing = false;
			Paused = false;
		}

		public void Dispose()
		{
			Stop();
		}
	}
}
