/*
 * Builds, in the constructor, a fixed-size dialog of title and value pairs for one mouse. AddRow
 * places each pair at a fixed height step. The two parent rows are links that open another form of
 * the same kind for that parent, so a line of ancestors can be followed one form at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MouseJ.Serializable;

namespace MouseJ.Forms
{
    /// <summary>
    /// Read-only details of one mouse; its parents open in forms of their own.
    /// </summary>
    public class MouseDetailForm : Form
    {
        public MouseDetailForm(Mouse2 mouse)
        {
            Text = "Mouse " + mouse.id;
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(320, 310);
            // Eight title and value pairs, shown top to bottom in this order. The DOB row adds
            // mouse.Age after "P".
            string[,] rows = {
                { "ID:", mouse.id },
                { "Sex:", mouse.GetGenderSymbol() },
                { "DOB:", mouse.dob.ToShortDateString() + " (P" + mouse.Age + ")" },
                { "Mouseline:", mouse.project },
                { "Cage:", mouse.cageNum },
                { "Genotype:", mouse.genotype },
                { "Fur:", mouse.fur.ToString() },
                { "Notes:", mouse.notes }
            };
            for (int i = 0; i < rows.GetLength(0); i++)
                AddRow(i, rows[i, 0], new Label { Text = rows[i, 1] });
            // The table fills rows 0 to 7, so father and mother take rows 8 and 9. Row 9 starts at
            // y = 10 + 9 * 28 = 262 and ends at 282, inside the client height of 310.
            AddRow(rows.GetLength(0), "Father:", ParentLink(mouse.father));
            AddRow(rows.GetLength(0) + 1, "Mother:", ParentLink(mouse.mother));
        }

        private void AddRow(int row, string title, Control value)
        {
            // Each row sits 28 pixels below the one before it, so row 2 starts at y = 66. Values
            // start at x = 100 and are 210 wide, so they end at the client width of 320.
            Controls.Add(new Label { Text = title, Location = new Point(10, 10 + row * 28), AutoSize = true });
            value.Location = new Point(100, 10 + row * 28);
            value.Size = new Size(210, 20);
            Controls.Add(value);
        }

        private Control ParentLink(Mouse2 parent)
        {
            // A missing parent shows a dash and has no link.
            if (parent == null)
                return new Label { Text = "-" };
            LinkLabel link = new LinkLabel { Text = parent.id + " (" + parent.genotype + ")" };
            // Each click opens a new modeless form, even when one is already open for that parent.
            link.LinkClicked += (sender, e) => new MouseDetailForm(parent).Show();
            return link;
        }
    }
}
