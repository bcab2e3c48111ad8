/*
 * Defines six puzzle level resources, 101 to 106, each as a class whose static constructor fills
 * one static SGridWorldResource. Each resource is an array of SGridWorldSetting entries, each
 * pairing a numeric nType with a data object in pData: 1 with a background colour, 10 with a
 * lighting index, 12 with a style number, 13 with a water level, and 0 with null data. Every array
 * is sized to exactly its entries and ends with the nType 0 entry. Only 101, 104 and 105 have a
 * background colour, and only 105 a water level.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace TelviLin
{
	/// <summary>
	/// Level 101's data lives only in static state; instances carry nothing.
	/// </summary>
	public class GWLD_Puzzle_Level_101
	{
		/// <summary>
		/// Filled by the static constructor, which the runtime runs once before the first access to
		/// this field, so readers see the built resource.
		/// </summary>
		public static SGridWorldResource resource;
		
		/// <summary>
		/// Creating an instance is not needed to build the resource; the first read of the static
		/// field triggers the static constructor as well.
		/// </summary>
		public GWLD_Puzzle_Level_101 ()
		{
			
		}
		
		/// <summary>
		/// Runs at most once for the class, so a single resource object is built and shared by
		/// every reader.
		/// </summary>
		static GWLD_Puzzle_Level_101 ()
		{
			//puzzle level 101
			SGridWorldResource resource_puzzle_level_101 = new SGridWorldResource();
			// Assigned before the settings are filled, which readers cannot observe because the
			// static constructor finishes before other code reaches the field.
			resource = resource_puzzle_level_101;
			
			// Four slots: background colour, lighting, style, and the closing nType 0 entry, in
			// that order.
			resource_puzzle_level_101.apSettings = new SGridWorldSetting[4];
			
			//starting background colour
			SGridWorldBackGroundColour resource_puzzle_level_101_background = new SGridWorldBackGroundColour();
			// Three components, set to 0, 0 and 128 below; 104 and 105 use the same three values.
			resource_puzzle_level_101_background.anColourRGB = new uint[3];
			resource_puzzle_level_101_background.anColourRGB[0] = 0;
			resource_puzzle_level_101_background.anColourRGB[1] = 0;
			resource_puzzle_level_101_background.anColourRGB[2] = 128;
			
			SGridWorldSetting resource_puzzle_level_101_setting_background = new SGridWorldSetting ();
			resource_puzzle_level_101_setting_background.pData = resource_puzzle_level_101_background;
			// nType 1 goes with the background colour object in pData; across all six levels each
			// nType value is paired with the same data type.
			resource_puzzle_level_101_setting_background.nType = 1;
			
			resource_puzzle_level_101.apSettings[0] = resource_puzzle_level_101_setting_background;			
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_101_lighting = new SGridWorldLightingSetting();
			// Lighting index 1, shared by every level here except 103.
			resource_puzzle_level_101_lighting.nLightingIndex = 1;
			
			SGridWorldSetting resource_puzzle_level_101_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_101_setting_lighting.pData = resource_puzzle_level_101_lighting;
			resource_puzzle_level_101_setting_lighting.nType = 10;
			
			resource_puzzle_level_101.apSettings[1] = resource_puzzle_level_101_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_101_style = new SGridWorldLevelStyleSetting();
			// Style 3, the same as level 102.
			resource_puzzle_level_101_style.nStyle = 3;
			
			SGridWorldSetting resource_puzzle_level_101_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_101_setting_style.pData = resource_puzzle_level_101_style;
			resource_puzzle_level_101_setting_style.nType = 12;
			
			resource_puzzle_level_101.apSettings[2] = resource_puzzle_level_101_setting_style;
			
			//exit
			SGridWorldSetting resource_puzzle_level_101_setting_exit = new SGridWorldSetting ();
			// The final entry carries no data; each level's array ends with one like it.
			resource_puzzle_level_101_setting_exit.pData = null;
			resource_puzzle_level_101_setting_exit.nType = 0;
			
			resource_puzzle_level_101.apSettings[3] = resource_puzzle_level_101_setting_exit;			
		}
		
	}
	
	/// <summary>
	/// Same pattern as level 101, but with no background colour setting.
	/// </summary>
	public class GWLD_Puzzle_Level_102
	{
		public static SGridWorldResource resource;
		
		public GWLD_Puzzle_Level_102 ()
		{
			
		}
		
		static GWLD_Puzzle_Level_102 ()
		{
			//puzzle level 102
			SGridWorldResource resource_puzzle_level_102 = new SGridWorldResource();
			resource = resource_puzzle_level_102;
			
			// Three slots, so lighting moves to index 0 and the closing entry to index 2.
			resource_puzzle_level_102.apSettings = new SGridWorldSetting[3];
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_102_lighting = new SGridWorldLightingSetting();
			resource_puzzle_level_102_lighting.nLightingIndex = 1;
			
			SGridWorldSetting resource_puzzle_level_102_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_102_setting_lighting.pData = resource_puzzle_level_102_lighting;
			resource_puzzle_level_102_setting_lighting.nType = 10;
			
			resource_puzzle_level_102.apSettings[0] = resource_puzzle_level_102_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_102_style = new SGridWorldLevelStyleSetting();
			// Style 3 again, matching level 101.
			resource_puzzle_level_102_style.nStyle = 3;
			
			SGridWorldSetting resource_puzzle_level_102_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_102_setting_style.pData = resource_puzzle_level_102_style;
			resource_puzzle_level_102_setting_style.nType = 12;
			
			resource_puzzle_level_102.apSettings[1] = resource_puzzle_level_102_setting_style;
			
			//exit
			SGridWorldSetting resource_puzzle_level_102_setting_exit = new SGridWorldSetting ();
			resource_puzzle_level_102_setting_exit.pData = null;
			resource_puzzle_level_102_setting_exit.nType = 0;
			
			// The array holds exactly three slots, so adding a setting means enlarging it and
			// moving this entry to the new last index.
			resource_puzzle_level_102.apSettings[2] = resource_puzzle_level_102_setting_exit;				
		}
		
	}
	
	/// <summary>
	/// Same shape as level 102, differing only in lighting index and style.
	/// </summary>
	public class GWLD_Puzzle_Level_103
	{
		public static SGridWorldResource resource;
		
		public GWLD_Puzzle_Level_103 ()
		{
			
		}
		
		static GWLD_Puzzle_Level_103 ()
		{
			//puzzle level 103
			SGridWorldResource resource_puzzle_level_103 = new SGridWorldResource();
			resource = resource_puzzle_level_103;
			
			resource_puzzle_level_103.apSettings = new SGridWorldSetting[3];
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_103_lighting = new SGridWorldLightingSetting();
			// Index 0; this is the only level here that does not use 1.
			resource_puzzle_level_103_lighting.nLightingIndex = 0;
			
			SGridWorldSetting resource_puzzle_level_103_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_103_setting_lighting.pData = resource_puzzle_level_103_lighting;
			resource_puzzle_level_103_setting_lighting.nType = 10;
			
			resource_puzzle_level_103.apSettings[0] = resource_puzzle_level_103_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_103_style = new SGridWorldLevelStyleSetting();
			// Style 6, shared with level 106.
			resource_puzzle_level_103_style.nStyle = 6;
			
			SGridWorldSetting resource_puzzle_level_103_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_103_setting_style.pData = resource_puzzle_level_103_style;
			resource_puzzle_level_103_setting_style.nType = 12;
			
			resource_puzzle_level_103.apSettings[1] = resource_puzzle_level_103_setting_style;
			
			//exit
			SGridWorldSetting resource_puzzle_level_103_setting_exit = new SGridWorldSetting ();
			resource_puzzle_level_103_setting_exit.pData = null;
			resource_puzzle_level_103_setting_exit.nType = 0;
			
			resource_puzzle_level_103.apSettings[2] = resource_puzzle_level_103_setting_exit;					
		}
		
	}
	
	/// <summary>
	/// Same four settings as level 101 with the same colour and lighting, differing only in style.
	/// </summary>
	public class GWLD_Puzzle_Level_104
	{
		public static SGridWorldResource resource;
		
		public GWLD_Puzzle_Level_104 ()
		{
			
		}
		
		static GWLD_Puzzle_Level_104 ()
		{
			//puzzle level 104
			SGridWorldResource resource_puzzle_level_104 = new SGridWorldResource();
			resource = resource_puzzle_level_104;
			
			// Sized for background, lighting, style and the closing entry.
			resource_puzzle_level_104.apSettings = new SGridWorldSetting[4];
			
			//starting background colour
			SGridWorldBackGroundColour resource_puzzle_level_104_background = new SGridWorldBackGroundColour();
			resource_puzzle_level_104_background.anColourRGB = new uint[3];
			resource_puzzle_level_104_background.anColourRGB[0] = 0;
			resource_puzzle_level_104_background.anColourRGB[1] = 0;
			resource_puzzle_level_104_background.anColourRGB[2] = 128;
			
			SGridWorldSetting resource_puzzle_level_104_setting_background = new SGridWorldSetting ();
			resource_puzzle_level_104_setting_background.pData = resource_puzzle_level_104_background;
			resource_puzzle_level_104_setting_background.nType = 1;
			
			resource_puzzle_level_104.apSettings[0] = resource_puzzle_level_104_setting_background;
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_104_lighting = new SGridWorldLightingSetting();
			resource_puzzle_level_104_lighting.nLightingIndex = 1;
			
			SGridWorldSetting resource_puzzle_level_104_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_104_setting_lighting.pData = resource_puzzle_level_104_lighting;
			resource_puzzle_level_104_setting_lighting.nType = 10;
			
			resource_puzzle_level_104.apSettings[1] = resource_puzzle_level_104_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_104_style = new SGridWorldLevelStyleSetting();
			// Style 2, used by no other level here.
			resource_puzzle_level_104_style.nStyle = 2;
			
			SGridWorldSetting resource_puzzle_level_104_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_104_setting_style.pData = resource_puzzle_level_104_style;
			resource_puzzle_level_104_setting_style.nType = 12;
			
			resource_puzzle_level_104.apSettings[2] = resource_puzzle_level_104_setting_style;
			
			//exit
			SGridWorldSetting resource_puzzle_level_104_setting_exit = new SGridWorldSetting ();
			resource_puzzle_level_104_setting_exit.pData = null;
			resource_puzzle_level_104_setting_exit.nType = 0;
			
			resource_puzzle_level_104.apSettings[3] = resource_puzzle_level_104_setting_exit;					
	
		}
		
	}
	
	/// <summary>
	/// The only level here with five settings: it adds a water level before the closing entry.
	/// </summary>
	public class GWLD_Puzzle_Level_105
	{
		public static SGridWorldResource resource;
		
		public GWLD_Puzzle_Level_105 ()
		{
			
		}
		
		static GWLD_Puzzle_Level_105 ()
		{
			//puzzle level 105
			SGridWorldResource resource_puzzle_level_105 = new SGridWorldResource();
			resource = resource_puzzle_level_105;
			
			// Five slots; the water setting takes index 3, which pushes the closing entry to index
			// 4.
			resource_puzzle_level_105.apSettings = new SGridWorldSetting[5];
			
			//starting background colour
			SGridWorldBackGroundColour resource_puzzle_level_105_background = new SGridWorldBackGroundColour();
			resource_puzzle_level_105_background.anColourRGB = new uint[3];
			resource_puzzle_level_105_background.anColourRGB[0] = 0;
			resource_puzzle_level_105_background.anColourRGB[1] = 0;
			resource_puzzle_level_105_background.anColourRGB[2] = 128;
			
			SGridWorldSetting resource_puzzle_level_105_setting_background = new SGridWorldSetting ();
			resource_puzzle_level_105_setting_background.pData = resource_puzzle_level_105_background;
			resource_puzzle_level_105_setting_background.nType = 1;
			
			resource_puzzle_level_105.apSettings[0] = resource_puzzle_level_105_setting_background;
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_105_lighting = new SGridWorldLightingSetting();
			resource_puzzle_level_105_lighting.nLightingIndex = 1;
			
			SGridWorldSetting resource_puzzle_level_105_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_105_setting_lighting.pData = resource_puzzle_level_105_lighting;
			resource_puzzle_level_105_setting_lighting.nType = 10;
			
			resource_puzzle_level_105.apSettings[1] = resource_puzzle_level_105_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_105_style = new SGridWorldLevelStyleSetting();
			// Style 4, used by no other level here.
			resource_puzzle_level_105_style.nStyle = 4;
			
			SGridWorldSetting resource_puzzle_level_105_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_105_setting_style.pData = resource_puzzle_level_105_style;
			resource_puzzle_level_105_setting_style.nType = 12;
			
			resource_puzzle_level_105.apSettings[2] = resource_puzzle_level_105_setting_style;
			
			//water level
			SGridWorldWaterLevelSetting resource_puzzle_level_105_water = new SGridWorldWaterLevelSetting();
			// Water level 1, stored with nType 13 below; no other level sets one.
			resource_puzzle_level_105_water.nWaterLevel = 1;
			
			SGridWorldSetting resource_puzzle_level_105_setting_water = new SGridWorldSetting ();
			resource_puzzle_level_105_setting_water.pData = resource_puzzle_level_105_water;
			resource_puzzle_level_105_setting_water.nType = 13;
			
			resource_puzzle_level_105.apSettings[3] = resource_puzzle_level_105_setting_water;
			
			//exit
			SGridWorldSetting resource_puzzle_level_105_setting_exit = new SGridWorldSetting ();
			resource_puzzle_level_105_setting_exit.pData = null;
			resource_puzzle_level_105_setting_exit.nType = 0;
			
			// Index 4 is the last of five, keeping the nType 0 entry at the end as in every level.
			resource_puzzle_level_105.apSettings[4] = resource_puzzle_level_105_setting_exit;					
		}
		
	}
	
	/// <summary>
	/// Same shape as levels 102 and 103: lighting, style, then the closing entry.
	/// </summary>
	public class GWLD_Puzzle_Level_106
	{
		public static SGridWorldResource resource;
		
		public GWLD_Puzzle_Level_106 ()
		{
			
		}
		
		static GWLD_Puzzle_Level_106 ()
		{
			//puzzle level 106
			SGridWorldResource resource_puzzle_level_106 = new SGridWorldResource();
			resource = resource_puzzle_level_106;
			
			resource_puzzle_level_106.apSettings = new SGridWorldSetting[3];
			
			//lighting setting
			SGridWorldLightingSetting resource_puzzle_level_106_lighting = new SGridWorldLightingSetting();
			// Lighting index 1 together with style 6 is a combination only this level uses; 103
			// pairs style 6 with index 0.
			resource_puzzle_level_106_lighting.nLightingIndex = 1;
			
			SGridWorldSetting resource_puzzle_level_106_setting_lighting = new SGridWorldSetting ();
			resource_puzzle_level_106_setting_lighting.pData = resource_puzzle_level_106_lighting;
			resource_puzzle_level_106_setting_lighting.nType = 10;
			
			resource_puzzle_level_106.apSettings[0] = resource_puzzle_level_106_setting_lighting;
			
			//level style
			SGridWorldLevelStyleSetting resource_puzzle_level_106_style = new SGridWorldLevelStyleSetting();
			resource_puzzle_level_106_style.nStyle = 6;
			
			SGridWorldSetting resource_puzzle_level_106_setting_style = new SGridWorldSetting ();
			resource_puzzle_level_106_setting_style.pData = resource_puzzle_level_106_style;
			resource_puzzle_level_106_setting_style.nType = 12;
			
			resource_puzzle_level_106.apSettings[1] = resource_puzzle_level_106_setting_style;
			
			//exit
			SGridWorldSetting resource_puzzle_level_106_setting_exit = new SGridWorldSetting ();
			resource_puzzle_level_106_setting_exit.pData = null;
			resource_puzzle_level_106_setting_exit.nType = 0;
			
			// Last slot of three, holding the nType 0 entry.
			resource_puzzle_level_106.apSettings[2] = resource_puzzle_level_106_setting_exit;					
		}
		
	}
}
