/*
 * UI tests for an item list program that build main directly, pump its message loop by hand and
 * act on controls found by name. Each test checks results in the grid's text boxes and, through
 * query, in the SQLite file. start deletes that file first, so main creates empty tables each
 * time. editor hooks Application.Idle around a button click so it can fill and save the editor
 * that the click opens. rows, names and select read the grid by layout, so they depend on each row
 * being its own container stacked at fixed offsets.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Time_Coordinator.Tests
{
    /// <summary>
    /// Drives the real forms as Program joins them. Each test starts on a fresh database file in
    /// the working directory, where main looks for it.
    /// </summary>
    public class JobTests
    {
        const string db_path = "db_timemanagement.sqlite";

        static main start()
        {
            // Deleting first is what makes every test start empty; main then creates the items and
            // kath tables again, which the first test checks.
            if (File.Exists(db_path))
                File.Delete(db_path);
            main m = new main();
            m.Show();
            // Lets queued messages run so the form is laid out before tests read its controls.
            Application.DoEvents();
            return m;
        }

        static T find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; indexing throws when no control has the name, and the cast
            // throws on another type, so a renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void click(Control parent, string name)
        {
            find<Button>(parent, name).PerformClick();
        }

        /// <summary>
        /// The grid's text boxes, a row a list, top to bottom and left to right.
        /// </summary>
        static List<List<string>> rows(main m)
        {
            // Grouping by Parent assumes each row's boxes share one container of their own;
            // ordering by that container's Top gives screen order, not the order controls were
            // added.
            return all(find<grid>(m, "grid1")).OfType<TextBox>()
                .GroupBy(t => t.Parent).OrderBy(g => g.Key.Top)
                .Select(g => g.OrderBy(t => t.Left).Select(t => t.Text).ToList()).ToList();
        }

        static IEnumerable<Control> all(Control c)
        {
            // Pre-order and depth first: a control comes before its children, and select takes the
            // first match in this order.
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in all(x))
                    yield return y;
            }
        }

        /// <summary>
        /// Opens the editor with main's button, lets fill set it and clicks its save button. Returns
        /// false when the editor stayed open, which the helper then closes.
        /// </summary>
        static bool editor(main m, string button, Action<editor> fill)
        {
            // closed turns false only when an idle after the save still finds the editor open.
            bool acted = false, closed = true;
            // Idle must fire while the click is still being handled, so this relies on the button
            // opening the editor in a loop that pumps messages. The first idle with an editor open
            // fills and saves it; a later one means the save was refused.
            EventHandler idle = (s, e) =>
            {
                editor ed = Application.OpenForms.OfType<editor>().FirstOrDefault();
                if (ed == null)
                    return;
                if (!acted)
                {
                    acted = true;
                    fill(ed);
                    click(ed, "bt_save");
                }
                else
                {
                    closed = false;
                    ed.Close();
                }
            };
            // Attached only around the click, so idle events outside it never touch an editor.
            Application.Idle += idle;
            click(m, button);
            Application.Idle -= idle;
            // Fails when no editor opened, e.g. bt_edit clicked while disabled, since PerformClick
            // does nothing then.
            Assert.True(acted);
            return closed;
        }

        /// <summary>
        /// Adds an item through the editor: an existing category is picked, a new one typed.
        /// </summary>
        static bool add(main m, string kath, string name, string after = null, bool compl = false, string desc = "")
        {
            return editor(m, "bt_new", ed =>
            {
                ComboBox t_kath = find<ComboBox>(ed, "t_kath");
                // Typing a category that isn't in the list is what adds a kath row; an existing
                // one is picked instead.
                if (t_kath.Items.Contains(kath))
                    t_kath.SelectedItem = kath;
                else
                    t_kath.Text = kath;
                find<TextBox>(ed, "t_name").Text = name;
                // after names the item the new one is placed behind; left null, the editor's
                // default put new items on top in the tests below.
                if (after != null)
                    find<ListBox>(ed, "t_lipr").SelectedItem = after;
                // One click on t_chec marks the item completed; a second click undoes it.
                if (compl)
                    click(ed, "t_chec");
                find<RichTextBox>(ed, "t_desc").Text = desc;
            });
        }

        static List<string> names(main m)
        {
            // Column 1 holds the item name; 0 is the category and 2 the status.
            return rows(m).Select(r => r[1]).ToList();
        }

        static List<string> query(string sql)
        {
            var res = new List<string>();
            // A connection of its own per call, closed before returning, on the file main writes.
            using (var conn = new SQLiteConnection("Data Source=" + db_path + ";Version=3;"))
            {
                conn.Open();
                using (var r = new SQLiteCommand(sql, conn).ExecuteReader())
                    while (r.Read())
                        res.Add(r[0].ToString());
            }
            return res;
        }

        /// <summary>
        /// Focuses the row's first cell, as a click on it does.
        /// </summary>
        static void select(main m, int row)
        {
            // Rows are found by their container's Top: row 0 at 38 and each next one 26 lower, so
            // row 3 is at 116. First throws if no row is there.
            all(find<grid>(m, "grid1")).OfType<TextBox>().Where(t => t.Parent.Top == 38 + row * 26).First().Focus();
            // Lets focus events run, which fill t_desc and enable edit and delete.
            Application.DoEvents();
        }

        static string desc(main m)
        {
            return find<RichTextBox>(m, "t_desc").Text;
        }

        [Fact]
        public void start_makes_tables_and_shows_empty_grid()
        {
            main m = start();
            Assert.Equal(new List<string> { "items", "kath" }, query("select name from sqlite_master where name in ('items', 'kath') order by name"));
            Assert.Equal(new[] { "Kathegory", "Item", "Status" },
                all(find<grid>(m, "grid1")).OfType<Label>().Where(l => l.Visible).OrderBy(l => l.Left).Select(l => l.Text));
            Assert.Empty(rows(m));
            Assert.False(find<Button>(m, "bt_edit").Enabled);
            Assert.False(find<Button>(m, "bt_del").Enabled);
            m.Close();
        }

        [Fact]
        public void new_item_is_added_in_priority_order()
        {
            main m = start();
            Assert.True(add(m, "Work", "report", desc: "due friday"));
            Assert.True(add(m, "Home", "dishes"));
            Assert.True(add(m, "Work", "mail", after: "dishes"));
            Assert.True(add(m, "Home", "taxes", compl: true));
            // New items without after go on top, so dishes precedes report; mail was placed behind
            // dishes, and the completed taxes goes below the open ones as finished.
            Assert.Equal(new List<string> { "Home", "dishes", "" }, rows(m)[0]);
            Assert.Equal(new List<string> { "Work", "mail", "" }, rows(m)[1]);
            Assert.Equal(new List<string> { "Work", "report", "" }, rows(m)[2]);
            Assert.Equal(new List<string> { "Home", "taxes", "finished" }, rows(m)[3]);
            // Work is stored once though used twice, in order of first use.
            Assert.Equal(new List<string> { "Work", "Home" }, query("select name from kath order by id"));
            Assert.Equal(new List<string> { "due friday" }, query("select desc from items where name = 'report'"));

            // A used name, or name and category under 2 characters, keep the editor open.
            Assert.False(add(m, "Work", "mail"));
            Assert.False(add(m, "", "x"));
            Assert.Equal(4, rows(m).Count);
            m.Close();
        }

        [Fact]
        public void selecting_a_row_shows_its_description()
        {
            main m = start();
            add(m, "Work", "report", desc: "due friday");
            add(m, "Home", "dishes", desc: "after dinner");
            // dishes was added last and sits on top, so row 1 is report.
            select(m, 1);
            Assert.Equal("due friday", desc(m));
            Assert.True(find<Button>(m, "bt_edit").Enabled);
            Assert.True(find<Button>(m, "bt_del").Enabled);
            m.Close();
        }

        [Fact]
        public void edit_changes_the_item_and_moves_it()
        {
            main m = start();
            add(m, "Work", "c");
            add(m, "Home", "b");
            add(m, "Work", "a", desc: "old");
            add(m, "Home", "d", after: "c");
            // Order here is a, b, c, d: three items went on top in turn, then d behind c.
            select(m, 0);
            Assert.True(editor(m, "bt_edit", ed =>
            {
                // The editor opens filled from the selected item; t_tpri is checked for the item
                // on top.
                Assert.Equal("Work", find<ComboBox>(ed, "t_kath").Text);
                Assert.Equal("a", find<TextBox>(ed, "t_name").Text);
                Assert.False(find<checkmark>(ed, "t_chec").Status);
                Assert.True(find<CheckBox>(ed, "t_tpri").Checked);
                Assert.Equal("old", find<RichTextBox>(ed, "t_desc").Text);
                find<ComboBox>(ed, "t_kath").SelectedItem = "Home";
                find<TextBox>(ed, "t_name").Text = "a2";
                find<ListBox>(ed, "t_lipr").SelectedItem = "c";
                find<RichTextBox>(ed, "t_desc").Text = "new";
            }));
            // a2 now sits behind c, and b became the head when a moved.
            Assert.Equal(new List<string> { "b", "c", "a2", "d" }, names(m));
            Assert.Equal("Home", rows(m)[2][0]);
            Assert.Equal(new List<string> { "new" }, query("select desc from items where name = 'a2'"));

            // Another item's name is refused, and marking and unmarking the head keeps it on top.
            select(m, 0);
            // Renaming b to the existing c keeps the editor open; the helper closes it and nothing
            // changes.
            Assert.False(editor(m, "bt_edit", ed => find<TextBox>(ed, "t_name").Text = "c"));
            select(m, 0);
            editor(m, "bt_edit", ed => { click(ed, "t_chec"); click(ed, "t_chec"); });
            Assert.Equal(new List<string> { "b", "c", "a2", "d" }, names(m));

            // Marked completed, an item leaves the chain; the newest completed comes first.
            select(m, 3);
            editor(m, "bt_edit", ed =>
            {
                // d's list box shows its predecessor; once completed, the priority controls turn
                // off.
                Assert.Equal("a2", find<ListBox>(ed, "t_lipr").SelectedItem);
                click(ed, "t_chec");
                Assert.False(find<CheckBox>(ed, "t_tpri").Enabled);
                Assert.False(find<ListBox>(ed, "t_lipr").Enabled);
            });
            // Puts the two completions over a second apart, so the order asserted below doesn't
            // rest on equal times.
            System.Threading.Thread.Sleep(1100);
            select(m, 0);
            editor(m, "bt_edit", ed => click(ed, "t_chec"));
            // b, finished later, lands above d; the open items c and a2 stay on top in their
            // order.
            Assert.Equal(new List<string> { "c", "a2", "b", "d" }, names(m));
            Assert.Equal(new List<string> { "", "", "finished", "finished" }, rows(m).Select(r => r[2]).ToList());
            m.Close();
        }

        [Fact]
        public void delete_removes_the_row_and_relinks_the_chain()
        {
            main m = start();
            add(m, "Work", "c");
            add(m, "Work", "b");
            add(m, "Work", "a");
            select(m, 1);
            // Deleting b from a, b, c joins a to c; no row is selected afterwards, so delete turns
            // off.
            click(m, "bt_del");
            Assert.Equal(new List<string> { "a", "c" }, names(m));
            Assert.False(find<Button>(m, "bt_del").Enabled);
            m.Close();
        }

        [Fact]
        public void grid_shows_scrollbars_when_rows_overflow()
        {
            main m = start();
            // Taken once before rows exist; the check below assumes these same bars are later
            // shown, not replaced.
            ScrollBar[] bars = all(find<grid>(m, "grid1")).OfType<ScrollBar>().ToArray();
            Assert.All(bars, b => Assert.False(b.Visible));
            // Ten rows overflow the height, and names grow by 20 x's a step, 180 for item 9, to
            // overflow the width.
            for (int i = 0; i < 10; i++)
                add(m, "Work", "item " + i + new string('x', 20 * i));
            // Both bars show, and inside the frame, where a person sees them.
            Assert.All(bars, b => Assert.True(b.Visible && b.Parent.ClientRectangle.Contains(b.Bounds)));
            m.Close();
        }

        [Fact]
        public void header_click_sorts_rows_with_their_items()
        {
            main m = start();
            add(m, "Work", "report", desc: "due friday");
            add(m, "Home", "dishes", desc: "after dinner");
            add(m, "Work", "mail", desc: "inbox");
            Label head = all(find<grid>(m, "grid1")).OfType<Label>().First(l => l.Text == "Kathegory");
            // Label has no PerformClick, so the protected OnClick is called by reflection to raise
            // Click.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(head, new object[] { EventArgs.Empty });
            Assert.Equal("Home", rows(m)[0][0]);
            // Row 0 was mail, the last added; after sorting it is dishes, and both the description
            // and the delete follow the item, not the old position.
            select(m, 0);
            Assert.Equal("after dinner", desc(m));
            click(m, "bt_del");
            Assert.Equal(new List<string> { "mail", "report" }, names(m));
            m.Close();
        }

        [Fact]
        public void checkmark_region_is_not_empty()
        {
            checkmark c = new checkmark { Size = new Size(53, 51) };
            // Creates the handle of a control that sits on no form before its Region is read.
            c.CreateControl();
            using (Graphics g = c.CreateGraphics())
                Assert.False(c.Region.IsEmpty(g));
        }
    }
}
