/*
 * Unit tests for ASPxTreeList parts built without a page. They cover copying TreeListCommandColumn
 * and round-tripping it through view state, the HTML of a leaf cell's expand and collapse toggle,
 * and how TreeListUnboundDataItem stores values and mixes in editing values. Each test makes its
 * own controls, so no test shares state with another.
 */
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.ASPxTreeList.Rendering;
using Xunit;

namespace Tests.WebTreeList
{
    public class TreeListTests
    {
        [Fact]
        public void CommandColumnAssignTakesButtonsCustomButtonsButtonTypeAndNewInHeader()
        {
            TreeListCommandColumn source = new TreeListCommandColumn();
            source.ButtonType = ButtonType.Image;
            source.ShowNewButtonInHeader = true;
            source.DeleteButton.Visible = false;
            source.CancelButton.Text = "Back";
            source.CustomButtons.Add("copy", "Copy");
            TreeListCommandColumn column = new TreeListCommandColumn("Old");
            column.CustomButtons.Add("old", "Old");

            // Assign replaces the target's custom buttons rather than merging them, so "old" is
            // gone. The source has no caption, and the column's caption now reads "#" instead of
            // "Old".
            column.Assign(source);

            Assert.Equal(ButtonType.Image, column.ButtonType);
            Assert.True(column.ShowNewButtonInHeader);
            Assert.False(column.DeleteButton.Visible);
            Assert.Equal("Back", column.CancelButton.Text);
            Assert.Equal("copy", Assert.Single(column.CustomButtons).ID);
            Assert.Equal("#", column.GetCaption());
        }

        [Fact]
        public void CommandColumnViewStateCarriesButtonsAndCustomButtons()
        {
            TreeListCommandColumn column = new TreeListCommandColumn();
            ((IStateManager)column).TrackViewState();
            column.Caption = "Commands";
            column.ButtonType = ButtonType.Button;
            column.EditButton.Text = "Change";
            column.CustomButtons.Add("copy", "Copy");

            // A fresh column loads the saved state, so every value asserted below must have come
            // through view state.
            TreeListCommandColumn restored = new TreeListCommandColumn();
            ((IStateManager)restored).LoadViewState(((IStateManager)column).SaveViewState());

            Assert.Equal("Commands", restored.GetCaption());
            Assert.Equal(ButtonType.Button, restored.ButtonType);
            Assert.Equal("Change", restored.EditButton.Text);
            Assert.Equal("Copy", Assert.Single(restored.CustomButtons).Text);
        }

        static string RenderLeaf(ASPxTreeList treeList, bool expanded)
        {
            // The leaf cell is rendered for one row with the key "key 1"; the row's expanded flag
            // picks the toggle's state.
            treeList.NodeImage.Url = "node.png";
            TreeListRenderHelper helper = new TreeListRenderHelper(treeList);
            helper.Rows.Add(new TreeListRowInfo("key 1", expanded));
            StringWriter html = new StringWriter();
            new TreeListLeafCell(helper, 0, TreeListRowIndentType.Last).RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        [Fact]
        public void LeafCellRendersToggleLinkWhenAccessibleAndCssClassOtherwise()
        {
            string accessible = RenderLeaf(new ASPxTreeList("tl") { AccessibilityCompliant = true }, true);
            // With accessibility on, the toggle is a link whose query carries the row key, with
            // its space encoded as "+", and no dxtl__ class appears.
            Assert.Contains("<a href=\"?tl_toggle=key+1\"><img", accessible);
            Assert.DoesNotContain("dxtl__", accessible);

            // Without accessibility, the state is shown by a CSS class: Collapse for an expanded
            // row and Expand for a collapsed one.
            Assert.Contains("class=\"dxtl__Collapse\"", RenderLeaf(new ASPxTreeList("tl"), true));
            Assert.Contains("class=\"dxtl__Expand\"", RenderLeaf(new ASPxTreeList("tl"), false));
            // A disabled tree list renders neither a link nor a class, even with accessibility on.
            string disabled = RenderLeaf(new ASPxTreeList("tl") { Enabled = false, AccessibilityCompliant = true }, true);
            Assert.DoesNotContain("<a", disabled);
            Assert.DoesNotContain("dxtl__", disabled);
        }

        /// <summary>
        /// Exposes the protected GetProperties so the test can count the property descriptors.
        /// </summary>
        class DataItem : TreeListUnboundDataItem
        {
            public DataItem(IWebTreeListData data) : base(data) { }
            public PropertyDescriptorCollection Properties { get { return GetProperties(); } }
        }

        [Fact]
        public void UnboundDataItemStoresValuesEditingWinsAndDescriptorsFollowFields()
        {
            ASPxTreeList treeList = new ASPxTreeList("tl");
            DataItem item = new DataItem(treeList);
            item.SetValue("Name", "stored");
            // One stored field gives one descriptor. Adding Size adds its own descriptor, which
            // reads the stored 3.
            Assert.Single(item.Properties);
            item.SetValue("Size", 3);

            Assert.Equal(3, item.Properties["Size"].GetValue(item));
            Assert.Null(item.GetValue("Missing"));
            // EditingValues are used only while IsNewNodeEditing is true, and then only for the
            // fields they hold: Size still comes from the stored values.
            treeList.EditingValues["Name"] = "edited";
            Assert.Equal("stored", item.GetValue("Name"));
            treeList.IsNewNodeEditing = true;
            Assert.Equal("edited", item.GetValue("Name"));
            Assert.Equal(3, item.GetValue("Size"));
        }
    }
}
