/*
 * Data holders for sound playback: SSoundChannel keeps one channel's flags, group, ID, priority,
 * stereo volume and its effect or music player objects, while SSoundGlobal holds 32 channel slots,
 * three group volumes and an ID counter starting at 0.
 */
using System;

namespace Galbenor
{
	public class SSoundChannel
	{
		public uint nFlags;
		public uint nVolGroup;
		public uint nChannelId;
		public EChannelType eType;
		public byte nPriority;
		public float fVolumeL;
		public float fVolumeR;
		public Sce.PlayStation.Core.Audio.Sound pSound;
		public Sce.PlayStation.Core.Audio.SoundPlayer pSoundPlayer;
		public UInt64 nSoundPlayerPosition;
		public Sce.PlayStation.Core.Audio.Bgm pMusic;
		public Sce.PlayStation.Core.Audio.BgmPlayer pMusicPlayer;
	}
	public class SSoundGlobal
	{	
		public uint nUniqueChannelId = 0;
		public SSoundChannel[] asSoundChannel = new SSoundChannel[32];
		public float[] afGroupVolumes = new float[3];
	}
}
