/*
 * Static factory methods that build dark-themed WinForms buttons and labels with fixed fonts,
 * colours, sizes and tab indices, taking only the control's Name and Text from the caller. Each
 * call returns a new, unparented control, so the caller must add it to a container and wire up any
 * events. Every control made by the same method gets the same Location and TabIndex, so several of
 * them overlap unless a layout panel places them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jalreLin
{
    public static class GUI_GetControllerElements
    {
        /// <summary>
        /// No Click handler is attached. The dark fill (35, 35, 35) matches the stats value label,
        /// and the width of 141 matches the chart label.
        /// </summary>
        public static Button CreateChartButton(string name, string text)
        {
            return new Button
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
                Text = text
            };
        }

        /// <summary>
        /// Placed directly above the chart button: its top at 58 plus its height of 31 ends at 89,
        /// and the 3-pixel margin brings it to the button's top at 92.
        /// </summary>
        public static Label CreateChartLabel(string name, string text)
        {
            return new Label
            {
                Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0),
                ForeColor = Color.White,
                Location = new Point(3, 58),
                Name = name,
                Size = new Size(141, 31),
                Margin = new Padding(6, 3, 3, 3),
                TabIndex = 2,
                Text = text,
                TextAlign = ContentAlignment.MiddleCenter
            };
        }
        /// <summary>
        /// No Font is set, so the label takes its font from its parent container. AutoSize stays
        /// off, so text longer than 512 by 35 pixels is clipped.
        /// </summary>
        public static Label CreateStatsValueLabel(string name, string text)
        {
            return new Label
            {
                Anchor = AnchorStyles.Left,
                BackColor = Color.FromArgb(35, 35, 35),
                Location = new Point(3, 4),
                Margin = new Padding(3, 4, 3, 4),
                Name = name,
                Size = new Size(512, 35),
                TabIndex = 36,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
            };
        }
        /// <summary>
        /// AutoSize is on, so the 65 by 15 Size is replaced by the measured size of the text. The
        /// 12-pixel top margin pushes the caption down within its row.
        /// </summary>
        public static Label CreateStatsCaptionLabel(string name, string text)
        {
            return new Label
            {
                Anchor = AnchorStyles.Left,
                AutoSize = true,
                BackColor = Color.FromArgb(18, 18, 18),
                Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0),
                Location = new Point(3, 98),
                Margin = new Padding(3, 12, 3, 3),
                Name = name,
                Size = new Size(65, 15),
                TabIndex = 38,
                Text = text,
            };
        }
    }
}
