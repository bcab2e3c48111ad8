/*
 * Reports the screen size by reading the width and height of the app's graphics context screen and
 * casting each to an unsigned integer.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

namespace TelviLin
{
    public class LlDisplayPlatformSpecific
    {
        public static void LlDisplayGetScreenSize(out uint pWidth, out uint pHeight)
        {
            pWidth = (uint)(AppMain.GetContext().Screen.Width);
            pHeight = (uint)(AppMain.GetContext().Screen.Height);
        }
    }
}
