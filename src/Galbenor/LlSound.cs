/*
 * Manages a table of playback channels that holds both sound effects and streamed music, using
 * Sce.PlayStation.Core.Audio, and gives callers a uint handle for each sound it starts. Each play
 * call picks a slot through SoundFindFreeChannel, which may stop a lower-priority sound to make
 * room. It then creates a player, records the flags, volume group and base volume, and packs the
 * slot index with a fresh running id into the handle. The Channel* methods decode that handle and
 * reject it once the slot has been stopped or reused. Initialise must run before any play call,
 * and Update should run every frame so finished effects give back their slots.
 */
namespace Galbenor
{
	using System.Collections.Generic;
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Audio;

	public class LlSound
	{
		// Can't be bothered with queryable constant members in EZ
		// Leave them here for potential future optimisation.
		public const uint MAX_SFX_CHANNELS = 32;
		public const uint MAX_STREAM_CHANNELS = 1;
		public const uint MAX_SOUND_CHANNELS = MAX_SFX_CHANNELS;
		/// <summary>
		/// Bit flags kept in SSoundChannel.nFlags; INUSE marks an occupied slot, PAUSED keeps a
		/// stopped effect from being reclaimed by Update, and LOOPED lets a pause skip one-shot
		/// sounds.
		/// </summary>
		private static uint CHANNEL_PAUSED = (1<<0);
		private static uint CHANNEL_LOOPED = (1<<1);
		private static uint CHANNEL_INUSE = (1<<2);
		/// <summary>
		/// Single shared state for every static method here: the channel array, the group volumes
		/// and the running id counter.
		/// </summary>
		private static SSoundGlobal g_SoundVar = new SSoundGlobal();
		
		#region Helper
		/// <summary>
		/// Keyed by full asset path so each sound file is loaded once and shared by every channel
		/// that plays it; the cache, not the channel, owns each Sound.
		/// </summary>
		private static Dictionary<string, Sound> m_soundCache = new Dictionary<string, Sound>();
		#endregion

		public LlSound()
		{
		}

		//---------------------------------------------------------------------------
		public static void ClearCache()
		{
			// Used before the game starts.
			foreach (Sound sound in m_soundCache.Values)
			{
				// Disposing the shared Sound objects is left to this method, since stopping a
				// channel only drops its reference to them.
				sound.Dispose();
			}
			// Emptying the dictionary makes the next PlaySample of any path load the file again.
			m_soundCache.Clear();
		}
		//---------------------------------------------------------------------------
		public static void Initialise()
		{
			// Initialise static channels
			for (uint i = 0; i < MAX_SFX_CHANNELS; ++i)
			{
				// Every slot starts as an SFX channel; PlayStream switches a slot to the stream
				// type only when it claims it.
				g_SoundVar.asSoundChannel[i] = new SSoundChannel();
				g_SoundVar.asSoundChannel[i].eType = EChannelType.CHANNEL_TYPE_SFX;
			}
			for (uint i = 0; i < MAX_STREAM_CHANNELS; ++i)
			{
			}
			// Initialise group volume settings
			for (uint i = 0; i < (uint)ESoundVolumeGroup.EMAX_SOUND_VOLUME_GROUPS; i++)
			{
				// Group volumes start at 1.0, so requested channel volumes pass through unscaled
				// until SetGroupVolume is called.
				g_SoundVar.afGroupVolumes[i] = 1.0f;
			}
		}
		//---------------------------------------------------------------------------
		public static uint PlayStream(SSoundStream pStream, float fVolume=1.0f, float fPitch=1.0f, bool bLooping=false, ESoundVolumeGroup eVolumeGroup=ESoundVolumeGroup.ESVG_MUSIC, bool bMonitor=false)
		{
			// Stays 0 when no slot is free or any step in the try block throws, so 0 tells the
			// caller that nothing started.
			uint nID = 0;
			// Find a free music channel and allocate it
			int nMusicIdx = SoundFindFreeChannel(255);
			// Music asks for priority 255, the highest a byte allows, so it can take any busy slot
			// whose priority is below 255 and fails only when all slots sit at 255.
			if (nMusicIdx >= 0)
			{
				SSoundChannel pMusicChannel = g_SoundVar.asSoundChannel[nMusicIdx];

				try
				{
					// Streams are loaded from the file each time rather than through the cache,
					// and they are disposed again in SoundStopChannel.
					pMusicChannel.pMusic = new Bgm("/Application/assets/" + pStream.pFilename);
					pMusicChannel.pMusicPlayer = pMusicChannel.pMusic.CreatePlayer();
					pMusicChannel.pMusicPlayer.Loop = bLooping;
					pMusicChannel.pMusicPlayer.Play();
					pMusicChannel.nVolGroup = (uint)eVolumeGroup;
					pMusicChannel.nFlags |= CHANNEL_INUSE;

					// Each play draws a new id, so an old handle to this slot no longer matches
					// after reuse.
					pMusicChannel.nChannelId = SoundGetChannelId();
					pMusicChannel.eType = EChannelType.CHANNEL_TYPE_STREAM;

					// Initialise sound parameters
					SoundSetChannelVolume(pMusicChannel, fVolume, fVolume);
					pMusicChannel.fVolumeL = fVolume;
					pMusicChannel.fVolumeR = fVolume;
					// Handle layout: slot index in the top 8 bits, channel id in the low 24. For
					// example, slot 3 with id 5 gives 0x03000005.
					nID = pMusicChannel.nChannelId | (uint)(nMusicIdx<<24);
				}
				catch
				{
				}
			}
			return nID;
		}
		/// <summary>
		/// Starts a cached sample on a slot chosen by priority and returns its handle, or 0 when
		/// pSample is null, no slot can be taken or loading or playback throws. An nLoopTimes of 0
		/// loops forever, and any other value plays once.
		/// </summary>
		public static uint PlaySample(SSoundSample pSample, float fVolume=1.0f, float fPitch=1.0f, uint nLoopTimes = 1, ESoundVolumeGroup eVolumeGroup=ESoundVolumeGroup.ESVG_SOUND_EFFECTS, byte nPriority=0, bool bMonitor=true)
		{
			
			uint nID = 0;

			if (pSample != null)
			{
				// Find a free effects channel and allocate it
				int nSFXIdx = SoundFindFreeChannel(nPriority);
				if (nSFXIdx >= 0)
				{
					SSoundChannel pSFXChannel = g_SoundVar.asSoundChannel[nSFXIdx];

					try
					{
						// The cache key is the full path, so two samples with the same pName share
						// one Sound.
						string sGamePath = "/Application/assets/sounds/" + pSample.pName;
						if (!m_soundCache.ContainsKey(sGamePath))
						{
							// Loading happens inside the try block, so a missing file ends the
							// call with a result of 0 instead of an exception.
							m_soundCache.Add(sGamePath, new Sound(sGamePath));
						}
						pSFXChannel.pSound = m_soundCache[sGamePath];
						pSFXChannel.pSoundPlayer = pSFXChannel.pSound.CreatePlayer();
						// The player can only loop forever or play once, so counts above 1 behave
						// like 1.
						pSFXChannel.pSoundPlayer.Loop = (nLoopTimes == 0) ? true : false;
						pSFXChannel.pSoundPlayer.Play();
						pSFXChannel.nVolGroup = (uint)eVolumeGroup;
						// Assigned rather than OR-ed, which clears any PAUSED or LOOPED bits left
						// over from the slot's last user before INUSE is added.
						pSFXChannel.nFlags = (uint)((nLoopTimes == 0)?CHANNEL_LOOPED:0);
						pSFXChannel.nFlags |= CHANNEL_INUSE;

						pSFXChannel.nChannelId = SoundGetChannelId();
						pSFXChannel.fVolumeL = fVolume;
						pSFXChannel.fVolumeR = fVolume;

						// The type must be set before SoundSetChannelVolume, which dispatches on
						// eType; a slot last used by a stream would otherwise send the volume to
						// the music player.
						pSFXChannel.eType = EChannelType.CHANNEL_TYPE_SFX;

						// Initialise sound parameters
						SoundSetChannelVolume(pSFXChannel, fVolume, fVolume);
						SoundSetChannelPitch(pSFXChannel, fPitch);
						// Same packing as in PlayStream, so SoundGetChannelFromHandle can decode
						// handles from either method.
						nID = pSFXChannel.nChannelId | (uint)(nSFXIdx<<24);
					}
					catch
					{
					}
				}
			}
			return nID;
		}
		/// <summary>
		/// Pre-increments the shared counter, so each call returns a value one higher than the
		/// last.
		/// </summary>
		private static uint SoundGetChannelId()
		{
			SSoundGlobal pS = g_SoundVar;
			return ++pS.nUniqueChannelId;
		}
		//---------------------------------------------------------------------------
		private static int SoundFindFreeChannel(byte nPriority)
		{
			// Returns index of the channel to be used, -1 of the channel is not available
			int nChannelIdx = -1;

			// Scans only the SFX range of the table; the first slot without INUSE is returned at
			// once and given the caller's priority.
			for (uint i = 0; i < MAX_SFX_CHANNELS; ++i) // Temporary hack to make sure that Music doesn't take SFX channels
			{
				SSoundChannel pChannel = g_SoundVar.asSoundChannel[i];
				// A slot without INUSE is free even if it still holds stale type or group values,
				// since each play call overwrites them.
				if ((pChannel.nFlags & CHANNEL_INUSE) == 0)
				{
					// channel is free
					pChannel.nPriority = nPriority;
					return (int)i;
				}
				else
				{
					// For busy slots, this tracks the one with the lowest priority; on ties the
					// earliest index is kept because the comparison is strict.
					if (nChannelIdx == -1)
					{
						nChannelIdx = (int)i;
					}
					// Higher numbers are higher priority
					else if (pChannel.nPriority < g_SoundVar.asSoundChannel[nChannelIdx].nPriority)
					{
						// Change current "free" channel
						nChannelIdx = (int)i;
					}
				}
			}

			// If we found a channel with a lower priority then stop it.
			if (nChannelIdx != -1)
			{
				// A busy slot is stolen only if its priority is strictly lower than the request.
				// For example, a request of 5 can take a slot at 3, but a request of 0 can never
				// take one, because no byte is below 0.
				if (g_SoundVar.asSoundChannel[nChannelIdx].nPriority < nPriority)
				{
					// Stopping zeroes the id and flags, so handles that still point at the old
					// sound fail their lookup from now on.
					SoundStopChannel(g_SoundVar.asSoundChannel[nChannelIdx], false);
					g_SoundVar.asSoundChannel[nChannelIdx].nPriority = nPriority;
					return nChannelIdx;
				}
			}

			return -1;
		}
		private static bool SoundSetChannelPitch(SSoundChannel pChannel, float fPitch)
		{
			switch (pChannel.eType)
			{
				case EChannelType.CHANNEL_TYPE_SFX:
				{
					break;
				}
				case EChannelType.CHANNEL_TYPE_STREAM:
				{
					break;
				}
			}	
			return false;
		}

		//---------------------------------------------------------------------------
		private static bool SoundSetChannelVolume(SSoundChannel pChannel, float fVolL, float fVolR)
		{
			// Get the group volume
			float fGroupVol = g_SoundVar.afGroupVolumes[pChannel.nVolGroup];
			// Effective volume is the channel volume times its group volume. For example, 0.8 in a
			// group set to 0.5 gives 0.4, and only the left value reaches the player.
			fVolL *= fGroupVol;
			fVolR *= fGroupVol;

			switch (pChannel.eType)
			{
				case EChannelType.CHANNEL_TYPE_SFX:
				{
					if (pChannel.pSoundPlayer != null)
					{
						pChannel.pSoundPlayer.Volume = fVolL;
					}
					break;
				}
				case EChannelType.CHANNEL_TYPE_STREAM:
				{
					if (pChannel.pMusicPlayer != null)
					{
						pChannel.pMusicPlayer.Volume = fVolL;
						return true;
					}
					break;
				}
			}

			return false;
		}

		//---------------------------------------------------------------------------
		private static void SoundStopChannel(SSoundChannel pChannel, bool bIgnoreOneShot)
		{
			// Stop music player/bgm?
			switch (pChannel.eType)
			{
				case EChannelType.CHANNEL_TYPE_SFX:
					if (pChannel.pSoundPlayer != null)
					{
						pChannel.pSoundPlayer.Stop();
						pChannel.pSoundPlayer.Dispose();
						pChannel.pSoundPlayer = null;
						// Only the reference is cleared; the Sound belongs to m_soundCache and is
						// disposed by ClearCache.
						pChannel.pSound = null;
					}
					break;
				case EChannelType.CHANNEL_TYPE_STREAM:
					if(pChannel.pMusicPlayer != null)
					{
						pChannel.pMusicPlayer.Stop();
						// Streams own their Bgm, so it is disposed together with its player,
						// unlike cached effect sounds.
						pChannel.pMusic.Dispose();
						pChannel.pMusic = null;
						pChannel.pMusicPlayer.Dispose();
						pChannel.pMusicPlayer = null;
					}
					break;
			}
			// Zeroing the id makes SoundGetChannelFromHandle reject handles issued for this slot,
			// and zeroing the flags marks the slot free for SoundFindFreeChannel.
			pChannel.nChannelId = 0;
			pChannel.nFlags = 0;
		}
		//---------------------------------------------------------------------------
		public static uint PlaySample3D(SSoundSample pSample, ref Vector3 pvPosition, bool bMoving, ref Vector3 pvVelocity, uint nLoopTimes = 1, float fVolume=1.0f, float fPitch=1.0f, ESoundVolumeGroup eVolumeGroup=ESoundVolumeGroup.ESVG_SOUND_EFFECTS, byte nPriority=0)
		{
			// The position and velocity arguments are not passed on, so a 3D play behaves like
			// PlaySample with the same volume, pitch, loop, group and priority.
			return PlaySample(pSample, fVolume, fPitch, nLoopTimes, eVolumeGroup, nPriority);
		}
		//---------------------------------------------------------------------------
		public static uint PlayEffect(SSoundEffect pSFX, float fVolume=1.0f, float fPitch=1.0f, bool bLooping=false, ESoundVolumeGroup eVolumeGroup=ESoundVolumeGroup.ESVG_SOUND_EFFECTS, byte nPriority=0, bool bMonitor=false)
		{
			uint nID=0;

			if (pSFX != null)
			{
				// Find random sample index
				if (pSFX.nSampleCount > 0)
				{
					// Chooses one of the effect's sample variants; nSampleCount must not exceed
					// the length of apSamples.
					uint nSampleIdx = LlMath.Random() % pSFX.nSampleCount;

					// Calculate volume and pitch
					float fMyVolume = pSFX.fVolumeBase + (LlMath.RandomUnitFloat() * pSFX.fVolumeVar);
					// Volume is the base plus a random share of the variance, then scaled by the
					// caller. For example, base 0.6, variance 0.2 and a random value of 0.5 give
					// 0.7, and a caller volume of 0.5 then gives 0.35.
					fMyVolume *= fVolume;

					float fMyPitch = pSFX.fPitchBase + (LlMath.RandomUnitFloat() * pSFX.fPitchVar);
					fMyPitch *= fPitch;

					// Maps the looping flag onto PlaySample's loop count, where 0 means loop
					// forever and 1 means play once.
					uint nLoopTimes = (uint)((bLooping)?0:1);

					// Play sample
					if (pSFX.apSamples[nSampleIdx] != null)
					{
						nID = PlaySample(pSFX.apSamples[nSampleIdx], fMyVolume, fMyPitch, nLoopTimes, eVolumeGroup, nPriority, bMonitor);
					}
				}
			}
			
			return nID;
		}
		//---------------------------------------------------------------------------
		public static uint PlayEffect3D(SSoundEffect pSFX, ref Vector3 pvPosition, bool bMoving, ref Vector3 pvVelocity, bool bLooping=false, float fVolume=1.0f, float fPitch=1.0f, ESoundVolumeGroup eVolumeGroup=ESoundVolumeGroup.ESVG_SOUND_EFFECTS, byte nPriority=0) 
		{
			uint nID=0;

			if (pSFX != null)
			{
				// Find random sample index
				if (pSFX.nSampleCount > 0)
				{
					// Same random sample, volume and pitch choice as PlayEffect, but routed
					// through PlaySample3D.
					uint nSampleIdx = LlMath.Random() % pSFX.nSampleCount;

					// Calculate volume and pitch
					float fMyVolume = pSFX.fVolumeBase + (LlMath.RandomUnitFloat() * pSFX.fVolumeVar);
					fMyVolume *= fVolume;

					float fMyPitch = pSFX.fPitchBase + (LlMath.RandomUnitFloat() * pSFX.fPitchVar);
					fMyPitch *= fPitch;

					uint nLoopTimes = (uint)((bLooping)?0:1);

					// Play sample
					if (pSFX.apSamples[nSampleIdx] != null)
					{
						nID = PlaySample3D(pSFX.apSamples[nSampleIdx], ref pvPosition, bMoving, ref pvVelocity, nLoopTimes, fMyVolume, fMyPitch, eVolumeGroup, nPriority);
					}
				}
			}
			
			return nID;
		}

		//---------------------------------------------------------------------------
		public static bool ChannelSetPitch(uint nChannel, float fPitch)
		{
			// Get Channel info from the channelID
			SSoundChannel pChannel = SoundGetChannelFromHandle(nChannel);
			if(pChannel==null)
			{
				return false;
			}

			// Set the channel pitch
			SoundSetChannelPitch(pChannel, fPitch);

			return true;
		}


		//---------------------------------------------------------------------------
		public static bool ChannelSetVolume(uint nChannel, float fVolume)
		{
			// Get Channel info from the channelID
			SSoundChannel pChannel = SoundGetChannelFromHandle(nChannel);
			if (pChannel == null)
			{
				return false;
			}

			// Set the channel volume
			SoundSetChannelVolume(pChannel, fVolume, fVolume);

			return true;
		}
		//---------------------------------------------------------------------------
		public static bool ChannelIsPlaying(uint nChannel)
		{
			
			// Get Channel info from the channelID
			SSoundChannel pChannel = SoundGetChannelFromHandle(nChannel);
			if (pChannel == null)
			{
				return false;
			}

			// If playing return true
			return SoundChannelIsPlaying(pChannel);
		}
		//---------------------------------------------------------------------------
		private static bool SoundChannelIsPlaying(SSoundChannel pChannel)
		{
			return ((pChannel.nFlags & CHANNEL_INUSE) == CHANNEL_INUSE);
		}
		//---------------------------------------------------------------------------
		private static SSoundChannel SoundGetChannelFromHandle(uint nHandle)
		{
			// The top 8 bits of the handle give the slot index, matching the packing done by the
			// play methods.
			uint nChannel = nHandle >> 24;
			SSoundChannel pChannel = g_SoundVar.asSoundChannel[nChannel];

			// Only the low 24 bits are compared with the slot's id, so a slot that was stopped (id
			// 0) or given to a newer sound returns null.
			if (pChannel.nChannelId != (nHandle & 0xffffff))
			{
				return null;
			}
	
			return pChannel;
		}
		//---------------------------------------------------------------------------
		public static bool ChannelStop(uint nChannel)
		{

			// Get Channel info from the channelID
			SSoundChannel pChannel = SoundGetChannelFromHandle(nChannel);
			if (pChannel == null)
			{
				return false;
			}

			// Stop the sample
			SoundStopChannel(pChannel, false);

			return true;
		}
		//---------------------------------------------------------------------------
		public static bool ChannelPause(uint pChannel)
		{
			return false;
		}
		//---------------------------------------------------------------------------
		public static bool ChannelUnpause(uint pChannel)
		{
			return false;
		}
		//---------------------------------------------------------------------------
		public static void PauseAllChannels()
		{
			// Music and effects share this table, so pausing all slots covers both kinds.
			for (uint i=0; i<MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = SoundGetChannelFromIndex(i);
				SoundPauseChannel(pChannel, false, false);
			}
		}
		//---------------------------------------------------------------------------
		private static SSoundChannel SoundGetChannelFromIndex(uint nIndex)
		{
			
			// Check for valid channel number
			return g_SoundVar.asSoundChannel[nIndex];
		}
		//---------------------------------------------------------------------------
		private static bool SoundPauseChannel(SSoundChannel pChannel, bool bIgnoreOneShot, bool bIgnoreStream)
		{
			
			if (pChannel == null)
				return false;
			
			// Check that sound is in use
			if((pChannel.nFlags & CHANNEL_INUSE) == 0)
				return false;

			// Check that sound is not already paused
			if((pChannel.nFlags & CHANNEL_PAUSED) == CHANNEL_PAUSED)
				return false;

			if (bIgnoreOneShot)
			{
				if ((pChannel.nFlags & CHANNEL_LOOPED)==0)
				{
					return false;
				}
			}

			// Just pause sounds
			if((bIgnoreStream == false) || ((pChannel.pMusicPlayer != null) && bIgnoreStream == true))
			{
				// Music uses the player's own pause, while effects are stopped and their position
				// saved, because they are resumed by playing again.
				if(pChannel.pMusicPlayer != null)
				{
					pChannel.pMusicPlayer.Pause();
				}
				else if (pChannel.pSoundPlayer != null)
				{
					// Saved here so SoundUnpauseChannel can restore where the effect was when it
					// stopped.
					pChannel.nSoundPlayerPosition = pChannel.pSoundPlayer.Position;
					pChannel.pSoundPlayer.Stop();
				}
				// This flag also stops Update from treating the stopped effect as finished and
				// freeing its slot.
				pChannel.nFlags |= CHANNEL_PAUSED;
				return true;
			}

			return false;
		}
		//---------------------------------------------------------------------------
		private static void SoundUnpauseChannel(SSoundChannel pChannel)
		{
			if (pChannel == null)
			{
				return;
			}

			// Check that sound is in use and paused
			if((pChannel.nFlags & (CHANNEL_PAUSED|CHANNEL_INUSE)) != (CHANNEL_PAUSED|CHANNEL_INUSE))
			{
				return;
			}

			// Just resume channels
			if(pChannel.pMusicPlayer != null)
			{
				pChannel.pMusicPlayer.Resume();
			}
			else if (pChannel.pSoundPlayer != null)
			{
				// Play comes first and the saved position is restored after it, so playback
				// continues from where it paused.
				pChannel.pSoundPlayer.Play();
				pChannel.pSoundPlayer.Position = pChannel.nSoundPlayerPosition;
			}
			pChannel.nFlags &= ~(CHANNEL_PAUSED);
		}
		//---------------------------------------------------------------------------
		public static ulong PauseAllSfxChannels()
		{
			return 0;
		}
		//---------------------------------------------------------------------------
		public static void UnpauseAllChannels(ulong nChannelMask=(0xffffffffffffffff))
		{
			for (uint i = 0; i < MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = SoundGetChannelFromIndex(i);
				SoundUnpauseChannel(pChannel);
			}
		}
		//---------------------------------------------------------------------------
		public static void StopAllChannels(bool bIgnoreOneShot)
		{
			for (uint i=0; i<MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = SoundGetChannelFromIndex(i);
				SoundStopChannel(pChannel, bIgnoreOneShot);
			}
		}
		//---------------------------------------------------------------------------
		private static ESoundVolumeGroup SoundChannelGetVolumeGroup(SSoundChannel pChannel)
		{
			// Just return the volume group
			return (ESoundVolumeGroup)pChannel.nVolGroup;
		}

		//---------------------------------------------------------------------------
		public static void PauseChannels(ESoundVolumeGroup eVolumeGroup, bool bIgnoreOneShot=false)
		{
			for (uint i=0; i<MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = SoundGetChannelFromIndex(i);
				
				if(SoundChannelGetVolumeGroup(pChannel)==eVolumeGroup)
				{
					SoundPauseChannel(pChannel, bIgnoreOneShot, false);
				}
			}
		}
		
		//---------------------------------------------------------------------------
		public static void SetListenerPosition(ref Matrix4 pmPosition)
		{
			return ;
		}
		//---------------------------------------------------------------------------
		public static void Update()
		{
			for (uint i=0; i < MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = g_SoundVar.asSoundChannel[i];

				// Only effect players are checked, so streams keep their slot until they are
				// stopped explicitly.
				if (pChannel.pSoundPlayer != null)
				{
					// Remove expired SFX
					if (pChannel.pSoundPlayer.Status == SoundStatus.Stopped)
					{
						// Effects stopped by a pause stay held; the rest have finished on their
						// own, and their player is disposed and their slot freed.
						if ((pChannel.nFlags & CHANNEL_PAUSED) == 0)
						{
							pChannel.pSound = null;
							pChannel.pSoundPlayer.Dispose();
							pChannel.pSoundPlayer = null;
							pChannel.nChannelId = 0;
							pChannel.nFlags = 0;
						}
					}
				}
			}
		}
		//---------------------------------------------------------------------------
		// Function Name: GetGroupVolume
		// Arguments:	ESoundVolumeGroup eGroup
		// Returns:		float
		//---------------------------------------------------------------------------
		public static float GetGroupVolume(ESoundVolumeGroup eGroup)
		{
			// Get the volume of the given volume group
			return g_SoundVar.afGroupVolumes[(uint)eGroup];
		}

		//---------------------------------------------------------------------------
		public static void SetGroupVolume(ESoundVolumeGroup eGroup, float fVolume)
		{
			// Set the volume of the given volume group
			g_SoundVar.afGroupVolumes[(uint)eGroup] = LlMath.ClampFloat(fVolume, 0.0f, 1.0f);
			// After the group value changes, every busy slot has its stored base volume reapplied,
			// so the new group scale takes effect at once.
			for (uint i=0; i < MAX_SFX_CHANNELS; ++i)
			{
				SSoundChannel pChannel = g_SoundVar.asSoundChannel[i];
				if ((pChannel.nFlags & CHANNEL_INUSE) == CHANNEL_INUSE)
				{
					SoundSetChannelVolume(pChannel, pChannel.fVolumeL, pChannel.fVolumeR);
				}
			}
		}
	}
}
