// Tests of WebConsoleCommon's JSON output rules for the tables, trees and menus the console pages send.
using System.Collections.Generic;
using WebConsole.Common.Serialize;
using Xunit;

namespace WebConsoleCommon.Tests
{
    public class JsonOutputTests
    {
        /// <summary>
        /// Two columns built from a plain string: column 0 is the name as text, and column 1 is a
        /// link that opens it.
        /// </summary>
        private class NameTableModel : SSCTableModel
        {
            public NameTableModel(TableModelType type) : base(2, type) { }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                string name = (string)obj;
                if (column == 1)
                {
                    return SSCTableCell.CreateLinkCell("open", "javascript:open('" + name + "')");
                }
                SSCTableCell cell = SSCTableCell.CreateTextCell(name);
                // The digits after the two-letter prefix become a numeric sort value, so pc10
                // gives 10; pc- fails to parse and gets none.
                int number;
                if (int.TryParse(name.Substring(2), out number))
                {
                    cell.SetSortValue(number);
                }
                return cell;
            }
        }

        /// <summary>
        /// Each name serves as both the row object and its row ID, which is why rowId equals the
        /// name; two rows fit on a page.
        /// </summary>
        private static SSCTableView View(TableModelType type, int currentPage, params string[] names)
        {
            NameTableModel model = new NameTableModel(type);
            model.SetObjects(names, names);
            SSCTableView view = new SSCTableView();
            view.maxRows = 2;
            view.currentPage = currentPage;
            view.tableModel = model;
            return view;
        }

        [Fact]
        public void TableViewSendsOnlyItsPageAndLeavesOutEmptyValues()
        {
            // Three rows at two per page give 2 pages, and page 1 holds only pc01 and pc02.
            string json = JsonSerializer.Instance.ToJson(View(TableModelType.AllDataWebServer, 1, "pc01", "pc02", "pc03"));

            // Text cells carry no css or href, and no false flags appear, so unset values are left
            // out rather than sent as null.
            Assert.Equal(
                "{\"totalPages\":2,\"currentPage\":1,\"maxRows\":2,\"tableModel\":{\"rows\":[" +
                "{\"rowId\":\"pc01\",\"cells\":[{\"text\":\"pc01\",\"type\":\"text\"},{\"text\":\"open\",\"css\":\"link\",\"href\":\"javascript:open(\\u0027pc01\\u0027)\",\"type\":\"link\"}],\"rowType\":0,\"showCheckbox\":true}," +
                "{\"rowId\":\"pc02\",\"cells\":[{\"text\":\"pc02\",\"type\":\"text\"},{\"text\":\"open\",\"css\":\"link\",\"href\":\"javascript:open(\\u0027pc02\\u0027)\",\"type\":\"link\"}],\"rowType\":0,\"showCheckbox\":true}]," +
                "\"isAsc\":true,\"column\":0}}",
                json);
        }

        // All data held: the view slices the page. One page from the manager server: the rows go as
        // given and the page count comes from the total the server reported.
        [Theory]
        [InlineData(TableModelType.AllDataWebServer, 2, 0, "pc03", 2)]
        [InlineData(TableModelType.MULTIPLE_PAGE, 2, 41, "pc01,pc02", 21)]
        public void TablePagingFollowsTheModelType(TableModelType type, int page, int total, string expectedRows, int expectedPages)
        {
            SSCTableView view = View(type, page, "pc01", "pc02", "pc03");
            // Only the paged case swaps in the two rows a server would return for the page, plus
            // the total it reported. The all-data case keeps its three rows.
            if (total > 0)
            {
                view.tableModel.RemoveAllRows();
                view.tableModel.SetObjects(new object[] { "pc01", "pc02" }, new[] { "pc01", "pc02" });
                // 41 rows at 2 per page is 20.5, rounded up to 21 pages.
                view.tableModel.TotalRowCount = total;
            }

            // The rows read here are expected to be the page as sent. Page 2 of the three held
            // rows is pc03 alone, while the paged model keeps pc01,pc02 as given.
            List<string> ids = new List<string>();
            foreach (SSCTableRow row in view.tableModel.rows)
            {
                ids.Add(row.rowId);
            }
            Assert.Equal(expectedRows, string.Join(",", ids));
            Assert.Equal(expectedPages, view.totalPages);
            Assert.Equal(page, view.currentPage);
        }

        // The comparer follows the sort value's type: numbers sort as numbers, not as text.
        [Theory]
        [InlineData(true, "pc9,pc10,pc100")]
        [InlineData(false, "pc100,pc10,pc9")]
        public void TableSortOrdersRowsByTheCellSortValue(bool isAsc, string expected)
        {
            SSCTableView view = View(TableModelType.AllDataWebServer, 1, "pc10", "pc100", "pc9");
            // Ten rows per page keeps every row on one page, so the order seen is the whole sort.
            view.maxRows = 10;

            // Sort values 10, 100 and 9 ascend as 9, 10, 100; sorted as text they would give pc10,
            // pc100, pc9.
            Assert.True(view.tableModel.Sort(0, isAsc));

            List<string> ids = new List<string>();
            foreach (SSCTableRow row in view.tableModel.rows)
            {
                ids.Add(row.rowId);
            }
            Assert.Equal(expected, string.Join(",", ids));
        }

        // A first row without a sort value does not choose the comparer: the numbers below it
        // still sort as numbers, and the row without one comes first.
        [Fact]
        public void TableSortOrdersNumbersBelowAFirstRowWithoutSortValue()
        {
            SSCTableView view = View(TableModelType.AllDataWebServer, 1, "pc-", "pc10", "pc100", "pc9");
            view.maxRows = 10;

            // pc- has no sort value and comes ahead of every numbered row in ascending order.
            Assert.True(view.tableModel.Sort(0, true));

            List<string> ids = new List<string>();
            foreach (SSCTableRow row in view.tableModel.rows)
            {
                ids.Add(row.rowId);
            }
            Assert.Equal("pc-,pc9,pc10,pc100", string.Join(",", ids));
        }

        private class CountText : ISetSSCTreeNodeNameText
        {
            /// <summary>
            /// Base label for the root; with itemCount 3 the node is sent as Groups(3).
            /// </summary>
            public string SetNameText() { return "Groups"; }
        }

        // Children go out only for an open or closed node; a node still to be loaded, or a leaf,
        // is sent without them.
        [Theory]
        [InlineData(TreeNodeDelayStatus.Expand, true)]
        [InlineData(TreeNodeDelayStatus.Collapse, true)]
        [InlineData(TreeNodeDelayStatus.WaitLoad, false)]
        [InlineData(TreeNodeDelayStatus.Leaf, false)]
        public void TreeSendsChildrenOnlyForOpenedNodes(TreeNodeDelayStatus status, bool childrenSent)
        {
            // Only the root's status varies. The child keeps its default status, which the JSON
            // shows as delayStatus 1.
            SSCTreeNode root = new SSCTreeNode { id = "root", SetNodeText = new CountText(), itemCount = "3", delayStatus = status };
            root.Add(new SSCTreeNode { id = "grp1", nameText = "Group1" });
            SSCTree tree = new SSCTree { rootnode = root, selected = "grp1" };

            string json = JsonSerializer.Instance.ToJson(tree);

            // The children key sits between text and delayStatus, so the expected string checks
            // its position as well as its presence.
            string children = childrenSent ? ",\"children\":[{\"id\":\"grp1\",\"text\":\"Group1\",\"delayStatus\":1}]" : "";
            Assert.Equal("{\"rootnode\":{\"id\":\"root\",\"text\":\"Groups(3)\"" + children + ",\"delayStatus\":" + (int)status + "},\"selected\":\"grp1\"}", json);
            // The lookup reaches the child through the root and must return that same instance.
            Assert.Same(root.children[0], tree.GetTreeNodeById("grp1"));
        }
    }
}
