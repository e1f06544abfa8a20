using System.Windows.Forms;
using System.Drawing;

namespace MiriRio
{
    /// <summary>
    /// A menu renderer that paints pressed and selected items grey and picks the arrow colour from
    /// the item's text colour.
    /// </summary>
    class PressedRenderer :ToolStripProfessionalRenderer
    {
        #region colors
        //Custom colour table to change the background colour
        private class MyColors : ProfessionalColorTable 
        {
            public Color ToolStripForeColor
            {
                set
                {
                    ToolStripForeColor = Color.Green;
                }
            }
            public override Color ButtonSelectedGradientBegin
                {
                    get { return Color.Black; }
                }
            public override Color ButtonSelectedGradientMiddle
                {
                    get{ return Color.Black; }
                }
            public override Color ButtonSelectedGradientEnd
                {
                    get { return Color.Black; }
                }
        } //End custom colour table 
        #endregion

        #region constructor
        /// <summary>
        /// The base renderer takes the custom colour table, so the black gradients apply wherever
        /// the base draws a selected button.
        /// </summary>
        public PressedRenderer() : base(new MyColors()) { } 
        #endregion

        /// <summary>
        /// Pressed and selected states clear the whole item area with a flat grey, which replaces
        /// the base gradient for those states.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Pressed)
            {
                // Black text gets the lighter grey so it stays readable. Any other text colour
                // gets dark grey.
                if (e.Item.ForeColor == Color.Black)
                    e.Graphics.Clear(Color.LightGray);
                else
                    e.Graphics.Clear(Color.DarkGray);
                // Pressed button: light gray for black text, dark gray otherwise
            }
            else if (e.Item.Selected) //Selected but not pressed
                e.Graphics.Clear(Color.DarkGray);
            //Hot item, i.e. the mouse is hovering over it
            else
                base.OnRenderDropDownButtonBackground(e);
            //Allow the base to handle the rendering of all the other states of a button
            //This basically covers the states when the button is not in the selected status 
        }

        //This event is same as the previous event, but this is for menu items only
        //Since menu items works differently than toolstrip items, I have created a different event
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Same rule as for drop-down buttons, applied to menu items, which are painted through
            // this separate hook.
            if (e.Item.Pressed)
            {
                if (e.Item.ForeColor == Color.Black)
                    e.Graphics.Clear(Color.LightGray);
                else
                    e.Graphics.Clear(Color.DarkGray);
            }
            else if (e.Item.Selected)
                e.Graphics.Clear(Color.DarkGray);
            else
                base.OnRenderMenuItemBackground(e);
        }

        //Here I set the dropdown arrow to black if the item text is black
        //and to white otherwise
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Only text that is exactly Color.Black gets a black arrow. Every other colour,
            // including near-black, gets white.
            if (e.Item.ForeColor == Color.Black)
                e.ArrowColor = Color.Black;
            else
                e.ArrowColor = Color.White;
            // The base call draws the arrow with the colour chosen above.
            base.OnRenderArrow(e);
        }
    }
}
