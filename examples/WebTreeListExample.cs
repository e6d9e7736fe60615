/*
 * Runs three independent demonstrations against the web tree list and prints their results to the
 * console. It copies a template command column into a new one through Assign and prints the copied
 * settings. It renders the same leaf cell with AccessibilityCompliant off and then on, so the two
 * HTML outputs can be compared. Finally it stores a value on an unbound data item, turns on
 * new-node editing with a different editing value, and prints what the item returns.
 */
using System;
using System.IO;
using System.Web.UI;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.ASPxTreeList.Rendering;

namespace Examples
{
    // Sets up a command column, renders a leaf cell in both modes and reads an unbound data item.
    static class WebTreeListExample
    {
        public static void Run()
        {
            TreeListCommandColumn template = new TreeListCommandColumn("Commands");
            template.ButtonType = System.Web.UI.WebControls.ButtonType.Button;
            template.ShowNewButtonInHeader = true;
            template.EditButton.Text = "Change";
            TreeListCommandColumn column = new TreeListCommandColumn();
            // The new column uses the parameterless constructor, so the printed caption and
            // settings are only what Assign carried over.
            column.Assign(template);
            Console.WriteLine(column.Caption + ": " + column.ButtonType + ", New in header: " + column.ShowNewButtonInHeader
                + ", Edit button: " + column.EditButton.Text);

            ASPxTreeList treeList = new ASPxTreeList("tree");
            treeList.NodeImage.Url = "node.png";
            TreeListRenderHelper helper = new TreeListRenderHelper(treeList);
            helper.Rows.Add(new TreeListRowInfo("n1", true));
            foreach (bool accessible in new[] { false, true })
            {
                // The same helper and row are reused, so only this flag differs between the two
                // renders.
                treeList.AccessibilityCompliant = accessible;
                StringWriter html = new StringWriter();
                new TreeListLeafCell(helper, 0, TreeListRowIndentType.Last).RenderControl(new HtmlTextWriter(html));
                Console.WriteLine(html);
            }

            TreeListUnboundDataItem item = new TreeListUnboundDataItem(treeList);
            item.SetValue("Name", "stored");
            // The item's stored value and the tree list's editing value differ, so the printed
            // value shows which one GetValue reads while a new node is being edited.
            treeList.IsNewNodeEditing = true;
            treeList.EditingValues["Name"] = "edited";
            Console.WriteLine("Name: " + item.GetValue("Name"));
        }
    }
}
