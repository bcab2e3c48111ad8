/*
 * Plain data classes for sound streams, samples, effects and music track details; an effect keeps
 * a base and a variation for volume and pitch, plus its samples and their count.
 */
namespace Galbenor
{
	public class SSoundStream
	{
		public string pFilename;
	}
	public class SSoundSample
	{
		public string pName;
	}
	public class SSoundEffect
	{
		public float fVolumeBase;
		public float fVolumeVar;
		public float fPitchBase;
		public float fPitchVar;
		public uint nSampleCount;
		public SSoundSample[] apSamples;
	}
	public class SMusicInfo
	{
		public string m_szTitle;
		public string m_szArtist;
		public string m_szAlbum;
		public string m_szGenre;
		public uint m_nTrackNumber;
		public uint m_nDuration;
	}
}
