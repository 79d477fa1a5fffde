/*
 * Lets the user move published data points from a sorted, grouped tree of available ones into an
 * ordered list of chosen ones, and back again. Adding takes a leaf out of the tree and appends it
 * to the list. Removing puts the item back in the tree under its group. Every user action ends in
 * UpdateInterface, which enables the buttons and shows the count against an optional maximum. Only
 * OK copies the list's names, in list order, into the result exposed by SelectedDataPoints.
 * Callers can preselect entries through SelectDataPoint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix {
    /// <summary>
    /// Select Data Points
    /// </summary>
    public partial class DataPointSelectionDialog : Form {
        /// <summary>
        /// Read-only result handed out by SelectedDataPoints; its internal constructor means only
        /// this assembly can create one.
        /// </summary>
        public class SelectedDataPointList : ReadOnlyList<string> {
            internal SelectedDataPointList(List<string> list) : base(list) { }
        }

        /// <summary>
        /// Wraps a data point for the list box, which displays it through ToString as group and
        /// description, while OK reads its Name.
        /// </summary>
        private class ListBoxItem {
            MelveNixDataPointInfo m_dataPointInfo;
            public ListBoxItem(MelveNixDataPointInfo dataPointInfo) { m_dataPointInfo = dataPointInfo; }
            public MelveNixDataPointInfo DataPoint { get { return m_dataPointInfo; } }
            public override string ToString() { return m_dataPointInfo.GroupAndDescription; }
        }

        /// <summary>
        /// Puts leaf data points before group nodes, and sorts nodes of the same kind by their
        /// displayed text with string.Compare. A null first argument always sorts first.
        /// </summary>
        private class TreeViewSorter : System.Collections.IComparer {
            public int Compare(object x, object y) {
                int compare = 0;
                TreeNode node1 = x as TreeNode;
                TreeNode node2 = y as TreeNode;
                if (node1 == null) compare = -1;
                else if (node2 == null) compare = 1;
                else if (node1.Nodes.Count == 0 && node2.Nodes.Count > 0) { compare = -1; }
                else if (node1.Nodes.Count > 0 && node2.Nodes.Count == 0) { compare = 1; }
                else { compare = string.Compare(node1.Text, node2.Text); }
                return compare;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The container owns the image list and tooltip that InitializeComponent created with
            // it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

       
        /// <summary>
        /// Initialize Form Components
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPointSelectionDialog));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_bottomPanel = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_topPanel = new System.Windows.Forms.Panel();
            this.m_selectedPanel = new System.Windows.Forms.Panel();
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.m_selectedLabel = new System.Windows.Forms.Label();
            this.m_buttonPanel = new System.Windows.Forms.Panel();
            this.m_downButton = new System.Windows.Forms.Button();
            this.m_upButton = new System.Windows.Forms.Button();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_availablePanel = new System.Windows.Forms.Panel();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.m_availableLabel = new System.Windows.Forms.Label();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_bottomPanel.SuspendLayout();
            this.m_topPanel.SuspendLayout();
            this.m_selectedPanel.SuspendLayout();
            this.m_buttonPanel.SuspendLayout();
            this.m_availablePanel.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "stop.gif");
            this.m_imageList.Images.SetKeyName(1, "start.gif");
            this.m_imageList.Images.SetKeyName(2, "erase.gif");
            this.m_imageList.Images.SetKeyName(3, "undo.gif");
            // 
            // m_bottomPanel
            // 
            this.m_bottomPanel.Controls.Add(this.m_cancelButton);
            this.m_bottomPanel.Controls.Add(this.m_okButton);
            this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bottomPanel.Location = new System.Drawing.Point(0, 261);
            this.m_bottomPanel.Name = "m_bottomPanel";
            this.m_bottomPanel.Size = new System.Drawing.Size(494, 35);
            this.m_bottomPanel.TabIndex = 1;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(414, 5);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 25);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.Click += new System.EventHandler(this.OnCancelButton_Click);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.ok;
            this.m_okButton.Location = new System.Drawing.Point(333, 5);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 25);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "OK";
            this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OnOkButton_Click);
            // 
            // m_topPanel
            // 
            this.m_topPanel.Controls.Add(this.m_selectedPanel);
            this.m_topPanel.Controls.Add(this.m_buttonPanel);
            this.m_topPanel.Controls.Add(this.m_availablePanel);
            this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topPanel.Location = new System.Drawing.Point(0, 0);
            this.m_topPanel.Name = "m_topPanel";
            this.m_topPanel.Padding = new System.Windows.Forms.Padding(5);
            this.m_topPanel.Size = new System.Drawing.Size(494, 261);
            this.m_topPanel.TabIndex = 0;
            // 
            // m_selectedPanel
            // 
            this.m_selectedPanel.Controls.Add(this.m_listBox);
            this.m_selectedPanel.Controls.Add(this.m_selectedLabel);
            this.m_selectedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_selectedPanel.Location = new System.Drawing.Point(296, 5);
            this.m_selectedPanel.Name = "m_selectedPanel";
            this.m_selectedPanel.Size = new System.Drawing.Size(193, 251);
            this.m_selectedPanel.TabIndex = 2;
            // 
            // m_listBox
            // 
            this.m_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listBox.FormattingEnabled = true;
            this.m_listBox.IntegralHeight = false;
            this.m_listBox.Location = new System.Drawing.Point(0, 17);
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBox.Size = new System.Drawing.Size(193, 234);
            this.m_listBox.TabIndex = 1;
            this.m_listBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedListBox_SelectedIndexChanged);
            this.m_listBox.DoubleClick += new System.EventHandler(this.OnSelectedListBox_DoubleClick);
            // 
            // m_selectedLabel
            // 
            this.m_selectedLabel.AutoSize = true;
            this.m_selectedLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_selectedLabel.Location = new System.Drawing.Point(0, 0);
            this.m_selectedLabel.Name = "m_selectedLabel";
            this.m_selectedLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.m_selectedLabel.Size = new System.Drawing.Size(110, 17);
            this.m_selectedLabel.TabIndex = 0;
            this.m_selectedLabel.Text = "Selected Data Points:";
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.Controls.Add(this.m_downButton);
            this.m_buttonPanel.Controls.Add(this.m_upButton);
            this.m_buttonPanel.Controls.Add(this.m_removeButton);
            this.m_buttonPanel.Controls.Add(this.m_addButton);
            this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_buttonPanel.Location = new System.Drawing.Point(215, 5);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Size = new System.Drawing.Size(81, 251);
            this.m_buttonPanel.TabIndex = 1;
            // 
            // m_downButton
            // 
            this.m_downButton.Location = new System.Drawing.Point(3, 122);
            this.m_downButton.Name = "m_downButton";
            this.m_downButton.Size = new System.Drawing.Size(75, 23);
            this.m_downButton.TabIndex = 3;
            this.m_downButton.Text = "Move Down";
            this.m_toolTip.SetToolTip(this.m_downButton, "Move Data Point Down");
            this.m_downButton.UseVisualStyleBackColor = true;
            this.m_downButton.Click += new System.EventHandler(this.OnDownButton_Click);
            // 
            // m_upButton
            // 
            this.m_upButton.Location = new System.Drawing.Point(3, 93);
            this.m_upButton.Name = "m_upButton";
            this.m_upButton.Size = new System.Drawing.Size(75, 23);
            this.m_upButton.TabIndex = 2;
            this.m_upButton.Text = "Move Up";
            this.m_toolTip.SetToolTip(this.m_upButton, "Move Data Point Up");
            this.m_upButton.UseVisualStyleBackColor = true;
            this.m_upButton.Click += new System.EventHandler(this.OnUpButton_Click);
            // 
            // m_removeButton
            // 
            this.m_removeButton.Location = new System.Drawing.Point(3, 46);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(75, 23);
            this.m_removeButton.TabIndex = 1;
            this.m_removeButton.Text = "<- Remove";
            this.m_toolTip.SetToolTip(this.m_removeButton, "Remove Data Point");
            this.m_removeButton.UseVisualStyleBackColor = true;
            this.m_removeButton.Click += new System.EventHandler(this.OnRemoveButton_Click);
            // 
            // m_addButton
            // 
            this.m_addButton.Location = new System.Drawing.Point(3, 17);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(75, 23);
            this.m_addButton.TabIndex = 0;
            this.m_addButton.Text = "Add ->";
            this.m_toolTip.SetToolTip(this.m_addButton, "Add Data Point");
            this.m_addButton.UseVisualStyleBackColor = true;
            this.m_addButton.Click += new System.EventHandler(this.OnAddButton_Click);
            // 
            // m_availablePanel
            // 
            this.m_availablePanel.Controls.Add(this.m_treeView);
            this.m_availablePanel.Controls.Add(this.m_availableLabel);
            this.m_availablePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_availablePanel.Location = new System.Drawing.Point(5, 5);
            this.m_availablePanel.Name = "m_availablePanel";
            this.m_availablePanel.Size = new System.Drawing.Size(210, 251);
            this.m_availablePanel.TabIndex = 0;
            // 
            // m_treeView
            // 
            this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeView.Location = new System.Drawing.Point(0, 17);
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.Size = new System.Drawing.Size(210, 234);
            this.m_treeView.TabIndex = 2;
            this.m_treeView.DoubleClick += new System.EventHandler(this.OnTreeView_DoubleClick);
            this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeView_AfterSelect);
            // 
            // m_availableLabel
            // 
            this.m_availableLabel.AutoSize = true;
            this.m_availableLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_availableLabel.Location = new System.Drawing.Point(0, 0);
            this.m_availableLabel.Name = "m_availableLabel";
            this.m_availableLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.m_availableLabel.Size = new System.Drawing.Size(111, 17);
            this.m_availableLabel.TabIndex = 0;
            this.m_availableLabel.Text = "Available Data Points:";
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripStatusLabel});
            this.m_statusStrip.Location = new System.Drawing.Point(0, 296);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(494, 22);
            this.m_statusStrip.TabIndex = 5;
            this.m_statusStrip.Text = "statusStrip1";
            // 
            // m_toolStripStatusLabel
            // 
            this.m_toolStripStatusLabel.Name = "m_toolStripStatusLabel";
            this.m_toolStripStatusLabel.Size = new System.Drawing.Size(479, 17);
            this.m_toolStripStatusLabel.Spring = true;
            this.m_toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_toolTip
            // 
            this.m_toolTip.IsBalloon = true;
            // 
            // DataPointSelectionDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(494, 318);
            this.Controls.Add(this.m_topPanel);
            this.Controls.Add(this.m_bottomPanel);
            this.Controls.Add(this.m_statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "DataPointSelectionDialog";
            this.Text = "Select Data Points";
            this.Resize += new System.EventHandler(this.OnForm_Resize);
            this.m_bottomPanel.ResumeLayout(false);
            this.m_topPanel.ResumeLayout(false);
            this.m_selectedPanel.ResumeLayout(false);
            this.m_selectedPanel.PerformLayout();
            this.m_buttonPanel.ResumeLayout(false);
            this.m_availablePanel.ResumeLayout(false);
            this.m_availablePanel.PerformLayout();
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        private ImageList m_imageList;
        private Panel m_bottomPanel;
        private Panel m_topPanel;
        private Panel m_selectedPanel;
        private ListBox m_listBox;
        private Label m_selectedLabel;
        private Panel m_availablePanel;
        private Label m_availableLabel;
        private Panel m_buttonPanel;
        private Button m_downButton;
        private Button m_upButton;
        private Button m_removeButton;
        private Button m_addButton;
        private Button m_cancelButton;
        private Button m_okButton;
        private StatusStrip m_statusStrip;
        private ToolStripStatusLabel m_toolStripStatusLabel;
        private ToolTip m_toolTip;
        private TreeView m_treeView;
        #endregion

        /// <summary>
        /// Every data point the dialog was given; only the published ones ever appear in the tree
        /// or list.
        /// </summary>
        private MelveNixDataPointInfoList m_datapoints;
        /// <summary>
        /// Filled with names only when OK is clicked, so it stays empty after Cancel.
        /// </summary>
        private List<string> m_selectedDataPoints;
        /// <summary>
        /// Zero means no limit; see MaxSelectedCount.
        /// </summary>
        private ushort m_maxSelections = 0;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="datapoints"></param>
        public DataPointSelectionDialog(MelveNixDataPointInfoList datapoints) {
            InitializeComponent();
            System.Diagnostics.Debug.Assert(datapoints != null);
            m_datapoints = datapoints;
            m_selectedDataPoints = new List<string>(20);
            // Set before PopulateAvailableDataPoints so that its Sort call puts leaves ahead of
            // groups.
            m_treeView.TreeViewNodeSorter = new TreeViewSorter();
            // Splits the panels once now, because no Resize event has fired yet.
            DoResize();
            PopulateAvailableDataPoints();
            UpdateInterface();
        }

        private void OnAddButton_Click(object sender, EventArgs e) {
            AddSelectedDataPoints();
        }

        private void OnCancelButton_Click(object sender, EventArgs e){
            Close();
        }

        /// <summary>
        /// Example: with three items and index 1 selected, the item is removed, reinserted at 2 and
        /// reselected. The last item, or a multi-selection, is left as it is.
        /// </summary>
        private void OnDownButton_Click(object sender, EventArgs e) {
            if (m_listBox.SelectedItems.Count != 1) return;
            int selIndex = m_listBox.SelectedIndices[0];
            if (selIndex < m_listBox.Items.Count - 1) {
                object item = m_listBox.Items[selIndex];
                m_listBox.Items.RemoveAt(selIndex);
                m_listBox.Items.Insert(selIndex + 1, item);
                m_listBox.SelectedIndex = selIndex + 1;
            }
        }

        private void OnForm_Resize(object sender, EventArgs e) {
            DoResize();
        }

        /// <summary>
        /// Names are appended in list order, so the arrangement made with Move Up/Down becomes the
        /// result order. The button's DialogResult is OK, so the caller sees OK after Close.
        /// </summary>
        private void OnOkButton_Click(object sender, EventArgs e) {
            foreach (object item in m_listBox.Items) {
                ListBoxItem lbItem = item as ListBoxItem;
                if (lbItem != null) m_selectedDataPoints.Add(lbItem.DataPoint.Name);
            }
            Close();
        }

        private void OnRemoveButton_Click(object sender, EventArgs e) {
            RemoveSelectedDataPoints();
        }

        private void OnSelectedListBox_DoubleClick(object sender, EventArgs e) {
            RemoveSelectedDataPoints();
        }

        private void OnSelectedListBox_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateInterface();
        }

        private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e){
            UpdateInterface();
        }

        private void OnTreeView_DoubleClick(object sender, EventArgs e) {
            AddSelectedDataPoints();
        }

        /// <summary>
        /// Mirror of the down move; the item at index 0 cannot move up.
        /// </summary>
        private void OnUpButton_Click(object sender, EventArgs e) {
            if (m_listBox.SelectedItems.Count != 1) return;
            int selIndex = m_listBox.SelectedIndices[0];
            if (selIndex > 0) {
                object item = m_listBox.Items[selIndex];
                m_listBox.Items.RemoveAt(selIndex);
                m_listBox.Items.Insert(selIndex - 1, item);
                m_listBox.SelectedIndex = selIndex - 1;
            }
        }


        private void AddDataPointToListBox(MelveNixDataPointInfo datapoint) {
            if (datapoint.Published == false) return; // don't allow a non-published data point to be selected.
            m_listBox.Items.Add(new ListBoxItem(datapoint));
        }

        private void AddDataPointToTreeView(MelveNixDataPointInfo datapoint) {
            if (datapoint.Published == false) return; // don't allow a non-published data point to be seleceted.
            TreeNode node;
            TreeNodeCollection nodes = m_treeView.Nodes;
            // A grouped data point goes under a root node that uses the group name as both key and
            // text, created on first use; ungrouped ones sit at the root. The lookup checks only
            // root nodes, so groups never nest.
            if (!string.IsNullOrEmpty(datapoint.Group)) {
                node = m_treeView.Nodes[datapoint.Group];
                if (node == null) node = nodes.Add(datapoint.Group, datapoint.Group);
                if (node != null) nodes = node.Nodes;
            }
            // The key is the data point's Name, which FindTreeViewNode searches by. The Tag keeps
            // the info needed to move the node into the list.
            node = nodes.Add(datapoint.Name, datapoint.Description);
            if (node != null) node.Tag = datapoint;
        }

        private void AddSelectedDataPoints() {
            if (m_treeView.SelectedNode != null) {
                // Clears the list selection so the remove and move buttons turn off after an add.
                m_listBox.SelectedItems.Clear();
                TreeNode node = m_treeView.SelectedNode;
                // Group nodes carry no Tag, so adding with a group selected only refreshes the
                // buttons.
                if (node.Tag != null) {
                    MelveNixDataPointInfo dpi = node.Tag as MelveNixDataPointInfo;
                    node.Remove();
                    AddDataPointToListBox(dpi);
                }
            }
            UpdateInterface();
        }

        /// <summary>
        /// Example: a 494-wide top panel minus the 81-wide button panel leaves 413, so the
        /// available panel gets Floor(206.5) = 206 and the fill-docked selected panel takes the
        /// rest.
        /// </summary>
        private void DoResize() {
            float availableWidth = m_topPanel.Width - m_buttonPanel.Width;
            m_availablePanel.Width = (int)(Math.Floor(availableWidth / 2.0f));
        }

        /// <summary>
        /// Linear search by Name; returns null when no item matches.
        /// </summary>
        private ListBoxItem FindListBoxItem(ListBox listbox, string name) {
            ListBoxItem item;
            foreach (object obj in listbox.Items) {
                item = obj as ListBoxItem;
                if (item.DataPoint.Name == name) return item;
            }
            return null;
        }

        private TreeNode FindTreeViewNode(TreeView treeview, string key) {
            TreeNode node = null;
            // Find with true searches every level by key, so data points under groups are found
            // too; the first match wins, and null means none.
            TreeNode[] nodes = m_treeView.Nodes.Find(key, true);
            if (nodes != null) {
                if (nodes.Length > 0) node = nodes[0];
            }
            return node;
        }

        /// <summary>
        /// Zero maps to 65535, the largest ushort, so the count comparisons treat no limit as
        /// effectively unbounded.
        /// </summary>
        private ushort MaxSelectedCount { get { return (m_maxSelections == 0 ? (ushort)65535 : m_maxSelections); } }

        private bool MaxSelectionsReached { get { return (SelectedCount >= MaxSelectedCount); } }

        private void RemoveSelectedDataPoints() {
            if (m_listBox.SelectedItems.Count > 0) {
                // Clears the tree selection so Add turns off after items are returned.
                m_treeView.SelectedNode = null;
                // Removing an item also drops it from SelectedItems, so reading index 0 until the
                // collection is empty returns every selected item to the tree.
                while (m_listBox.SelectedItems.Count > 0) {
                    ListBoxItem item = m_listBox.SelectedItems[0] as ListBoxItem;
                    m_listBox.Items.Remove(item);
                    AddDataPointToTreeView(item.DataPoint);
                }
            }
            UpdateInterface();
        }

        /// <summary>
        /// Counts items currently in the list.
        /// </summary>
        private ushort SelectedCount { get { return (ushort)m_listBox.Items.Count; } }
        /// <summary>
        /// Fill the available data point list with all available data points
        /// </summary>
        private void PopulateAvailableDataPoints() {
            // Both are cleared so that every published data point starts as available and none as
            // selected.
            m_treeView.Nodes.Clear();
            m_listBox.Items.Clear();
            for (int i = 0; i < m_datapoints.Count; i++) {
                AddDataPointToTreeView(m_datapoints[i]);
            }
            // One sort after all inserts orders groups and leaves with TreeViewSorter.
            m_treeView.Sort();
        }
        /// <summary>
        /// Updates the interface
        /// </summary>
        private void UpdateInterface() {
            bool maxSelectionsReached = (SelectedCount >= MaxSelectedCount);
            m_addButton.Enabled = false;
            // Add is enabled only for a selected leaf while under the limit; for example,
            // MaxSelections 3 with 3 items listed disables it.
            if (m_treeView.SelectedNode != null) {
                m_addButton.Enabled = (m_treeView.SelectedNode.Nodes.Count == 0 && !maxSelectionsReached);
            }
            // Remove works on any number of selected items, but moving needs exactly one, and not
            // at the end it would move past.
            m_removeButton.Enabled = (m_listBox.SelectedItems.Count > 0);
            bool canMoveUp = false;
            bool canMoveDown = false;
            if (m_listBox.SelectedItems.Count == 1) {
                if (m_listBox.SelectedIndices[0] > 0) canMoveUp = true;
                if (m_listBox.SelectedIndices[0] < m_listBox.Items.Count - 1) canMoveDown = true;
            }
            m_upButton.Enabled = canMoveUp;
            m_downButton.Enabled = canMoveDown;

            int count = m_listBox.Items.Count;
            // With no limit the status text is hidden, though it is still updated below.
            m_toolStripStatusLabel.Visible = (m_maxSelections == 0 ? false : true);
            // This is reached when MaxSelections is lowered below the number already listed, such
            // as 2 with 3 listed; OK then stays disabled until enough items are removed.
            if (SelectedCount > MaxSelectedCount) {
                m_toolStripStatusLabel.Text = "Maximum items exceeded.";
                m_toolStripStatusLabel.ForeColor = Color.Red;
                m_okButton.Enabled = false;
            }
            else {
                m_toolStripStatusLabel.Text = String.Format("{0} of {1} maximum data points selected.", count, m_maxSelections);
                m_toolStripStatusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                m_okButton.Enabled = true;
            }
        }


        /// <summary>
        /// Setting it refreshes the buttons and the status text at once.
        /// </summary>
        public ushort MaxSelections {
            get { return m_maxSelections; }
            set {
                m_maxSelections = value;
                UpdateInterface();
            }
        }

        /// <summary>
        /// Wraps the names saved by OK, so it is empty until OK has been clicked.
        /// </summary>
        public SelectedDataPointList SelectedDataPoints { get { return new SelectedDataPointList(m_selectedDataPoints); } }

        /// <summary>
        /// Selects the specified MelveNixDataPoint.
        /// </summary>
        /// <param name="name"></param>
        public void SelectDataPoint(string name, bool select) {
            // Names not in the source list are ignored. Selecting moves the matching tree node
            // into the list, and deselecting moves a list item back under its group. Unpublished
            // data points never enter the tree, so selecting one adds nothing.
            if (!m_datapoints.Contains(name)) return;
            if (select) {
                TreeNode node = FindTreeViewNode(m_treeView, name);
                if (node != null) {
                    m_treeView.Nodes.Remove(node);
                    AddDataPointToListBox(node.Tag as MelveNixDataPointInfo);
                }
            }
            else {
                ListBoxItem item = FindListBoxItem(m_listBox, name);
                if (item != null) {
                    m_listBox.Items.Remove(item);
                    AddDataPointToTreeView(item.DataPoint);
                }
            }

        }

        /// <summary>
        /// Shorthand for selecting the named data point.
        /// </summary>
        public void SelectDataPoint(string name) {
            SelectDataPoint(name, true);
        }
    }
}
