/*
 * A scrollable table that shows rows of text boxes under clickable header labels. fill measures
 * every header and cell to size each column, then places the boxes on striped row panels inside a
 * content panel. The content panel sits inside a white viewport, which sits inside a dark frame
 * that holds the scrollbars. Scrolling moves the content panel. Focusing a box highlights its row
 * and reports the row index to main. Clicking a header asks main to sort by that column. set_ref
 * must be called before fill, header clicks or focus events, because m is used without a check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Time_Coordinator
{
    public class grid : Panel
    {
        /// <summary>
        /// p[0] is the frame holding both scrollbars, p[1] the viewport and p[2] the content panel
        /// that scrolling moves.
        /// </summary>
        private Panel[] p = new Panel[3];
        private VScrollBar vscroll;
        HScrollBar hscroll;
        private Label[] lb;
        /// <summary>
        /// Indexed [row, column], with one p_sel panel behind each row.
        /// </summary>
        private TextBox[,] tb;
        private Panel[] p_sel;
        /// <summary>
        /// -1 means no row is selected.
        /// </summary>
        private int sel = -1;
        private main m;

        public grid()
        {
            // Starting sizes: entries 0 to 2 are the three panels, 3 the vertical bar and 4 the
            // horizontal bar.
            int[,] s ={     
                {408, 161}, {384, 137}, {343, 88}, {17, 139}, {386, 17} 
                      };

            Color[] color = { Color.DimGray, Color.White, Color.White };
            for (int i = 0; i < p.Length; i++)
            {
                p[i] = new Panel();
                p[i].Size = new Size(s[i, 0], s[i, 1]);
                p[i].BackColor = color[i];
            }
            p[0].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            p[1].Parent = p[0];
            p[1].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            p[1].Location = new Point(3, 3);
            p[2].Parent = p[1];
            p[2].Location = new Point(3, 3);

            vscroll = new VScrollBar();
            vscroll.Parent = p[0];
            vscroll.Size = new Size(s[3, 0], s[3, 1]);
            vscroll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            vscroll.Location = new Point(390, 1);
            vscroll.Scroll += vscroll_Scroll;
            
            hscroll = new HScrollBar();
            hscroll.Parent = p[0];
            hscroll.Size = new Size(s[4, 0], s[4, 1]);
            hscroll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hscroll.Location = new Point(1, 143);
            hscroll.Scroll += hscroll_Scroll;

            p[0].SizeChanged += grid_SizeChanged;
            p[0].Parent = this;
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            // The frame takes the control's size once the handle exists. A size change raises
            // SizeChanged, which runs perform_layout.
            p[0].Size = Size;
        }


        public void set_ref(main m)
        {
            this.m = m;
        }


        /// <summary>
        /// Replaces any earlier contents. Each content[i] needs at least head.Length strings, and
        /// the boxes are read-only when enable is false.
        /// </summary>
        public void fill(string[] head, List<string>[] content, bool enable)
        {
            if (lb != null)
            {
                foreach (var x in lb) x.Dispose();
                foreach (var x in tb) x.Dispose();
                foreach (var x in p_sel) x.Dispose();
            }

            int[] max_length = new int[head.Length];
            // A hidden auto-sized label used only to measure text widths. It is disposed once
            // placement is done.
            Label lbtemp = new Label();
            lbtemp.AutoSize = true;
            lbtemp.Visible = false;
            lbtemp.Parent = this;

            lb = new Label[head.Length];
            for (int i = 0; i < lb.Length; i++)
            {
                lb[i] = new Label();
                lb[i].Text = head[i];
                lb[i].AutoSize = true;
                lb[i].Click += head_Click;
                lbtemp.Text = head[i];
                max_length[i] = lbtemp.Size.Width;
            }

            p_sel = new Panel[content.Length];
            tb = new TextBox[content.Length, head.Length];
            for (int i = 0; i < tb.GetLength(0); i++)
            {
                p_sel[i] = new Panel();
                p_sel[i].Parent = p[2];
                p_sel[i].BackColor = (i % 2 == 0) ? Color.Gainsboro : Color.WhiteSmoke;
                for (int j = 0; j < tb.GetLength(1); j++)
                {
                    tb[i, j] = new TextBox();
                    tb[i, j].Text = content[i][j];
                    tb[i, j].TextAlign = HorizontalAlignment.Center;
                    tb[i, j].ReadOnly = !enable;
                    tb[i, j].GotFocus += grid_GotFocus;
                    lbtemp.Text = content[i][j];
                    // Each cell gets 3 pixels of padding on each side. The column width is the
                    // largest of the header width and the padded cell widths.
                    int width = lbtemp.Size.Width + 2*3;
                    max_length[j] = (width > max_length[j]) ? width : max_length[j];
                }
            }

            int sum = 0;
            for (int i = 0; i < lb.Length; i++)
            {
                // sum is the left edge of column i: a 10-pixel gap before each column plus all
                // earlier widths. For example, widths 50 and 80 put column 0 at 10 and column 1 at
                // 70.
                sum += 10 + ((i == 0) ? 0 : max_length[i - 1]);
                lbtemp.Text = head[i];
                // Centers the header over its column at y 10.
                lb[i].Location = new Point(sum + (max_length[i] - lbtemp.Size.Width) / 2, 10);
                lb[i].Parent = p[2];

                for (int j = 0; j < tb.GetLength(0); j++)
                {
                    tb[j, i].Location = new Point(sum, 2);
                    tb[j, i].Size = new Size(max_length[i], 20);
                    tb[j, i].Parent = p_sel[j];
                }
            }
            lbtemp.Dispose();

            int total_length = 0;
            for (int i = 0; i < max_length.Length; i++) total_length += max_length[i];
            // Adds a 10-pixel gap per column plus one trailing gap; widths 50 and 80 give 130 + 30
            // = 160.
            total_length += (max_length.Length + 1) * 10;

            for (int i = 0; i < tb.GetLength(0); i++)
            {
                // Rows start 38 pixels down, below the headers. They are 26 pixels apart and 24
                // high, so a 2-pixel stripe of content background shows between them.
                p_sel[i].Location = new Point(0, 38 + i*26);
                p_sel[i].Size = new Size(total_length, 24);
            }
                
            // Content height is rows times 26 plus 40; e.g. 3 rows give 118.
            p[2].Size = new Size(total_length, content.GetLength(0) * 26 + 40);

            perform_layout();
            // A rebuilt table has no selection, and main is told so.
            sel = -1;
            m.grid_GotFocus(sel);
        }
       
        private void head_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lb.Length; i++)
                if (sender == lb[i])
                {
                    m.sort(i);
                    return;
                }
        }

        public int Sel 
        { 
            get { return sel; }
            // value must be a valid row index. Focusing that row's first box goes through
            // grid_GotFocus, which highlights the row and notifies main.
            set { if (tb != null) { sel = value; tb[sel, 0].Select(); } }
        }

        public void grid_GotFocus(object sender, EventArgs e)
        {
            // A sender not found among the boxes leaves sel at -1, which is still reported to
            // main.
            sel = -1;
            for (int i = 0; i < tb.GetLength(0); i++)
                for (int j = 0; j < tb.GetLength(1); j++)
                    if (tb[i, j] == sender)
                    {
                        // Moves focus to the grid's own container so the clicked box does not stay
                        // focused.
                        Parent.Focus();
                        // The selected row turns DarkGreen, and every other row gets its
                        // alternating stripe color back.
                        for (int k = 0; k < tb.GetLength(0); k++)
                            p_sel[k].BackColor = (k != i) ? ((k % 2 == 0) ? Color.Gainsboro : Color.WhiteSmoke) : Color.DarkGreen;
                        sel = i;
                        m.grid_GotFocus(sel);
                        return;
                    }
            m.grid_GotFocus(sel);
        }

        private void hscroll_Scroll(object sender, ScrollEventArgs e)
        {
            // Shifts content left of its 3-pixel margin by the scroll value.
            p[2].Location = new Point(3 - hscroll.Value, p[2].Location.Y);
        }

        private void vscroll_Scroll(object sender, ScrollEventArgs e)
        {
            p[2].Location = new Point(p[2].Location.X, 3 - vscroll.Value);
        }

        private void perform_layout()
        {
            bool vert = false;
            bool hori = false;
            // A bar is needed when the content exceeds the viewport minus 6 pixels, which is 3
            // pixels of margin on each side.
            if (p[2].Size.Width > p[1].Size.Width - 6) hori = true;
            if (p[2].Size.Height > p[1].Size.Height - 6) vert = true;

            // Mono does not anchor hidden controls, so both bars are placed against the frame.
            vscroll.Bounds = new Rectangle(p[0].Width - 18, 1, 17, p[0].Height - 22);
            hscroll.Bounds = new Rectangle(1, p[0].Height - 18, p[0].Width - 22, 17);
            hscroll.Visible = hori;
            vscroll.Visible = vert;
            // Both bars restart at zero, matching the content position reset below.
            hscroll.Value = 0;
            vscroll.Value = 0;
            int maxi;
            if (hori)
            {
                // Maximum is the overflow plus 15; e.g. content 600 wide in a 384-wide viewport
                // gives 231.
                maxi = p[2].Size.Width - p[1].Size.Width + 15;
                hscroll.Maximum = maxi;
                hscroll.Value = 0;
            }
            // Content returns to the 3-pixel margin whether or not the bars are shown.
            p[2].Location = new Point(3, p[2].Location.Y);
            if (vert)
            {
                maxi = p[2].Size.Height - p[1].Size.Height + 15;
                vscroll.Maximum = maxi;
                vscroll.Value = 0;
            }
            p[2].Location = new Point(p[2].Location.X, 3);
        }
        /// <summary>
        /// Each resize of the frame re-evaluates which bars are needed and resets the scroll
        /// position.
        /// </summary>
        private void grid_SizeChanged(object sender, EventArgs e) { perform_layout(); }

    }
}
