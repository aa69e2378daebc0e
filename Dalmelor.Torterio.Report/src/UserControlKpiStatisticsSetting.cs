/*
 * Lets the user pick and order the KPIs for one technology with two list boxes. The left box holds
 * unselected names and is kept sorted; the right box holds selected names in the order the user
 * chose. InitalizeKPI fills both boxes once from a KPITabControlInfo. The add and remove buttons
 * move names between the boxes, and Up and Down reorder the right box. GetNewSelectedKPI reads the
 * right box back so the hosting form can compare it with the stored selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    public partial class UserControlKPIStatisticsSetting : UserControl
    {
        public UserControlKPIStatisticsSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selected names keep their stored order, and a selected name missing from the full list
        /// still appears on the right; every other name from the full list goes to the left.
        /// </summary>
        public void InitalizeKPI(KPITabControlInfo udtKPITabControlInfo)
        {
            lstbDestKPI.Items.AddRange(udtKPITabControlInfo.SelectedKPIList.ToArray());

            lstbSourceKPI.Items.AddRange(GetUnSelectedKPI(udtKPITabControlInfo.AllKPIList, udtKPITabControlInfo.SelectedKPIList).ToArray()); 
        }

        public List<string> GetNewSelectedKPI()
        {
            return ListBoxItem2ListItem(lstbDestKPI);
        }

        /// <summary>
        /// Keeps the full list's order and drops any name found in the selection, e.g. all [A, B,
        /// C] with selected [C, A] gives [B]; string comparison is exact and case-sensitive.
        /// </summary>
        private List<string> GetUnSelectedKPI(List<string> lstAllKPI, List<string> lstSelectedKPI)
        {
            List<string> lstUnSelectedKPI = new List<string>();

            foreach (string strKPI in lstAllKPI)
            {
                if (!lstSelectedKPI.Contains(strKPI))
                {
                    lstUnSelectedKPI.Add(strKPI);
                }
            }

            return lstUnSelectedKPI;
        }

        /// <summary>
        /// Returns each item's text in display order; a null list box gives an empty list rather
        /// than null.
        /// </summary>
        private List<string> ListBoxItem2ListItem(ListBox lstbControlTemp)
        {
            List<string> lstKPI = new List<string>();
            if (null != lstbControlTemp)
            {
                for (int index = 0; index < lstbControlTemp.Items.Count; ++index)
                {
                    lstKPI.Add(lstbControlTemp.Items[index].ToString());
                }
            }

            return lstKPI;
        }

        /// <summary>
        /// Every unselected name moves across, appended after the current selection in the left
        /// list's sorted order, since the right list is not sorted.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            lstbDestKPI.Items.AddRange(ListBoxItem2ListItem(lstbSourceKPI).ToArray());
            lstbSourceKPI.Items.Clear();
            // The selection may stay the same while the list grows, so Up and Down are set again.
            lstbDestKPI_SelectedIndexChanged(lstbDestKPI, EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Selected items are copied first because removing from Items while walking
            // SelectedItems would change that collection mid-loop.
            List<string> lstTempKPI = new List<string>();
            for (int index = 0; index < lstbSourceKPI.SelectedItems.Count; ++index)
            {
                lstTempKPI.Add(lstbSourceKPI.SelectedItems[index].ToString());
            }

            foreach (string strTemp in lstTempKPI)
            {
                lstbSourceKPI.Items.Remove(strTemp);
                lstbDestKPI.Items.Add(strTemp);
            }
            lstbDestKPI_SelectedIndexChanged(lstbDestKPI, EventArgs.Empty);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Same copy-then-move as adding; names returned to the left list fall into their
            // sorted position.
            List<string> lstTempKPI = new List<string>();
            for (int index = 0; index < lstbDestKPI.SelectedItems.Count; ++index)
            {
                lstTempKPI.Add(lstbDestKPI.SelectedItems[index].ToString());
            }

            foreach (string strTemp in lstTempKPI)
            {
                lstbDestKPI.Items.Remove(strTemp);
                lstbSourceKPI.Items.Add(strTemp);
            }
        }

        private void btnDelAll_Click(object sender, EventArgs e)
        {
            lstbSourceKPI.Items.AddRange(ListBoxItem2ListItem(lstbDestKPI).ToArray());
            lstbDestKPI.Items.Clear();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Only a single selected item can be moved; with none or several selected the click
            // does nothing.
            if (1 != lstbDestKPI.SelectedItems.Count)
            { 
                return ;
            }

            if (0 < lstbDestKPI.SelectedIndex)
            {
                // The list is held to single selection while the entry swaps text with its upper
                // neighbour and is reselected at its new index, then multi-select is restored.
                // Example: [A, B, C] with B selected becomes [B, A, C] with B selected at index 0.
                lstbDestKPI.SelectionMode = SelectionMode.One;
                int nIndex = lstbDestKPI.SelectedIndex;
                string strTemp = lstbDestKPI.Items[nIndex - 1].ToString();
                lstbDestKPI.Items[(nIndex - 1)] = lstbDestKPI.SelectedItem.ToString();
                lstbDestKPI.Items[nIndex] = strTemp;
                lstbDestKPI.SelectedIndex = nIndex - 1;
                lstbDestKPI.SelectionMode = SelectionMode.MultiExtended;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (1 != lstbDestKPI.SelectedItems.Count)
            {
                return;
            }

            // The guard keeps the last item in place; otherwise this mirrors moving up, e.g. [A,
            // B, C] with B selected becomes [A, C, B].
            if (lstbDestKPI.SelectedIndex < (lstbDestKPI.Items.Count - 1))
            {
                lstbDestKPI.SelectionMode = SelectionMode.One;
                int nIndex = lstbDestKPI.SelectedIndex;
                string strTemp = lstbDestKPI.Items[nIndex + 1].ToString();
                lstbDestKPI.Items[(nIndex + 1)] = lstbDestKPI.SelectedItem.ToString();
                lstbDestKPI.Items[nIndex] = strTemp;
                lstbDestKPI.SelectedIndex = nIndex + 1;
                lstbDestKPI.SelectionMode = SelectionMode.MultiExtended;
            }
        }

        /// <summary>
        /// Both buttons are off unless exactly one item is selected and the list has more than one
        /// item; at the top only Down is on, at the bottom only Up. Example: three items with index
        /// 2 selected enables Up and disables Down.
        /// </summary>
        private void lstbDestKPI_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (1 != lstbDestKPI.SelectedItems.Count)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                return;
            }

            if (1 == lstbDestKPI.Items.Count)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
            else if (lstbDestKPI.SelectedIndex == lstbDestKPI.Items.Count - 1)
            {
                btnDown.Enabled = false;
                btnUp.Enabled = true;
            }
            else if (lstbDestKPI.SelectedIndex == 0)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = true;
            }
            else
            {
                btnUp.Enabled = true;
                btnDown.Enabled = true;
            }
        }
    }
}
