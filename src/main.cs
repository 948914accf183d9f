/*
 * Keeps items in a SQLite file and shows them in a grid, with buttons to create, edit and delete
 * them through the editor dialog. Every query runs through the one shared command, so its text and
 * bound parameters are set just before each execution. Open items form a chain: the head has prio
 * 0 and every other item stores the id of the item before it, while completed items sit outside
 * the chain and are listed after it, newest finish first. save and merge_prio relink the chain,
 * load_db walks it to build the rows, and id_map turns a grid row back into an item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;

namespace Time_Coordinator
{
    public partial class main : Form
    {
        SQLiteConnection conn;
        /// <summary>
        /// Shared by every query; bind replaces its parameters and each caller sets CommandText
        /// before executing.
        /// </summary>
        SQLiteCommand cmd;
        SQLiteDataReader reader;

        /// <summary>
        /// When true, the database file is deleted at startup so a fresh one is created.
        /// </summary>
        bool del_db = false;

        string db_path = "db_timemanagement.sqlite";

        /// <summary>
        /// Grid row index to item id, in the same order as db_rows; rebuilt by load_db and
        /// reordered by sort.
        /// </summary>
        List<int> id_map = null;

        /// <summary>
        /// The rows load_db hands to the grid, kept so sort can reorder them with id_map.
        /// </summary>
        List<string>[] db_rows = null;
        /// <summary>
        /// Captions for the three strings each row holds: category name, item name, status.
        /// </summary>
        string[] head = { "Kathegory", "Item", "Status" };

        private grid grid1;
        private RichTextBox t_desc;
        private Button bt_new;
        private Button bt_edit;
        private Button bt_del;

        public main()
        {
            InitializeComponent();

            grid1.set_ref(this);
            // Starts with no selection: edit and delete disabled, description empty.
            grid_GotFocus(-1);

            if (del_db && File.Exists(db_path))
                File.Delete(db_path);
            // A missing file is created and gets both tables; an existing one is opened as is.
            bool new_db = !File.Exists(db_path);
            if (new_db)
                SQLiteConnection.CreateFile(db_path);
            conn = new SQLiteConnection("Data Source=" + db_path + ";Version=3;");
            conn.Open();
            cmd = new SQLiteCommand(conn);
            if (new_db)
            {
                // This column order fixes the indexes used elsewhere: 0 id, 1 name, 2 kath, 3
                // compl, 4 prio, 5 desc, 6 dt_fin.
                cmd.CommandText = "create table items (id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, name text, kath int, compl int, prio int, desc text, dt_fin text)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "create table kath (id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, name text)";
                cmd.ExecuteNonQuery();
            }

            load_db();
        }
        
        /// <summary>
        /// Returns every row of the query as a list of column strings; the reader is closed before
        /// returning so the shared command can run again.
        /// </summary>
        private List<List<string>> select(string query)
        {
            List<List<string>> res = new List<List<string>>();
            cmd.CommandText = query;
            reader = cmd.ExecuteReader();
            int row = 0;
            while (reader.Read())
            {
                res.Add(new List<string>());
                for(int i = 0; i < reader.FieldCount; i++)
                    res[row].Add(reader[i].ToString());
                row++;
            }
            reader.Close();
            
            return res;
        }

        /// <summary>
        /// With one_col true, returns the first column of every row; otherwise returns all columns
        /// of the first row only.
        /// </summary>
        private List<string> select(string query, bool one_col)
        {
            List<string> res = new List<string>();
            cmd.CommandText = query;
            reader = cmd.ExecuteReader();

            if (one_col)
            {
                while (reader.Read())
                    res.Add(reader[0].ToString());
            }
            else
            {
                reader.Read();
                for (int i = 0; i < reader.FieldCount; i++)
                    res.Add(reader[i].ToString());
            }

            reader.Close();

            return res;
        }

        private void bind(params string[] values)
        {
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
        }

        private void load_db()
        {
            // Builds the grid rows: first the open items in chain order, then the completed items
            // by finish time, newest first.
            List<List<string>> db = select("select * from items");

            int[] id = new int[db.Count];
            int[] prio = new int[db.Count];
            long[] dt = new long[db.Count];
            long[] dt_keep = new long[db.Count];
            bool[] compl = new bool[db.Count];
            id_map = new List<int>();
            for (int i = 0; i < id.Length; i++)
            {
                id[i] = Convert.ToInt32(db[i][0]);
                prio[i] = Convert.ToInt32(db[i][4]);
                dt[i] = Convert.ToInt64(db[i][6]);
                dt_keep[i] = dt[i];
                compl[i] = db[i][3] == "1";
            }

            // l is the id whose successor is sought, starting at 0 for the head; c counts placed
            // rows, and the walk stops once a pass finds no item with prio equal to l. Example:
            // A(id 1, prio 0), B(id 2, prio 3), C(id 3, prio 1) are placed as A, C, B.
            int l = 0;
            int c_last = 0;
            int c = 0;
            List<string>[] db_sorted = new List<string>[id.Length];
            for (int i = 0; i < id.Length; i++)
            {
                for (int j = 0; j < id.Length; j++)
                    if (l == prio[j])
                    {
                        l = id[j];
                        db_sorted[i] = db[j];
                        id_map.Add(id[j]);
                        c++;
                        break;
                    }
                if (c == c_last)
                    break;
                else
                    c_last = c;

            }
            // Descending finish times give the listing order; each placed item is cleared from
            // compl, so items sharing a time are not added twice. Example: times 50, 80, 0 place
            // the second item, then the first, then the third.
            Array.Sort(dt_keep);
            Array.Reverse(dt_keep);
            for (int j = 0; j < id.Length; j++)
                for (int i = 0; i < id.Length; i++)
                    if (compl[i] && dt_keep[j] == dt[i])
                    {
                        compl[i] = false;
                        db_sorted[c++] = db[i];
                        id_map.Add(id[i]);
                    }

            List<string>[] db_final = new List<string>[id.Length];

            // Replaces the stored category id (column 2) with its name from the kath table, then
            // adds the item name and "finished" for completed items.
            List<List<string>> kath_db = select("select * from kath");
            for (int i = 0; i < id.Length; i++)
            {
                db_final[i] = new List<string>();
                for (int j = 0; j < kath_db.Count; j++)
                {
                    if (kath_db[j][0] == db_sorted[i][2])
                    {
                        db_final[i].Add(kath_db[j][1]);
                        break;
                    }
                    
                }
                db_final[i].Add(db_sorted[i][1]);
                db_final[i].Add(db_sorted[i][3]=="1"?"finished":"");
            }

            // Kept so sort can reorder the same rows.
            db_rows = db_final;
            grid1.fill(head, db_rows, false);
        }

        /// <summary>
        /// Called with the selected grid row, or -1 for none; edit and delete are enabled only with
        /// a selection, which also shows that item's description.
        /// </summary>
        internal void grid_GotFocus(int sel)
        {
            bool visible = sel != -1;
            bt_edit.Enabled = visible;
            bt_del.Enabled = visible;
            if (!visible)
                t_desc.Text = "";
            else
            {
                List<string> desc = select("select desc from items where id = '"+ id_map[sel] + "'", true);
                t_desc.Text = desc[0];
            }
        }

        private void bt_new_Click(object sender, EventArgs e)
        {
            open(false);
        }

        private void bt_edit_Click(object sender, EventArgs e)
        {
            open();
        }

        /// <summary>
        /// Opens the editor. Both paths walk the chain from prio 0 to list item names in priority
        /// order, and that list fills the editor's position list.
        /// </summary>
        private void open(bool load = true)
        {
            List<List<string>> tmp_db = select("select id, prio, name from items");

            int[] id = new int[tmp_db.Count];
            int[] prio = new int[tmp_db.Count];
            for (int i = 0; i < id.Length; i++)
            {
                id[i] = Convert.ToInt32(tmp_db[i][0]);
                prio[i] = Convert.ToInt32(tmp_db[i][1]);
            }

            
            int p = 0;
            if (!load)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < id.Length; i++)
                {
                    int tmp_p = p;
                    for (int j = 0; j < id.Length; j++)
                        if (p == prio[j])
                        {
                            p = id[j];
                            names.Add(tmp_db[j][2]);
                            break;
                        }
                    if (p == tmp_p)
                        break;
                }
                List<string> list_kath = select("select name from kath", true);
                new editor(this, list_kath, names).ShowDialog();
            }
            else
            {
                // Row of the selected item: 0 id, 1 name, 2 kath, 3 compl, 4 prio, 5 desc.
                List<string> edit = select("select * from items where id='" + id_map[grid1.Sel] +"'", false);

                // The edited item is left out of the list, and pos_after_insert ends as the index
                // of the item before it, or -1 when it is the head. Example: for chain A, B, C,
                // editing C gives names A, B and index 1 (B); editing A gives B, C and -1.
                int pos_after_insert = -1;
                bool pos_hit = false;
                List<string> names = new List<string>();
                for (int i = 0; i < id.Length; i++)
                {
                    int tmp_p = p;
                    for (int j = 0; j < id.Length; j++)
                        if (p == prio[j])
                        {
                            p = id[j];
                            if (p != Convert.ToInt32(edit[0]))
                            {
                                names.Add(tmp_db[j][2]);
                                if (!pos_hit)
                                    pos_after_insert++;
                            }
                            else
                                pos_hit = true;
                            break;
                        }
                    if (p == tmp_p)
                        break;
                }

                List<string> list_kath = select("select name from kath", true);
                // The combo index is category id minus one, which lines up with the list from
                // "select name from kath" only while category ids run 1, 2, 3 in that order.
                new editor(this, list_kath, names, Convert.ToInt32(edit[0]), Convert.ToInt32(edit[2]) - 1, edit[1], edit[3] == "1", pos_after_insert, edit[5]).ShowDialog();
            }
            
        }

        /// <summary>
        /// Writes the editor's values, returning false with nothing written when another item
        /// already has the name. prio is "" for the head of the chain or the name of the item to
        /// follow; kath is a category name, created if new.
        /// </summary>
        internal bool save(int id, string name, string kath, bool compl, string prio, string desc)
        {
            // Items are found by name below, so no other item may hold the name.
            List<string> exist;
            bind(id.ToString());
            exist = select("select name from items where id != @p0", true);
            foreach (string n in exist)
                if (n == name)
                    return false;
            if (id == -1) //new
            {
                // get_kath_id runs while this text is built and may reset the shared command's
                // text and parameters, so name and desc are bound afterwards. The negative prio
                // written here keeps the item out of the chain until it is linked below.
                cmd.CommandText = "insert into items (id, name, kath, compl, prio, desc, dt_fin) values (NULL, @p0, '" + get_kath_id(kath) + "', '" + (compl ? "1" : "0") + "', '" + (prio == "1" ? "-2" : "-1") + "', @p1, '0')";
                bind(name, desc);
            }
            else //update
            {
                // The finish time is stamped only when an item changes from open to completed, in
                // whole seconds: Ticks count 100 ns units, so dividing by 10,000,000 gives
                // seconds.
                bool dt_upd = compl && select("select compl from items where id='" + id.ToString() + "'", true)[0] == "0";
                string dt = "";
                if (dt_upd)
                    dt = ", dt_fin='" + (DateTime.Now.Ticks / 10000000).ToString() + "'";
                // Unlinks the item first, so the relinking below can place it anywhere in the
                // chain.
                merge_prio(id);
                cmd.CommandText = "update items set name=@p0, kath='" + get_kath_id(kath) + "', compl='" + (compl ? "1" : "0") + "', prio='" + (prio == "1" ? "-2" : "-1") + "', desc=@p1" + dt + " where id='" + id + "'";
                bind(name, desc);
            }
            
            cmd.ExecuteNonQuery();

            if (!compl)
            {
                bind(name);
                // The id is looked up by name, which the duplicate check above keeps unique.
                string id_new = select("select id from items where name = @p0", true)[0];
                // Head insert: the current head, if any, now follows the new item, which gets prio
                // 0.
                if (prio == "")
                {
                    List<string> prio_n = select("select id from items where prio ='0'", true);
                    if (prio_n.Count == 1)
                    {
                        cmd.CommandText = "update items set prio='" + id_new + "' where id='" + prio_n[0] + "'";
                        cmd.ExecuteNonQuery();
                    }
                    cmd.CommandText = "update items set prio='0' where id='" + id_new + "'";
                    cmd.ExecuteNonQuery();
                }
                else        //führe in priolist ein
                {
                    // Insert after the named item: its current successor, if any, now follows the
                    // new item. Example: with A(id 1, prio 0) and B(id 2, prio 1), inserting D(id
                    // 4) after A sets B's prio to 4 and D's to 1, giving A, D, B.
                    bind(prio);
                    string prio_id = select("select id from items where name=@p0", true)[0];
                    List<string> prio_c = select("select id from items where prio='" + prio_id + "'", true);
                    if (prio_c.Count == 1)
                    {
                        cmd.CommandText = "update items set prio='" + id_new + "' where id='" + prio_c[0] + "'";
                        cmd.ExecuteNonQuery();
                    }

                    cmd.CommandText = "update items set prio = '" + prio_id + "' where id ='" + id_new + "'";
                    cmd.ExecuteNonQuery();
                }
            }

            load_db();
            return true;
        }

        /// <summary>
        /// Removes item id from the chain by giving its successor id's own prio. Example: in A(1,
        /// prio 0), B(2, prio 1), C(3, prio 2), unlinking B sets C's prio to 1, giving A, C. An
        /// item without a successor changes nothing.
        /// </summary>
        private void merge_prio(int id)
        {
            string prio_old = select("select prio from items where id='" + id +"'", true)[0];
            if (select("select id from items where prio='" + id +"'", true).Count == 1)
            {
                cmd.CommandText = "update items set prio='" + prio_old + "' where prio = '" + id + "'";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the id of the category with this name, inserting the category first when none
        /// matches; the reader is closed on each path so the shared command can be reused.
        /// </summary>
        private int get_kath_id(string kath)
        {
            cmd.CommandText = "select * from kath";
            reader = cmd.ExecuteReader();
            int id = -1;
            while (reader.Read())
            {
                if (kath == reader[1].ToString())
                {
                    int retval = Convert.ToInt32(reader[0]);
                    reader.Close();
                    return retval;
                }
            }
            if (id == -1) // not found, kath new
            {
                reader.Close();
                cmd.CommandText = "insert into kath (id, name) values (NULL, @p0)";
                bind(kath);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "select * from kath";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (kath == reader[1].ToString())
                    {
                        int retval = Convert.ToInt32(reader[0]);
                        reader.Close();
                        return retval;
                    }
                }
            }
            reader.Close();
            return -1;
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            // The item is unlinked before it is deleted, so its successor stays in the chain.
            int id = id_map[grid1.Sel];
            merge_prio(id);
            cmd.CommandText = "delete from items where id='" + id + "'";
            cmd.ExecuteNonQuery();
            load_db();
        }

        /// <summary>
        /// Orders the shown rows by the text of column i. The next load_db restores the priority
        /// order.
        /// </summary>
        internal void sort(int i)
        {
            // OrderBy is a stable sort on the column text; id_map and db_rows are reordered by the
            // same index array, so each row keeps its item id.
            int[] order = Enumerable.Range(0, db_rows.Length).OrderBy(r => db_rows[r][i]).ToArray();
            id_map = order.Select(r => id_map[r]).ToList();
            db_rows = order.Select(r => db_rows[r]).ToArray();
            grid1.fill(head, db_rows, false);
        }
    }
}
