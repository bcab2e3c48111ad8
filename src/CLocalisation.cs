/*
 * Static configuration tables. CFG_LevelStyles gives nine level styles, each with a music track
 * ID, an ambient sound ID and a puzzle map style. Every picture, icon and footstep sound field in
 * them is null. CFG_Music lists music entries by stream file and volume. CLocalisation is a fixed
 * stub that reports no leaderboards and no achievements.
 */
namespace TelviLin{
/// <summary>
/// nNumberOfStyles is 9, which matches the nine entries in apStyles below, so a change to one needs
/// the same change to the other.
/// </summary>
public class CFG_LevelStyles
{
	public static SLevelStyles resource = 
	new SLevelStyles() {
		nNumberOfStyles = 9,
		apStyles = 
		new SLevelStyleSettings[] {
			new SLevelStyleSettings()
			{
	            // Several styles share ambient sound ID 0 and puzzle map style 0, so these values
	            // are not unique per style.
	            nMusicTrackID = 1, nAmbientSoundID = 0,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 2, nAmbientSoundID = 1,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 1,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 0, nAmbientSoundID = 4,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 3, nAmbientSoundID = 6,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 3,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 4, nAmbientSoundID = 2,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 5, nAmbientSoundID = 3,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 6, nAmbientSoundID = 5,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 2,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 7, nAmbientSoundID = 0,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
			new SLevelStyleSettings()
			{
	            nMusicTrackID = 8, nAmbientSoundID = 0,
	            pGameOverPic = null,
	            nPuzzleMapStyle = 0,
	            pStoryIcon = null,
	            pLevelWinIcon = null,
	            pFootstepSFX = null,
			},
		}
	};

}

/// <summary>
/// The table has twelve entries, and the last one has no file name and a volume of 0.
/// </summary>
public class CFG_Music
{
	public static SMusicResources resource = 
	new SMusicResources() {
		aMusicTracks = 
		new SMusicData[] {
			new SMusicData()
			{
				// No entry has a preloaded sample; each names a stream file under music/, except
				// the final entry.
				pSample = null,
				pStreamFilename = "music/The_Truck_Mix.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Icy_Wastes.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Boat_Mix.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Oil_Rig.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Snowy_Trees.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Night_Forest.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Container_Port.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/Front_End_Music.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/The_Boss.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/Menu_Music.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = "music/Outro_Mix.mp3",
				fVolume = 1.0f
			},
			new SMusicData()
			{
				pSample = null,
				pStreamFilename = null,
				fVolume = 0.0f
			},
		}
	};
}

/// <summary>
/// Platform services: this version has no leaderboards or achievements.
/// </summary>
public class CLocalisation
{
	/// <summary>
	/// A single shared instance, created when the class is first used.
	/// </summary>
	public static CLocalisation g_Data = new CLocalisation();

	public bool IsLeaderboardsAvailable()
	{
		// Fixed false, so any code that checks it sees no leaderboard service.
		return false;
	}

	public bool IsAchievementsAvailable()
	{
		// Fixed false in the same way for achievements.
		return false;
	}
}
}//namespace
