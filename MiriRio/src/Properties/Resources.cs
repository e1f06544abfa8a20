/*
 * Supplies images through static read-only properties that all return the result of one shared
 * helper, so every image is a 16x16 bitmap. No field caches an image, so the class holds no state,
 * and the properties can be read in any order. Because every read allocates a new Bitmap, two
 * reads of the same property give two distinct objects. The control or caller that receives one
 * holds the only reference to it.
 */
using System.Drawing;

namespace MiriRio.Properties
{
    /// <summary>
    /// The program's toolbar and menu images. The art is not part of the sources, so each one is
    /// a blank 16x16 placeholder.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Builds the image for every property below. None of the getters has a body of its own, so
        /// changing the size or the drawing here changes all of them at once.
        /// </summary>
        private static Bitmap Blank()
        {
            // This width-and-height constructor gives a 32 bits-per-pixel ARGB bitmap. It wraps an
            // unmanaged GDI+ image, so it holds native memory until it is disposed or finalized.
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Each getter calls Blank on every read, not once. Code that reads a property in a loop or
        /// on each repaint makes a new bitmap each time, so keep a reference if the same image is
        /// needed more than once.
        /// </summary>
        internal static Bitmap Acq {
            get { return Blank(); }
        }

        internal static Bitmap Button_Fast_Forward_icon {
            get { return Blank(); }
        }

        internal static Bitmap Button_Stop_icon {
            get { return Blank(); }
        }

        internal static Bitmap Chat_Icon_16 {
            get { return Blank(); }
        }

        internal static Bitmap DBAcq {
            get { return Blank(); }
        }

        internal static Bitmap DarabIcons_0008 {
            get { return Blank(); }
        }

        internal static Bitmap Excel_32_d {
            get { return Blank(); }
        }

        internal static Bitmap Glyphish_Glyphish_138_scales_black {
            get { return Blank(); }
        }

        internal static Bitmap Helmet {
            get { return Blank(); }
        }

        internal static Bitmap Icons8_Android_Measurement_Units_speed1 {
            get { return Blank(); }
        }

        internal static Bitmap Map {
            get { return Blank(); }
        }

        internal static Bitmap OpenHH {
            get { return Blank(); }
        }

        internal static Bitmap OpenPL {
            get { return Blank(); }
        }

        internal static Bitmap Passings16 {
            get { return Blank(); }
        }

        internal static Bitmap Percent {
            get { return Blank(); }
        }

        internal static Bitmap PlayHS {
            get { return Blank(); }
        }

        internal static Bitmap Play_icon {
            get { return Blank(); }
        }

        internal static Bitmap Refresh {
            get { return Blank(); }
        }

        internal static Bitmap SaveAllHS {
            get { return Blank(); }
        }

        internal static Bitmap SaveHL {
            get { return Blank(); }
        }

        internal static Bitmap Stop {
            get { return Blank(); }
        }

        internal static Bitmap TileWindowsHorizontallyHS {
            get { return Blank(); }
        }

        internal static Bitmap Treetog_I_Videos {
            get { return Blank(); }
        }

        internal static Bitmap Visualpharm_Icons8_Metro_Style_Measurement_Units_Length1 {
            get { return Blank(); }
        }

        /// <summary>
        /// C# identifiers cannot start with a digit, so these names keep a leading underscore
        /// before the digits, and callers must write it.
        /// </summary>
        internal static Bitmap _1354705192_tab_new_bg {
            get { return Blank(); }
        }

        internal static Bitmap _1354705380_tab_remove_other {
            get { return Blank(); }
        }

        internal static Bitmap _1354706090_network_wired {
            get { return Blank(); }
        }

        internal static Bitmap _1357662386_performance_systeme_racecar_car_icon {
            get { return Blank(); }
        }

        internal static Bitmap _1390496315_arrow_right {
            get { return Blank(); }
        }

        internal static Bitmap _1390496371_minus {
            get { return Blank(); }
        }

        internal static Bitmap _1391441087_stock_slide_showhide {
            get { return Blank(); }
        }

        internal static Bitmap _1398805046_tactics_strategy {
            get { return Blank(); }
        }

        internal static Bitmap _20px_TopSpeedInfoboxIcon {
            get { return Blank(); }
        }

        internal static Bitmap _305_Close_24x24_72 {
            get { return Blank(); }
        }

        /// <summary>
        /// From here on the names begin in lower case. Identifiers are case-sensitive, so a caller
        /// must match the exact casing.
        /// </summary>
        internal static Bitmap alloro {
            get { return Blank(); }
        }

        internal static Bitmap averageIcon {
            get { return Blank(); }
        }

        internal static Bitmap ball_icon_coloring_book_colouring_31px {
            get { return Blank(); }
        }

        internal static Bitmap chart16Pit {
            get { return Blank(); }
        }

        internal static Bitmap checkboxOn {
            get { return Blank(); }
        }

        internal static Bitmap email_1_20110809210609_00002 {
            get { return Blank(); }
        }

        internal static Bitmap emptyPoints {
            get { return Blank(); }
        }

        internal static Bitmap grafgap {
            get { return Blank(); }
        }

        internal static Bitmap grafsettori {
            get { return Blank(); }
        }

        internal static Bitmap grid_mvc {
            get { return Blank(); }
        }

        internal static Bitmap icon_image_8 {
            get { return Blank(); }
        }

        internal static Bitmap imbuto16x16 {
            get { return Blank(); }
        }

        internal static Bitmap no_overtaking_sign_icon {
            get { return Blank(); }
        }

        internal static Bitmap pitpistola {
            get { return Blank(); }
        }

        internal static Bitmap positionGraph1 {
            get { return Blank(); }
        }

        internal static Bitmap rr {
            get { return Blank(); }
        }

        internal static Bitmap stat {
            get { return Blank(); }
        }

        internal static Bitmap stock_zoom_page_height {
            get { return Blank(); }
        }

        internal static Bitmap stock_zoom_page_width {
            get { return Blank(); }
        }

        internal static Bitmap swapColors1 {
            get { return Blank(); }
        }

        internal static Bitmap tileChequered {
            get { return Blank(); }
        }

        /// <summary>
        /// Adding another image means adding another property that calls Blank, since nothing in
        /// this class looks images up by name at run time.
        /// </summary>
        internal static Bitmap tileVertically {
            get { return Blank(); }
        }
    }
}
