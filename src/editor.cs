/*
 * Edits one item in a dialog: category, name, completion, description and the item it should
 * follow in the priority order. The constructor fills the controls from the caller's values. The
 * checkbox and list handlers keep "top priority" and a list selection exclusive, while prio
 * remembers the last real position. The save button hands everything to main.save and closes only
 * when that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Time_Coordinator
{
    public partial class editor : Form
    {
        main m;

        /// <summary>
        /// Item id, or -1 for a new item, which main.save inserts instead of updating.
        /// </summary>
        int id;
        /// <summary>
        /// Index in t_lipr of the item to follow, or -1 for top priority; it survives while the
        /// list selection is cleared.
        /// </summary>
        int prio;

        TextBox t_name;
        Label label2;
        ComboBox t_kath;
        Label label1;
        Label label11;
        checkmark t_chec;
        ListBox t_lipr;
        CheckBox t_tpri;
        Label label3;
        RichTextBox t_desc;
        Label label22;
        Button bt_save;

        public editor(main m,
            List<string> list_kath, List<string> items,
            int id = -1, int kath = -1, string name = "", bool compl = false, int prio = -1, string desc = "")
        {
            InitializeComponent();
            this.m = m;
            this.id = id;
            this.prio = prio;
            bt_save.Text = name == "" ? "save" : "update";
            t_kath.Items.AddRange(list_kath.ToArray());
            t_lipr.Items.AddRange(items.ToArray());
            
            t_kath.SelectedIndex = kath;
            t_name.Text = name;
            t_chec.Status = compl;
            // Checking top priority clears the list selection through t_tpri_CheckedChanged, so
            // the stored position has to be applied after it.
            t_tpri.Checked = true;
            t_lipr.SelectedIndex = prio;
            t_desc.Text = desc;
            t_tpri.Enabled = !compl;
            t_lipr.Enabled = !compl;
        }

        private void t_tpri_CheckedChanged(object sender, EventArgs e)
        {
            if (t_tpri.Checked)
                t_lipr.SelectedIndex = -1;
            else
            {
                // Leaving top priority needs a position: the remembered one, else the first entry.
                // With an empty list there is nothing to follow, so the box is checked again.
                if (t_lipr.SelectedIndex == -1 && t_lipr.Items.Count != 0)
                    t_lipr.SelectedIndex = prio == -1 ? 0 : prio;
                else if (t_lipr.Items.Count == 0)
                    t_tpri.Checked = true;
            }
        }

        private void t_lipr_SelectedIndexChanged(object sender, EventArgs e)
        {
            t_tpri.Checked = t_lipr.SelectedIndex == -1;
            if (t_lipr.SelectedIndex != -1)
                prio = t_lipr.SelectedIndex;
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            // Name and category together need at least two characters. main.save gets "" for top
            // priority or the name of the item to follow; it returns false for a duplicate name,
            // which leaves the dialog open.
            if (t_name.Text.Length + t_kath.Text.Length >= 2)
                if(m.save(id, t_name.Text, t_kath.Text, t_chec.Status, t_tpri.Checked ? "" : t_lipr.SelectedItem.ToString(), t_desc.Text))
                    Close();
        }

        private void t_chec_Click(object sender, EventArgs e)
        {
            bool ch = t_chec.Status;
            // Completed items leave the chain, so the priority controls are locked. prio still
            // holds the position to restore if the mark is removed; the handlers that run below
            // would overwrite it, so it is kept aside.
            if (ch)
            {
                int keep = prio;
                t_tpri.Checked = false;
                t_lipr.SelectedIndex = -1;
                prio = keep;
            }
            else
            {
                if (prio != -1)
                    t_lipr.SelectedIndex = prio;
                else
                    t_tpri.Checked = true;
            }
            t_tpri.Enabled = !ch;
            t_lipr.Enabled = !ch;
        }
    }
}
