using System;
using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
    // The counter modules' page: Form5XXXAIO_Mod already lists their Cnt_ channels.
    public class Form5XXXCNT_Mod : Form5XXXAIO_Mod
    {
        /// <summary>
        /// Adds nothing of its own: the constructor passes every argument to Form5XXXAIO_Mod, and
        /// the slot page is that form's.
        /// </summary>
        public Form5XXXCNT_Mod(ref WizardData i_WizardData, Int32 i_iIdx, ref TreeView i_treeView5kSlot, ref TreeView i_treeView)
            : base(ref i_WizardData, i_iIdx, ref i_treeView5kSlot, ref i_treeView)
        {
        }
    }
}
