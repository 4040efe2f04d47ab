/*
 * Drives the search control inside a real WinForms form. ShowControl builds a default store and an
 * imported store with matching topics, reflection reaches the control's private fields and
 * handlers, and PumpUntil runs the message loop until the list holds the expected hits. The facts
 * cover typing and clearing the search text, closing the form mid-search, sorting by column with
 * header markers, and moving the tree selection from a hit. The last fact checks the column sorter
 * on its own.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Connect.Common;
using ConnectWrapper;
using Xunit;

namespace Connect.Tests
{
    [Collection("Registry")]
    public class SearchControlTests : ModelCatalogue
    {
        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// call then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Calls a private handler directly with the given sender and arguments, so a click or
        /// selection can be triggered without real input.
        /// </summary>
        static void Handler(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// Processes window messages every 20 ms until the condition holds or 10 seconds pass, then
        /// asserts the condition. A search that never completes therefore fails the test instead of
        /// hanging it.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>Two stores with topics, and the control shown in a form on them.</summary>
        NstcSearchUserControl ShowControl(Form form)
        {
            DefaultStore("Projects");
            ITopic customers = model.CreateOnDefaultLocation("Customers");
            model.CreateTopic(customers, "Invoices 2025");
            model.CreateTopic(customers, "invoices 2024");
            byte[] home = Import("Home");
            // Home is only imported, while CreateOnDefaultLocation targets the default store. Its
            // root is therefore fetched natively and wrapped as a UniformTopic to add a topic
            // there. Both native objects are disposed once that topic exists.
            using (var root = new TTopic())
            using (var ls = new LogicalSessionRead())
            {
                model.Native.GetRoot(home, root, ls);
                model.CreateTopic(new UniformTopic(root), "Invoices at home");
            }
            // The form is shown and messages pumped once, so the control is created and laid out
            // before a test types into it.
            var control = new NstcSearchUserControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// Each row reads as name|location. On a virtual list, Items[i] asks the control for the
        /// item at that index.
        /// </summary>
        static string[] Rows(ListView list) =>
            Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text + "|" + list.Items[i].SubItems[1].Text).ToArray();

        [Fact]
        public void TypingSearchesEveryStoreAndClearingCollapses()
        {
            using (var form = new Form())
            {
                NstcSearchUserControl control = ShowControl(form);
                var text = Field<TextBox>(control, "textBoxSearchText");
                var list = Field<ListView>(control, "listViewSearchResults");
                var split = Field<SplitContainer>(control, "splitContainer3");
                // The results panel starts collapsed and opens once hits arrive.
                Assert.True(split.Panel2Collapsed);

                text.Text = "inv";
                // inv matches topics in both stores regardless of case, each listed with its
                // parent path.
                PumpUntil(() => list.VirtualListSize == 3);
                Assert.Equal(new[] { "Invoices 2025|Projects\\Customers", "invoices 2024|Projects\\Customers", "Invoices at home|Home" }, Rows(list));
                Assert.False(split.Panel2Collapsed);

                // Clearing takes effect at once, without pumping: the list empties, the panel
                // collapses and the collapse button is disabled.
                text.Text = "";
                Assert.Equal(0, list.VirtualListSize);
                Assert.True(split.Panel2Collapsed);
                Assert.False(Field<Button>(control, "buttonCollapsExpand").Enabled);

                text.Text = "Cust";
                PumpUntil(() => list.VirtualListSize == 1);
                // The button handler toggles the panel, so two calls return it to expanded.
                Handler(control, "buttonCollapsExpand_Click", control, EventArgs.Empty);
                Assert.True(split.Panel2Collapsed);
                Handler(control, "buttonCollapsExpand_Click", control, EventArgs.Empty);
                Assert.False(split.Panel2Collapsed);
            }
        }

        [Fact]
        public void ClosingTheFormDuringASearchEndsTheSearchQuietly()
        {
            var form = new Form();
            NstcSearchUserControl control = ShowControl(form);
            Field<TextBox>(control, "textBoxSearchText").Text = "inv";
            // The search thread is captured before closing, so it can still be watched after the
            // form disposes the control.
            var search = Field<System.Threading.Thread>(control, "previousThread");
            form.Close();
            Assert.True(control.IsDisposed);
            PumpUntil(() => !search.IsAlive);
        }

        [Fact]
        public void ClickingAColumnSortsFlipsAndShowsTheOrder()
        {
            using (var form = new Form())
            {
                NstcSearchUserControl control = ShowControl(form);
                var list = Field<ListView>(control, "listViewSearchResults");
                Field<TextBox>(control, "textBoxSearchText").Text = "inv";
                PumpUntil(() => list.VirtualListSize == 3);

                // The first click on a column sorts ascending and appends ▲ to its header. A
                // second click flips to descending with ▼, moving Home from first to last.
                // Clicking another column sorts that one ascending and clears the marker from the
                // old header. The name order shows that case is ignored.
                Handler(control, "listViewSearchResults_ColumnClick", list, new ColumnClickEventArgs(1));
                Assert.Equal("Invoices at home|Home", Rows(list)[0]);
                Assert.Equal(new[] { "Name", "Location \u25B2" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Handler(control, "listViewSearchResults_ColumnClick", list, new ColumnClickEventArgs(1));
                Assert.Equal("Invoices at home|Home", Rows(list)[2]);
                Assert.Equal("Location \u25BC", list.Columns[1].Text);
                Handler(control, "listViewSearchResults_ColumnClick", list, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "invoices 2024", "Invoices 2025", "Invoices at home" }, Rows(list).Select(r => r.Split('|')[0]));
                Assert.Equal(new[] { "Name \u25B2", "Location" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            }
        }

        [Fact]
        public void SelectingAHitSelectsTheTopicInTheTree()
        {
            using (var form = new Form())
            {
                NstcSearchUserControl control = ShowControl(form);
                string heard = null;
                // e.Dti must equal the Tag text of the selected list item.
                control.SelectedTopicChanged += (sender, e) => heard = e.Dti;
                var list = Field<ListView>(control, "listViewSearchResults");
                Field<TextBox>(control, "textBoxSearchText").Text = "invoices 2024";
                PumpUntil(() => list.VirtualListSize == 1);

                list.SelectedIndices.Add(0);
                // The handler is called directly after the row is selected. It must select the
                // matching node in the topics tree, under Customers, and raise
                // SelectedTopicChanged.
                Handler(control, "listViewSearchResults_SelectedIndexChanged", list, EventArgs.Empty);

                // The tree is the first child control of the NstcUserControl field.
                var tree = (TreeView)Field<NstcUserControl>(control, "topicsTree").Controls[0];
                Assert.Equal("invoices 2024", tree.SelectedNode.Text);
                Assert.Equal("Customers", tree.SelectedNode.Parent.Text);
                Assert.Equal(list.Items[0].Tag.ToString(), heard);
            }
        }

        [Fact]
        public void ColumnSorterOrdersByTheChosenColumn()
        {
            var a = new ListViewItem(new[] { "apple", "Zoo" });
            var b = new ListViewItem(new[] { "Banana", "Ant" });
            var sorter = new ListViewColumnSorter();
            // A new sorter treats all items as equal until Order is set. Ascending on column 0
            // puts apple before Banana despite case, and Descending inverts that. With column 1,
            // still descending, Zoo comes before Ant. The (object) cast selects the non-generic
            // Compare overload.
            Assert.Equal(0, sorter.Compare(a, b));
            sorter.Order = SortOrder.Ascending;
            Assert.True(sorter.Compare(a, b) < 0);
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(a, b) > 0);
            sorter.SortColumn = 1;
            Assert.True(sorter.Compare((object)a, b) < 0);
        }
    }
}
