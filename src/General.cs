/*
 * Declares enums naming panel kinds and reminder kinds in two namespaces.
 */
using MouseJ.Forms;
using System.Windows.Forms;

namespace MouseJ
{
    public enum PanelType
    {
        Cage, Mouse, Project, Colony
    }
}

namespace MouseJ.Forms
{
    internal enum ReminderType { Weanling, Pregnant, Injection, Overcrowded, Age }
}
