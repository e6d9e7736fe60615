/*
 * Choices a prompt can return, including ones applying to all remaining items.
 */
using System.Windows.Forms;

namespace AlarmsImpExp
{
    public enum MemoryBoxResult {
        Yes,
        YesToAll,
        No,
        NoToAll,
        Cancel
    }
}
