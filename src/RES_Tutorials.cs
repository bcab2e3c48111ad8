/*
 * Holds the static tutorial data as a single object initializer: text and prompt colours, border
 * and panel offset values, and an array of tutorial entries. Each entry ties a marker name, stored
 * as the uint cast of that string's GetHashCode, to one or more pages. Each page pairs a language
 * text ID with a panel image filename. Nothing here runs beyond static initialization, and every
 * reader of the static field shares the built data. The array ends with a null element after the
 * last entry.
 */
namespace TelviLin
{
	///////////////////////////////////////////////////////
	//  Tutorials Data
	///////////////////////////////////////////////////////

	public class RES_Tutorials
	{
		/// <summary>
		/// A single static instance, built the first time RES_Tutorials is touched.
		/// pTextPanelTexture is left null, so the only textures given here are the per-page panel
		/// images. Both colour arrays hold four bytes, all 255. The border and offset floats are
		/// stored as written, with no scaling in this file.
		/// </summary>
		public static STutorialManagerResources resource = new STutorialManagerResources()
		{
			m_anTextColour			= new byte[]{ 255, 255, 255, 255 },
			m_anPromptColour		= new byte[]{ 255, 255, 255, 255 },
			pTextPanelTexture		= null,
			m_fBorder				= 128.0f,
			m_fTextPanelOffset		= 8.0f,

			apTutorials		= new STutorialManagerResources.STutorialResource[]
			{
				new STutorialManagerResources.STutorialResource()// 1 	 MARKER_HELP 1
				{
					// nNumberOfPages has to match the length of aPages, here 1 and 1. nHash is the
					// marker name's string hash cast to uint, so a negative hash wraps to a large
					// unsigned value instead of failing. A lookup only matches if it hashes
					// exactly this text, including the single space and the number, in the same
					// process.
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 1".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The text ID does not come from the marker number: marker 1 uses 23
							// and marker 2 uses 20. The panel image is named by pFilename inside a
							// new STexture object that belongs to this page alone.
							nDescLangID		= 23,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_SnowPush.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 2 	 MARKER_HELP 2
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 2".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 20 is lower than marker 1's 23, so the IDs follow no order tied
							// to entry position.
							nDescLangID		= 20,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IcePush.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 3 	 MARKER_HELP 3
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 3".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 24 and Panel_IceBreak.png appear only in this entry, so
							// changing either affects marker 3 alone.
							nDescLangID		= 24,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceBreak.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 4 	 MARKER_HELP 4
				{
					nNumberOfPages		= 2,
					nHash				= (uint)"MARKER_HELP 4".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// First of two pages, matching nNumberOfPages of 2. The page order is
							// the array order, so this text 28 page comes before the text 29 page
							// below.
							nDescLangID		= 28,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper.png",
							},
						},
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{
							nDescLangID		= 29,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper_Squish.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 5 	 MARKER_HELP 5
				{
					nNumberOfPages		= 2,
					nHash				= (uint)"MARKER_HELP 5".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Repeats marker 4's two pages exactly, texts 28 and 29 with the same
							// two panels. Each entry builds its own STexture objects, so editing
							// one pair leaves the other unchanged.
							nDescLangID		= 28,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper.png",
							},
						},
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{
							nDescLangID		= 29,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper_Squish.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 6	 MARKER_HELP 6
				{
					nNumberOfPages		= 2,
					nHash				= (uint)"MARKER_HELP 6".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Two pages, texts 37 and 38; markers 29 and 30 later each show one of
							// these pages on its own.
							nDescLangID		= 37,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceBridge01.png",
							},
						},
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{
							nDescLangID		= 38,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceBridge02.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 7	 MARKER_HELP 7
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 7".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Starts a run of single-page entries, markers 7 to 9, with the
							// consecutive text IDs 25, 26 and 27.
							nDescLangID		= 25,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Dyno_Push.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 8	 MARKER_HELP 8
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 8".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 26, the middle of the 25 to 27 run.
							nDescLangID		= 26,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Dyno_Boom.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 9	 MARKER_HELP 9
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 9".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 27 ends that run. The next entry jumps to 30 because 28 and 29
							// belong to the two-page entries above.
							nDescLangID		= 27,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Dyno_Fuse.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 10	 MARKER_HELP 10
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 10".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 30 follows the 28 and 29 pair used by markers 4 and 5.
							nDescLangID		= 30,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper_DoubleSquish.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 11	 MARKER_HELP 11
				{
					nNumberOfPages		= 2,
					nHash				= (uint)"MARKER_HELP 11".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Two pages, texts 35 and 36; markers 31 and 32 later show these same
							// two pages separately, one each.
							nDescLangID		= 35,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Igloo.png",
							},
						},
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{
							nDescLangID		= 36,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Igloo_Bash.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 12	 MARKER_HELP 12
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 12".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 39 and Panel_FreezeBlock.png are not reused by any other entry
							// in this array.
							nDescLangID		= 39,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_FreezeBlock.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 13	 MARKER_HELP 13
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 13".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 296 is also used by marker 18 with a different panel image, so
							// changing that text changes both tutorials.
							nDescLangID		= 296,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_MetalBlock_Push.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 14	 MARKER_HELP 14
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 14".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 48 with the door switch panel; marker 15 follows with 49.
							nDescLangID		= 48,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_DoorSwitch.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 15	 MARKER_HELP 15
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 15".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 49 is used by this entry alone.
							nDescLangID		= 49,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_ToggleSwitch.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 16	 MARKER_HELP 16
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 16".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 54 is shared with marker 17, which pairs it with
							// Panel_CageBreak.png; the two markers differ only by image.
							nDescLangID		= 54,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Snowman.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 17	 MARKER_HELP 17
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 17".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Same text 54 as marker 16 but a different panel, so one text entry
							// serves two images.
							nDescLangID		= 54,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_CageBreak.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 18	 MARKER_HELP 18
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 18".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Same text 296 as marker 13, paired here with Panel_MetalBlock.png
							// rather than Panel_MetalBlock_Push.png.
							nDescLangID		= 296,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_MetalBlock.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 19	 MARKER_HELP 19
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 19".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 98 and the cracked block panel are used by this entry only.
							nDescLangID		= 98,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Cracked_Block.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 20	 MARKER_HELP 20
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 20".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 103; marker 21 follows with 104.
							nDescLangID		= 103,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_BlockSwitch.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 21	 MARKER_HELP 21
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 21".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 104. No blank line separates this entry from the next one,
							// which has no effect on the data.
							nDescLangID		= 104,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_ClockSwitch.png",
							},
						},
					},
				},
				new STutorialManagerResources.STutorialResource()// 22	 MARKER_HELP 22
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 22".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 115 on a single page, used by no other entry.
							nDescLangID		= 115,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_ExtraLife.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 23	 MARKER_HELP 23
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 23".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 132 with Panel_StoryMode.png; marker 25 reuses the same image
							// with text 139.
							nDescLangID		= 132,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_StoryMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 24	 MARKER_HELP 24
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 24".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 294 with Panel_PuzzleMode.png; marker 26 reuses this image with
							// text 295.
							nDescLangID		= 294,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_PuzzleMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 25	 MARKER_HELP 25
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 25".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Same image as marker 23 with a different text, 139. The texture is a
							// separate STexture object that names the same file.
							nDescLangID		= 139,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_StoryMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 26	 MARKER_HELP 26
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 26".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 295 is one above marker 24's 294 and shares its panel filename.
							nDescLangID		= 295,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_PuzzleMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 27	 MARKER_HELP 27
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 27".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Markers 27 and 28 each hold one page of marker 4's two-page
							// tutorial. This one is the first page, text 28 with
							// Panel_Trapper.png.
							nDescLangID		= 28,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 28	 MARKER_HELP 28
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 28".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The second page of marker 4's tutorial as a standalone entry, text
							// 29.
							nDescLangID		= 29,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Trapper_Squish.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 29	 MARKER_HELP 29
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 29".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The first page of marker 6's tutorial on its own, text 37.
							nDescLangID		= 37,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceBridge01.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 30	 MARKER_HELP 30
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 30".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The second page of marker 6's tutorial on its own, text 38.
							nDescLangID		= 38,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceBridge02.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 31	 MARKER_HELP 31
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 31".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The first page of marker 11's tutorial on its own, text 35.
							nDescLangID		= 35,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Igloo.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 32	 MARKER_HELP 32
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 32".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The second page of marker 11's tutorial on its own, text 36.
							nDescLangID		= 36,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Igloo_Bash.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 33	 MARKER_HELP 33
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 33".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 204 with Panel_SurvivorMode.png. The entries for markers 34 and
							// 36 use the same file with texts 205 and 287.
							nDescLangID		= 204,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_SurvivorMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 34	 MARKER_HELP 34
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 34".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 205, consecutive with marker 33's 204 and showing the same
							// panel.
							nDescLangID		= 205,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_SurvivorMode.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 35	 MARKER_HELP 35
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 35".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// Text 206 continues the 204 to 206 run with its own panel image.
							nDescLangID		= 206,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_IceCounterMove.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 36	 MARKER_HELP 37
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 37".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// This is the 36th element, but it carries the hash of MARKER_HELP 37,
							// and the next element carries MARKER_HELP 36. From here on, array
							// position and marker number differ. Finding an entry by nHash is
							// unaffected by this order, while finding it by index is not.
							nDescLangID		= 288,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_Undo.png",
							},
						},
					},
				},

				new STutorialManagerResources.STutorialResource()// 37	 MARKER_HELP 36
				{
					nNumberOfPages		= 1,
					nHash				= (uint)"MARKER_HELP 36".GetHashCode(),

					aPages		= new STutorialManagerResources.STutorialResource.STutorialPage[]
					{
						new STutorialManagerResources.STutorialResource.STutorialPage()
						{

							// The entry for marker 36: text 287 with the survivor panel. After it
							// comes the null element that closes the array, which any loop over
							// apTutorials has to stop at or skip before reading fields.
							nDescLangID		= 287,
							pPanelTexture	= new STexture()
							{ 
								pFilename	= "Panel_SurvivorMode.png",
							},
						},
					},
				},

				null,
			},
		};
	}
}////<<>> namespace TelviLin
