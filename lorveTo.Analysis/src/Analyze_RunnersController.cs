/*
 * Builds WinForms status panels that show how many listings each database holds. CountRaw fetches
 * the raw database list and replaces each entry with one carrying its freshly counted size, then
 * builds one GroupBox per entry. CountCom counts the transformed listings and builds a single
 * GroupBox. Results go into the static Analyze_RunnersDB members Dbs, Groupboxes and GroupboxCom
 * rather than being returned, so a caller runs CountRaw or CountCom first and reads those members
 * afterwards. Both box builders lay out absolutely positioned labels, using plain coloured labels
 * as background panels and, for raw databases, as a progress bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace lorveTo.Analysis
{
    public static class Analyze_RunnersController
    {
        /// <summary>
        /// Counting must finish before the boxes are built, because CreateGroupBox reads
        /// ActualInside from the updated entries. Dbs is replaced on each call and Groupboxes is
        /// recreated, so repeated calls do not accumulate boxes.
        /// </summary>
        public static void CountRaw()
        {
            Analyze_RunnersDB.Dbs = imoReader.Auxiliary.CreateDbList.GetRawDbs();

            // An indexed loop is used because each element is replaced in place; a foreach could
            // not assign back into the list.
            for (int d = 0; d < Analyze_RunnersDB.Dbs.Count; d++)
            {
                int actual = Analyze_Retriever.CountRaw(Analyze_RunnersDB.Dbs[d].dbname);

                // Only dbname and ActualInside are set on the replacement; other members of the
                // original entry are not carried over.
                imoReader.Auxiliary.RawDbs countedDb = new imoReader.Auxiliary.RawDbs
                {
                    dbname = Analyze_RunnersDB.Dbs[d].dbname,
                    ActualInside = actual
                };
                Analyze_RunnersDB.Dbs[d] = countedDb;
            }

            // One box per database, in the same order as Dbs.
            Analyze_RunnersDB.Groupboxes = new List<GroupBox>();
            foreach (var item in Analyze_RunnersDB.Dbs)
            {
                GroupBox groupbox = CreateGroupBox(item);
                Analyze_RunnersDB.Groupboxes.Add(groupbox);
            }
        }

        /// <summary>
        /// Unlike CountRaw, the count is kept nowhere but in the text of the box it builds.
        /// </summary>
        public static void CountCom()
        {
            int count = Analyze_Retriever.CountCom();
            Analyze_RunnersDB.GroupboxCom = CreateGroupBoxCom(count);
        }


        /// <summary>
        /// Builds one panel for a raw database with its count, its name, a percentage and a bar
        /// measured against one million listings. Every call creates new labels and fonts, so each
        /// returned box has its own controls.
        /// </summary>
        private static GroupBox CreateGroupBox(imoReader.Auxiliary.RawDbs db)
        {
            // Dividing by 10,000 expresses the count as a percent of one million, the value
            // printed at the end of the scale. With an integer count the division truncates, so
            // 123,456 listings give 12, not 12.3.
            var prozent = db.ActualInside / 10000;
            // The float feeds the bar width. Convert.ToInt16 then rounds to the nearest pixel, so
            // 220 * 0.12 = 26.4 gives 26, and the cap at 100 keeps the width at no more than 220.
            float prozentF = Convert.ToSingle(prozent);
            // The bar length is that percent of the 220 px grey track, at most the whole track. For
            // example, 25 % gives 220 * 0.25 = 55 px.
            int balkenLänge = Convert.ToInt16(220 * (Math.Min(prozentF, 100) / 100));


            Label labelProzent = new Label();
            // With AutoSize on, the Size set below is only a starting value, and the label resizes
            // to fit its text.
            labelProzent.AutoSize = true;
            labelProzent.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelProzent.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelProzent.ForeColor = Color.White;
            labelProzent.Location = new Point(293, 146);
            labelProzent.Name = "labelProzent";
            labelProzent.Size = new Size(55, 32);
            labelProzent.TabIndex = 16;
            // The text uses the uncapped percent, so 1.5 million listings read "150 %" while the
            // bar stays at full length.
            labelProzent.Text = prozent + " %";
            //
            // labelErklaerung3
            //
            Label labelErklaerung3 = new Label();
            labelErklaerung3.AutoSize = true;
            labelErklaerung3.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung3.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung3.Location = new Point(294, 127);
            labelErklaerung3.Name = "labelErklaerung3";
            labelErklaerung3.Size = new Size(51, 15);
            labelErklaerung3.TabIndex = 15;
            labelErklaerung3.Text = "Prozent";
            //
            // labelgraybackground3
            //
            Label labelgraybackground3 = new Label();
            // Dark panel behind the percent caption and value; it stays behind them only because
            // it is added to the group box after them.
            labelgraybackground3.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground3.Location = new Point(284, 118);
            labelgraybackground3.Name = "labelgraybackground3";
            labelgraybackground3.Size = new Size(258, 72);
            labelgraybackground3.TabIndex = 14;
            //
            // labelBalken
            //
            Label labelBalken = new Label();
            labelBalken.BackColor = Color.White;
            // Its width is balkenLänge, and it lies over the grey track at (35, 150) with the same
            // 20-pixel height.
            labelBalken.Location = new Point(36, 150);
            labelBalken.Name = "labelBalken";
            labelBalken.Size = new Size(balkenLänge, 20);
            labelBalken.TabIndex = 13;
            //
            // labelErklaerung5
            //
            Label labelErklaerung5 = new Label();
            labelErklaerung5.AutoSize = true;
            labelErklaerung5.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung5.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung5.Location = new Point(214, 127);
            labelErklaerung5.Name = "labelErklaerung5";
            labelErklaerung5.Size = new Size(38, 15);
            labelErklaerung5.TabIndex = 12;
            // The labels "1 mio" here and "0" below mark the two ends of the 220-pixel track that
            // starts at x 35.
            labelErklaerung5.Text = "1 mio";
            //
            // labelErklaerung4
            //
            Label labelErklaerung4 = new Label();
            labelErklaerung4.AutoSize = true;
            labelErklaerung4.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung4.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung4.Location = new Point(36, 127);
            labelErklaerung4.Name = "labelErklaerung4";
            labelErklaerung4.Size = new Size(14, 15);
            labelErklaerung4.TabIndex = 11;
            labelErklaerung4.Text = "0";
            //
            // labelGreyProzent
            //
            Label labelGreyProzent = new Label();
            labelGreyProzent.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            labelGreyProzent.Location = new Point(35, 150);
            labelGreyProzent.Name = "labelGreyProzent";
            // The fixed 220-pixel width is the full scale that balkenLänge is measured against, so
            // a change here needs the same change in that formula.
            labelGreyProzent.Size = new Size(220, 20);
            labelGreyProzent.TabIndex = 9;
            //
            // labelNameRawDatabase
            //
            Label labelNameRawDatabase = new Label();
            labelNameRawDatabase.AutoSize = true;
            labelNameRawDatabase.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelNameRawDatabase.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelNameRawDatabase.ForeColor = Color.White;
            labelNameRawDatabase.Location = new Point(293, 58);
            labelNameRawDatabase.Name = "labelNameRawDatabase";
            labelNameRawDatabase.Size = new Size(28, 32);
            labelNameRawDatabase.TabIndex = 8;
            // The database name is shown as given; a longer name widens the auto-sized label.
            labelNameRawDatabase.Text = db.dbname;
            //
            // labelAnzahlRawInserate
            //
            Label labelAnzahlRawInserate = new Label();
            labelAnzahlRawInserate.AutoSize = true;
            labelAnzahlRawInserate.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelAnzahlRawInserate.Font = new Font("Segoe UI", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelAnzahlRawInserate.ForeColor = Color.White;
            labelAnzahlRawInserate.Location = new Point(32, 59);
            labelAnzahlRawInserate.Name = "labelAnzahlRawInserate";
            labelAnzahlRawInserate.Size = new Size(33, 40);
            labelAnzahlRawInserate.TabIndex = 7;
            // Count with group separators, for example 1234567 as "1,234,567" in an English
            // culture.
            labelAnzahlRawInserate.Text = db.ActualInside.ToString("N0");
            //
            // labelErklaerung2
            //
            Label labelErklaerung2 = new Label();
            labelErklaerung2.AutoSize = true;
            labelErklaerung2.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung2.Location = new Point(294, 39);
            labelErklaerung2.Name = "labelErklaerung2";
            labelErklaerung2.Size = new Size(131, 15);
            labelErklaerung2.TabIndex = 4;
            labelErklaerung2.Text = "Name Raw Datenbank";
            //
            // labelgraybackground2
            //
            Label labelgraybackground2 = new Label();
            labelgraybackground2.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground2.Location = new Point(284, 30);
            labelgraybackground2.Name = "labelgraybackground2";
            labelgraybackground2.Size = new Size(258, 72);
            labelgraybackground2.TabIndex = 3;
            //
            // labelErklaerung1
            //
            Label labelErklaerung1 = new Label();
            labelErklaerung1.AutoSize = true;
            labelErklaerung1.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung1.Location = new Point(33, 39);
            labelErklaerung1.Name = "labelErklaerung1";
            labelErklaerung1.Size = new Size(120, 15);
            labelErklaerung1.TabIndex = 2;
            labelErklaerung1.Text = "Anzahl Raw Inserate";
            //
            // labelgraybackground1
            //
            Label labelgraybackground1 = new Label();
            labelgraybackground1.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground1.Location = new Point(20, 30);
            labelgraybackground1.Name = "labelgraybackground1";
            // Largest background panel, behind the count block on the left.
            labelgraybackground1.Size = new Size(249, 161);
            labelgraybackground1.TabIndex = 1;
            //
            // groupBoxRawDB1
            //
            GroupBox groupBoxRawDB1 = new GroupBox();
            // Controls added first sit on top in the z-order. So texts and the white bar are added
            // before the panels and the grey track they cover, and adding a background earlier
            // would hide what lies on it.
            groupBoxRawDB1.Controls.Add(labelProzent);
            groupBoxRawDB1.Controls.Add(labelErklaerung3);
            groupBoxRawDB1.Controls.Add(labelgraybackground3);
            groupBoxRawDB1.Controls.Add(labelBalken);
            groupBoxRawDB1.Controls.Add(labelErklaerung5);
            groupBoxRawDB1.Controls.Add(labelErklaerung4);
            groupBoxRawDB1.Controls.Add(labelGreyProzent);
            groupBoxRawDB1.Controls.Add(labelNameRawDatabase);
            groupBoxRawDB1.Controls.Add(labelAnzahlRawInserate);
            groupBoxRawDB1.Controls.Add(labelErklaerung2);
            groupBoxRawDB1.Controls.Add(labelgraybackground2);
            groupBoxRawDB1.Controls.Add(labelErklaerung1);
            groupBoxRawDB1.Controls.Add(labelgraybackground1);
            groupBoxRawDB1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxRawDB1.ForeColor = Color.White;
            groupBoxRawDB1.Location = new Point(23, 23);
            // Margin only matters in a container that lays out children by their margins, such as
            // a FlowLayoutPanel; every box gets the same Location.
            groupBoxRawDB1.Margin = new Padding(3, 3, 20, 12);
            groupBoxRawDB1.Name = db.dbname;
            groupBoxRawDB1.Size = new Size(561, 214);
            groupBoxRawDB1.TabIndex = 2;
            groupBoxRawDB1.TabStop = false;
            groupBoxRawDB1.Text = "Raw Database " + db.dbname;

            return groupBoxRawDB1;
        }

        /// <summary>
        /// Same layout as CreateGroupBox for the transformed-listing database, without the bar, its
        /// track and the scale labels. The name and box caption are fixed strings, and the count is
        /// the only input.
        /// </summary>
        private static GroupBox CreateGroupBoxCom(int count)
        {
            Label labelProzent = new Label();
            labelProzent.AutoSize = true;
            labelProzent.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelProzent.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelProzent.ForeColor = Color.White;
            labelProzent.Location = new Point(293, 146);
            labelProzent.Name = "labelProzent";
            labelProzent.Size = new Size(55, 32);
            labelProzent.TabIndex = 16;
            // No percent is computed for this database, so the field shows fixed text.
            labelProzent.Text = "unbekannt";
            //
            // labelErklaerung3
            //
            Label labelErklaerung3 = new Label();
            labelErklaerung3.AutoSize = true;
            labelErklaerung3.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung3.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung3.Location = new Point(294, 127);
            labelErklaerung3.Name = "labelErklaerung3";
            labelErklaerung3.Size = new Size(51, 15);
            labelErklaerung3.TabIndex = 15;
            labelErklaerung3.Text = "Prozent";
            //
            // labelgraybackground3
            //
            Label labelgraybackground3 = new Label();
            labelgraybackground3.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground3.Location = new Point(284, 118);
            labelgraybackground3.Name = "labelgraybackground3";
            labelgraybackground3.Size = new Size(258, 72);
            labelgraybackground3.TabIndex = 14;
            //
            // labelNameRawDatabase
            //
            Label labelNameRawDatabase = new Label();
            labelNameRawDatabase.AutoSize = true;
            labelNameRawDatabase.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelNameRawDatabase.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelNameRawDatabase.ForeColor = Color.White;
            labelNameRawDatabase.Location = new Point(293, 58);
            labelNameRawDatabase.Name = "labelNameRawDatabase";
            labelNameRawDatabase.Size = new Size(28, 32);
            labelNameRawDatabase.TabIndex = 8;
            // Fixed name text; the same string names the box below.
            labelNameRawDatabase.Text = "lorveTo_Com";
            //
            // labelAnzahlRawInserate
            //
            Label labelAnzahlRawInserate = new Label();
            labelAnzahlRawInserate.AutoSize = true;
            labelAnzahlRawInserate.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelAnzahlRawInserate.Font = new Font("Segoe UI", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelAnzahlRawInserate.ForeColor = Color.White;
            labelAnzahlRawInserate.Location = new Point(32, 59);
            labelAnzahlRawInserate.Name = "labelAnzahlRawInserate";
            labelAnzahlRawInserate.Size = new Size(33, 40);
            labelAnzahlRawInserate.TabIndex = 7;
            // Count with group separators, formatted as in CreateGroupBox.
            labelAnzahlRawInserate.Text = count.ToString("N0");
            //
            // labelErklaerung2
            //
            Label labelErklaerung2 = new Label();
            labelErklaerung2.AutoSize = true;
            labelErklaerung2.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung2.Location = new Point(294, 39);
            labelErklaerung2.Name = "labelErklaerung2";
            labelErklaerung2.Size = new Size(131, 15);
            labelErklaerung2.TabIndex = 4;
            labelErklaerung2.Text = "Name Com Datenbank";
            //
            // labelgraybackground2
            //
            Label labelgraybackground2 = new Label();
            labelgraybackground2.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground2.Location = new Point(284, 30);
            labelgraybackground2.Name = "labelgraybackground2";
            labelgraybackground2.Size = new Size(258, 72);
            labelgraybackground2.TabIndex = 3;
            //
            // labelErklaerung1
            //
            Label labelErklaerung1 = new Label();
            labelErklaerung1.AutoSize = true;
            labelErklaerung1.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelErklaerung1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErklaerung1.Location = new Point(33, 39);
            labelErklaerung1.Name = "labelErklaerung1";
            labelErklaerung1.Size = new Size(120, 15);
            labelErklaerung1.TabIndex = 2;
            // The caption is longer than in the raw panel while keeping the 120-pixel starting
            // width; AutoSize widens the label to fit.
            labelErklaerung1.Text = "Anzahl Transformierte Inserate";
            //
            // labelgraybackground1
            //
            Label labelgraybackground1 = new Label();
            labelgraybackground1.BackColor = System.Drawing.Color.FromArgb(35, 35, 35);
            labelgraybackground1.Location = new Point(20, 30);
            labelgraybackground1.Name = "labelgraybackground1";
            labelgraybackground1.Size = new Size(249, 161);
            labelgraybackground1.TabIndex = 1;
            //
            // groupBoxRawDB1
            //
            GroupBox groupBoxRawDB1 = new GroupBox();
            // Same z-order rule as in CreateGroupBox: text labels are added before the panels
            // behind them.
            groupBoxRawDB1.Controls.Add(labelProzent);
            groupBoxRawDB1.Controls.Add(labelErklaerung3);
            groupBoxRawDB1.Controls.Add(labelgraybackground3);
            groupBoxRawDB1.Controls.Add(labelNameRawDatabase);
            groupBoxRawDB1.Controls.Add(labelAnzahlRawInserate);
            groupBoxRawDB1.Controls.Add(labelErklaerung2);
            groupBoxRawDB1.Controls.Add(labelgraybackground2);
            groupBoxRawDB1.Controls.Add(labelErklaerung1);
            groupBoxRawDB1.Controls.Add(labelgraybackground1);
            groupBoxRawDB1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxRawDB1.ForeColor = Color.White;
            groupBoxRawDB1.Location = new Point(23, 23);
            groupBoxRawDB1.Margin = new Padding(3, 3, 20, 12);
            // Name and caption are fixed, so every call returns a box with the same name.
            groupBoxRawDB1.Name = "lorveTo_Com";
            groupBoxRawDB1.Size = new Size(561, 214);
            groupBoxRawDB1.TabIndex = 2;
            groupBoxRawDB1.TabStop = false;
            groupBoxRawDB1.Text = "Com Database lorveTo_Com";

            return groupBoxRawDB1;
        }
    }
}
