/*
 * A button clipped to a checkmark outline that flips a boolean on each click, turning LimeGreen
 * when true and DarkGray when false. The outline is built once the window handle exists. Setting
 * Status from outside changes both the flag and the color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Time_Coordinator
{
    public class checkmark : Button
    {
        bool status = false;
        public checkmark()
        {
            Click += checkmark_Click;
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            GraphicsPath gp = new GraphicsPath();
            // Outline corners in a 44 by 44 box, listed in drawing order around the shape.
            List<int[]> lines = new List<int[]>();
            lines.Add(new int[] { 0, 20} );
            lines.Add(new int[] { 6, 44} );
            lines.Add(new int[] { 16, 44} );
            lines.Add(new int[] { 44, 0} );
            lines.Add(new int[] { 32, 0} );
            lines.Add(new int[] { 12, 31} );
            lines.Add(new int[] { 10, 20 });
            lines.Add(new int[] { 0, 20} );


            // Scales and offsets the outline; e.g. corner (44,0) becomes (43,4) and (16,44)
            // becomes (18,39).
            double sx = 0.9, sy = 0.8;
            int di = 4;

            for (int i = 0; i < lines.Count; i++)
            {
                // Wraps the last index to 0 so the final segment returns to the first corner; the
                // list already repeats (0,20), so that segment has zero length.
                int j = i + 1 != lines.Count ? i+1 : 0;
                gp.AddLine( new Point((int)(lines[i][0] * sx) + di, (int)(lines[i][1] * sy) + di ), 
                   new Point((int)(lines[j][0] * sx) + di, (int)(lines[j][1] * sy) + di));
            }
            gp.CloseFigure();
            Region = new Region(gp);
            gp.Dispose();
            // Goes through the setter so the color matches the flag once the handle is created.
            Status = status;
        }

        void checkmark_Click(object sender, EventArgs e)
        {
            status = !status;
            BackColor = status ? Color.LimeGreen : Color.DarkGray;
        }

        public bool Status { get { return status; } set {   status = value; 
                                                            BackColor = status ? Color.LimeGreen : Color.DarkGray; }}
    }

}
