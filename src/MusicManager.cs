/*
 * Drives three sound channels (music, incidental and ambience) through one shared manager.
 * Initialise must run before Play, which reads the track table and the track count. Play starts a
 * sample or stream on a channel and sets that channel's fade level. Update, called each frame,
 * frees channels that have finished and moves each fade level by the frame time. While incidental
 * music is active, the main music is pushed down; when it ends, the music rises again. A channel
 * handle of 0 means the channel is idle. The final volume is the product of fade level, global
 * volume, per-track volume and global fade.
 */
using System;
using Sce.PlayStation.Core;
using System.Runtime.InteropServices;

namespace TelviLin
{
	#region Enum: EMusicChannel
	//-----------------------
	//-----------------------
	public enum EMusicChannel
	{
		ECHANNEL_MUSIC,
		ECHANNEL_INCIDENTAL,
		ECHANNEL_AMBIENCE,
		/// <summary>
		/// Equals 3, matching the length of every per-channel array below.
		/// </summary>
		ECHANNEL_COUNT,
	};
	#endregion

	#region Class: SMusicData
	//-----------------------
	//-----------------------
	public class SMusicData
	{
		public Galbenor.SSoundSample pSample;
		public string		pStreamFilename;
		public float		fVolume;
	};
	#endregion

	#region Class: SMusicResources
	//-----------------------
	//-----------------------
	public class SMusicResources
	{
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public SMusicData[] aMusicTracks;
	};
	#endregion
}

namespace TelviLin
{
	#region Class: SMusicRes
	//-----------------------
	//-----------------------
	public class SMusicRes
	{
		public SMusicResources	m_pRes;
	};
	#endregion

	#region Class: CMusicManager
	//-----------------------
	//-----------------------
	public class CMusicManager
	{
		public static CMusicManager	g_MusicManager = new CMusicManager();
		
		protected SMusicResources	m_pResources;

		/// <summary>
		/// Counts only the leading tracks before the first empty entry; Play rejects track numbers
		/// at or above it.
		/// </summary>
		protected uint	m_nNumberOfTracks;

		protected uint[]	m_ahChannels = new uint[3];
		/// <summary>
		/// -1 marks a channel with no track, so any valid track number differs from it in Play.
		/// </summary>
		protected int[]		m_anCurrentTracks = new int[3];
		/// <summary>
		/// Fade level of each channel, kept in 0..1 by Update.
		/// </summary>
		protected float[]	m_afVolumes = new float[3];
		/// <summary>
		/// Per-track volume taken from SMusicData.fVolume when the track starts.
		/// </summary>
		protected float[]	m_afChannelVolumeMods = new float[3];
		protected float[]	m_afPitches = new float[3];
		protected float[]	m_afTargetPitches = new float[3];

		/// <summary>
		/// While true, incidental music fades in and the main music fades out.
		/// </summary>
		protected bool	m_bIncidentalMusicActive;
		
		protected float	m_fGlobalVolume;
		protected float	m_fGlobalVolumeFade;
		/// <summary>
		/// Makes Update resend the volume even when a fade level did not change, so a FadeVolume
		/// call reaches channels already at full or zero level.
		/// </summary>
		protected bool	m_bForceVolumeUpdate;
		//-----------------------
		
		//Initialise
		//-----------------------
		public CMusicManager()
		{
			m_pResources			= null;
			m_bIncidentalMusicActive= false;
			m_fGlobalVolume			= 1.0f;
			m_fGlobalVolumeFade		= 1.0f;
			m_bForceVolumeUpdate	= false;

			for(uint nI=0;nI<3;nI++)
			{
				m_anCurrentTracks[nI]		= -1;
				m_ahChannels[nI]			= 0;
				m_afVolumes[nI]				= 0.0f;
				m_afChannelVolumeMods[nI]	= 1.0f;
			}
		}

		public void Initialise(SMusicResources pResources)
		{
			m_pResources			= pResources;
			m_fGlobalVolume			= 1.0f;

			m_nNumberOfTracks = 0;

			uint nCount = 0;

			SMusicData pData = m_pResources.aMusicTracks[nCount];
			// Stops at the first entry with neither a sample nor a stream, so the 32-slot table
			// needs such an entry. For example, tracks in slots 0 to 4 with slot 5 empty give a
			// count of 5.
			while((pData.pSample!=null)||(pData.pStreamFilename!=null))
			{
				nCount++;
				pData = m_pResources.aMusicTracks[nCount];
				m_nNumberOfTracks++;
			}
		}
		//-----------------------
		
		//Update
		//-----------------------
		public void Update(float fTimeDelta)
		{
			for(uint nI=0;nI<3;nI++)
			{
				if(m_ahChannels[nI]!=0)
				{
					if(Galbenor.LlSound.ChannelIsPlaying(m_ahChannels[nI])==false)
					{
						m_ahChannels[nI]		= 0;
						m_anCurrentTracks[nI]	= -1;

						// Channel 1 is the incidental channel, so its ending also ends the ducking
						// of the main music.
						if(nI==1)
						{
							m_bIncidentalMusicActive = false;
						}
					}
					else
					{
						// Once the incidental channel has been released and has faded to zero, it
						// is stopped instead of left playing silently.
						if((nI == 1) && (m_bIncidentalMusicActive == false) && (m_afVolumes[nI] == 0.0f))
						{
							Galbenor.LlSound.ChannelStop(m_ahChannels[nI]);
							m_ahChannels[nI]		= 0;
							m_anCurrentTracks[nI]	= -1;
						}
						else
						{
							//Update Volume
							float fVolumeMod = 0.0f;
							switch(nI)
							{
							case (uint)EMusicChannel.ECHANNEL_INCIDENTAL:
								if(m_bIncidentalMusicActive)
								{
									// Incidental music fades in or out at 1 per second.
									fVolumeMod = fTimeDelta;
								}
								else
								{
									fVolumeMod = -fTimeDelta;
								}
								break;
							case (uint)EMusicChannel.ECHANNEL_MUSIC:
								if(m_bIncidentalMusicActive)
								{
									// Music ducks eight times faster than it recovers, falling
									// from 1 to 0 in 0.125 s.
									fVolumeMod = -fTimeDelta*8.0f;
								}
								else
								{
									fVolumeMod = fTimeDelta;
								}
								break;
							case (uint)EMusicChannel.ECHANNEL_AMBIENCE:
								fVolumeMod = fTimeDelta;
								break;
							}
			   
							float fPrevVolume		= m_afVolumes[nI];
							// The clamp stops the level at its limits. At 1.0 plus a rising step
							// the level stays 1.0, so no volume call is made.
							m_afVolumes[nI]			= Galbenor.LlMath.ClampFloat(m_afVolumes[nI]+fVolumeMod, 0.0f, 1.0f);
							if((m_afVolumes[nI]!=fPrevVolume)||(m_bForceVolumeUpdate))
							{
								// For example, level 0.5, global volume 1, track volume 0.8 and
								// fade 1 give 0.4.
								float fVolume = m_afVolumes[nI]*m_fGlobalVolume*m_afChannelVolumeMods[nI]*m_fGlobalVolumeFade;
								Galbenor.LlSound.ChannelSetVolume(m_ahChannels[nI], fVolume);
							}

							//Update Pitch
							if(m_afPitches[nI] != m_afTargetPitches[nI])
							{
								// Pitch glides at 1 per second toward its target and is clamped so
								// it never overshoots; going from 1.0 to 1.5 takes 0.5 s.
								if(m_afPitches[nI] > m_afTargetPitches[nI])
								{
									m_afPitches[nI] -= fTimeDelta;
									if(m_afPitches[nI] < m_afTargetPitches[nI])
									{
										m_afPitches[nI] = m_afTargetPitches[nI];
									}
								}
								else
								{
									m_afPitches[nI] += fTimeDelta;
									if(m_afPitches[nI] > m_afTargetPitches[nI])
									{
										m_afPitches[nI] = m_afTargetPitches[nI];
									}
								}

								Galbenor.LlSound.ChannelSetPitch(m_ahChannels[nI], m_afPitches[nI]);
							}
						}
					}
				}
			}
		}
		//-----------------------
		
		//Play
		//-----------------------
		public void Play(EMusicChannel eChannel, int nTrack)
		{
			// Asking for the track already playing does nothing. Only track numbers from 0 up
			// to the track count are accepted.
			if((nTrack != m_anCurrentTracks[(uint)eChannel]) && (nTrack>=0) && (nTrack<m_nNumberOfTracks))
			{
				//This channel is already playing, so stop it
				if(m_ahChannels[(uint)eChannel]!=0)
				{
					Galbenor.LlSound.ChannelStop(m_ahChannels[(uint)eChannel]);
					m_ahChannels[(uint)eChannel]		= 0;
					m_anCurrentTracks[(uint)eChannel]	= -1;
				}
				
				SMusicData pData = m_pResources.aMusicTracks[nTrack];

				//Assume looping
				bool bLoop					= true;
				//Assume music SFX group
				Galbenor.ESoundVolumeGroup eSFXGroup	= Galbenor.ESoundVolumeGroup.ESVG_MUSIC;
				
				//Handle specific logic...?
				m_afChannelVolumeMods[(uint)eChannel] = pData.fVolume;
				// Incidental music plays once at full level and starts the ducking. Main music
				// starts silent if incidental music was playing and clears that flag, so it fades
				// in while the incidental fades out. Ambience always starts at 0 and fades in.
				switch(eChannel)
				{
				case EMusicChannel.ECHANNEL_INCIDENTAL:
					m_bIncidentalMusicActive	= true;
					bLoop						= false;
					m_afVolumes[(uint)eChannel]	= 1.0f;
					break;
				case EMusicChannel.ECHANNEL_MUSIC:
					m_afVolumes[(uint)eChannel] = m_bIncidentalMusicActive ? 0.0f : 1.0f;
					m_bIncidentalMusicActive	= false;
					break;
				default:
					eSFXGroup					= Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS;
					m_afVolumes[(uint)eChannel] = 0.0f;
					break;
				}
				
				//Start Playing!
				float fVolume = m_afVolumes[(uint)eChannel]*m_fGlobalVolume*m_afChannelVolumeMods[(uint)eChannel]*m_fGlobalVolumeFade;

				// Every new track starts at normal pitch, which cancels any earlier
				// SetChannelPitch target.
				m_afPitches[(uint)eChannel] = m_afTargetPitches[(uint)eChannel] = 1.0f;

				if(pData.pSample!=null)
				{
					// Looping tracks pass a loop count of 0 and one-shot tracks pass 1.
					uint nLoopCount = (bLoop==true) ? 0u : 1u;
					m_ahChannels[(uint)eChannel]		= Galbenor.LlSound.PlaySample(pData.pSample, fVolume, 1.0f, nLoopCount, eSFXGroup, 128, true);
					m_anCurrentTracks[(uint)eChannel]	= nTrack;
				}
				else if(pData.pStreamFilename!=null)
				{
					// A stream is used only when the entry has no sample.
					var pStream			= new Galbenor.SSoundStream ();
					pStream.pFilename	= pData.pStreamFilename;
					m_ahChannels[(uint)eChannel]		= Galbenor.LlSound.PlayStream(pStream, fVolume, 1.0f, bLoop, eSFXGroup, false);
					m_anCurrentTracks[(uint)eChannel]	= nTrack;
				}
			}
		}
		//-----------------------
		
		//Stop
		//-----------------------
		public void Stop(EMusicChannel eChannel)
		{
			// Update stops the incidental channel once its level reaches zero.
			if(eChannel == EMusicChannel.ECHANNEL_INCIDENTAL)
			{
				//The incidental channel may need to continue playing
				//so just let it fade out.
				m_bIncidentalMusicActive = false;
			}
			else if(m_ahChannels[(uint)eChannel]!=0)
			{
				Galbenor.LlSound.ChannelStop(m_ahChannels[(uint)eChannel]);
				m_ahChannels[(uint)eChannel]		= 0;
				m_anCurrentTracks[(uint)eChannel]	= -1;
			}
		}
		//-----------------------
		
		//StopAll
		//-----------------------
		public void StopAll()
		{
			for(uint nI=0;nI<3;nI++)
			{
				if(m_ahChannels[nI]!=0)
				{
					Galbenor.LlSound.ChannelStop(m_ahChannels[nI]);
					m_ahChannels[nI] = 0;
				}

				// Clears track numbers even on idle channels, so a following Play of any track is
				// accepted.
				m_anCurrentTracks[nI] = -1;
			}

			// Resets the global fade so the next tracks start at full level.
			m_fGlobalVolumeFade = 1.0f;
		}
		//-----------------------
		
		//FadeVolume
		//-----------------------
		public void FadeVolume(float fFade)
		{
			// Clamped, so for example 1.5 becomes 1.0.
			m_fGlobalVolumeFade	= Galbenor.LlMath.ClampFloat(fFade, 0.0f, 1.0f);
			m_bForceVolumeUpdate= true;
		}
		//-----------------------
		
		//UnpauseAll
		//-----------------------
		public void UnpauseAll()
		{
			// Only live channels are unpaused; idle ones have handle 0.
			for(uint nI=0;nI<3;nI++)
			{
				if(m_ahChannels[nI]!=0)
				{
					Galbenor.LlSound.ChannelUnpause(m_ahChannels[nI]);
				}
			}
		}
		//-----------------------
		
		//SetChannelPitch
		//-----------------------
		public void SetChannelPitch(EMusicChannel eChannel, float fPitch)
		{
			// Ignored on an idle channel. Otherwise Update moves the pitch toward the target at 1
			// per second.
			if(m_ahChannels[(uint)eChannel]!=0)
			{
				m_afTargetPitches[(uint)eChannel] = fPitch;
			}
		}
		//-----------------------
	};
	#endregion
}
