/*
 * Provides building blocks for a dark-themed Windows Forms interface. Four event-argument classes
 * each carry one selection object from lorveTo.Analysis to whichever handler receives them. Static
 * factories build a chart label and button with fixed styling. Helpers set ToolStrip padding and
 * make labels change color on hover. ToolStripOverride pairs CustomProfessionalColors with a
 * renderer that draws no border, while BorderlessRenderer only removes the border.
 */
using lorveTo.Analysis;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalreLin
{
    /// <summary>
    /// Each of these four classes wraps a single settable selection with no check, so a handler
    /// gets null if whoever raises the event leaves the property unset.
    /// </summary>
    public class EventHausAnalysierenFull : EventArgs
    {
        public HausAuswahl HausAuswahlEvent { get; set; }
    }

    public class EventGemeindeAnalysierenFull : EventArgs
    {
        public GemeindeAuswahl GemeindeAuswahlEvent { get; set; }
    }

    public class EventOrtschaftAnalysierenFull : EventArgs
    {
        public OrtschaftAuswahl OrtschaftAuswahlEvent { get; set; }
    }

    public class EventRegionAnalysierenFull : EventArgs
    {
        public RegionAuswahl RegionAuswahlEvent { get; set; }
    }

    public static class GUI_GetChartButton
    {
        /// <summary>
        /// Every call returns a new Button at (3, 92), 141x23, with TabIndex 3, and only name and
        /// text vary. Several buttons placed in an absolute-layout container therefore overlap
        /// unless the caller moves them.
        /// </summary>
        public static Button CreateChartButton(string name, string text)
        {
            return new Button()
            {
                BackColor = Color.FromArgb(35, 35, 35),
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0),
                ForeColor = Color.White,
                Location = new Point(3, 92),
                Margin = new Padding(6, 3, 3, 3),
                Name = name,
                Size = new Size(141, 23),
                TabIndex = 3,
                Text = text,
            };
        }

        /// <summary>
        /// This label is placed just above the button. At y 58 with height 31 it ends at 89, three
        /// pixels above the button's top at 92. Its TabIndex of 2 puts it before the button's 3.
        /// </summary>
        public static Label CreateChartLabel(string name, string text)
        {
            return new Label()
            {
                Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0),
                ForeColor = Color.White,
                Location = new Point(3, 58),
                Name = name,
                Size = new Size(141, 31),
                Margin = new Padding(6, 3, 3, 3),
                TabIndex = 2,
                Text = text,
                TextAlign = ContentAlignment.MiddleCenter,
            };
        }
    }

    public static class GUI_SetToolStripLabels
    {
        public static void DoSomething()
        {

        }

        /// <summary>
        /// This replaces any existing padding with 10 pixels on all four sides.
        /// </summary>
        public static void SetToolStripPadding(ToolStrip ts)
        {
            ts.Padding = new Padding(10, 10, 10, 10);
        }

        /// <summary>
        /// Sets a 10-pixel horizontal margin and attaches the hover handlers. Calling it twice on
        /// one label attaches each handler twice, though each run still sets the same color.
        /// </summary>
        public static void SetToolStripLabelMargin(ToolStripLabel lbl)
        {
            lbl.Margin = new Padding(10, 0, 10, 0);
            lbl.MouseHover += Lbl_MouseHover;
            lbl.MouseLeave += Lbl_MouseLeave;
        }

        /// <summary>
        /// The cast to ToolStripLabel holds because these private handlers are only attached in
        /// SetToolStripLabelMargin. The text returns to white whatever color it had before the
        /// hover.
        /// </summary>
        private static void Lbl_MouseLeave(object sender, EventArgs e)
        {
            ((ToolStripLabel)sender).ForeColor = Color.White;
        }

        /// <summary>
        /// MouseHover fires only after the pointer rests on the label for a moment, so the silver
        /// tint appears with a delay rather than on entry.
        /// </summary>
        private static void Lbl_MouseHover(object sender, EventArgs e)
        {
            ((ToolStripLabel)sender).ForeColor = Color.Silver;
        }
    }


    /// <summary>
    /// Assign this to a ToolStrip's Renderer to apply the dark palette with square corners and no
    /// outer border.
    /// </summary>
    public class ToolStripOverride : ToolStripProfessionalRenderer
    {
        public ToolStripOverride()
            : base(new CustomProfessionalColors())
        {
            RoundedEdges = false;
        }

        /// <summary>
        /// Leaving this empty keeps the base renderer from drawing the strip border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        { }
    }

    /// <summary>
    /// Unlike ToolStripOverride, this keeps the default professional colors and only suppresses the
    /// border.
    /// </summary>
    public class BorderlessRenderer : ToolStripProfessionalRenderer
    {
        public BorderlessRenderer() { }
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //No border! --> do nothing here...
        }
    }

    /// <summary>
    /// The palette uses 18,18,18 for strip backgrounds, image margins and pressed menu items. It
    /// uses 64,64,64 for selected items and menu borders, and 84,84,84 for pressed buttons. Each
    /// gradient has equal begin, middle and end values, so fills render flat.
    /// </summary>
    public class CustomProfessionalColors : ProfessionalColorTable
    {
        public override Color ToolStripDropDownBackground
        {
            get { return Color.FromArgb(35, 35, 35); }
        }
        public override Color ToolStripBorder
        {
            get { return Color.FromArgb(120, 120, 120); }
        }
        public override Color ToolStripGradientBegin
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color ToolStripGradientEnd
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color ToolStripGradientMiddle
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color MenuItemSelected
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color MenuItemSelectedGradientBegin
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color MenuItemSelectedGradientEnd
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color MenuItemBorder
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color MenuItemPressedGradientBegin
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color MenuItemPressedGradientMiddle
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color MenuItemPressedGradientEnd
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color MenuBorder
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color MenuStripGradientBegin
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color ImageMarginGradientBegin
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color ImageMarginGradientMiddle
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color ImageMarginGradientEnd
        {
            get { return Color.FromArgb(18, 18, 18); }
        }
        public override Color ButtonSelectedGradientBegin
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(64, 64, 64); }
        }
        public override Color ButtonSelectedBorder
        {
            // The border of a selected button (32) is darker than its 64 fill, so the outline sits
            // close to the strip background.
            get { return Color.FromArgb(32, 32, 32); }
        }
        public override Color ButtonPressedGradientBegin
        {
            get { return Color.FromArgb(84, 84, 84); }
        }
        public override Color ButtonPressedGradientEnd
        {
            get { return Color.FromArgb(84, 84, 84); }
        }
        public override Color ButtonPressedHighlight
        {
            get { return Color.FromArgb(84, 84, 84); }
        }
    }
}
