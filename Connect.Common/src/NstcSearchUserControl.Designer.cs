#pragma warning disable 1591

namespace Connect.Common
{
    public partial class NstcSearchUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NstcSearchUserControl));
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.topicsTree = new NstcUserControl();
            this.panelSearchResultList = new System.Windows.Forms.Panel();
            this.listViewSearchResults = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.buttonCollapsExpand = new System.Windows.Forms.Button();
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearchText = new System.Windows.Forms.TextBox();
            this.columnHeaderTopic = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelSearchResultList.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.topicsTree);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panelSearchResultList);
            // 
            // topicsTree
            // 
            this.topicsTree.AllowDrop = true;
            resources.ApplyResources(this.topicsTree, "topicsTree");
            this.topicsTree.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.topicsTree.Name = "topicsTree";
            // 
            // panelSearchResultList
            // 
            this.panelSearchResultList.Controls.Add(this.listViewSearchResults);
            resources.ApplyResources(this.panelSearchResultList, "panelSearchResultList");
            this.panelSearchResultList.Name = "panelSearchResultList";
            // 
            // listViewSearchResults
            // 
            this.listViewSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderLocation});
            resources.ApplyResources(this.listViewSearchResults, "listViewSearchResults");
            this.listViewSearchResults.FullRowSelect = true;
            this.listViewSearchResults.Name = "listViewSearchResults";
            this.listViewSearchResults.UseCompatibleStateImageBehavior = false;
            this.listViewSearchResults.View = System.Windows.Forms.View.Details;
            this.listViewSearchResults.VirtualMode = true;
            this.listViewSearchResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewSearchResults_ColumnClick);
            this.listViewSearchResults.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listViewSearchResults_RetrieveVirtualItem);
            this.listViewSearchResults.SelectedIndexChanged += new System.EventHandler(this.listViewSearchResults_SelectedIndexChanged);
            this.listViewSearchResults.Click += new System.EventHandler(this.listViewSearchResults_Click);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderLocation
            // 
            resources.ApplyResources(this.columnHeaderLocation, "columnHeaderLocation");
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.buttonCollapsExpand);
            this.panelSearch.Controls.Add(this.labelSearch);
            this.panelSearch.Controls.Add(this.textBoxSearchText);
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // buttonCollapsExpand
            // 
            resources.ApplyResources(this.buttonCollapsExpand, "buttonCollapsExpand");
            this.buttonCollapsExpand.Image = global::Connect.Common.Properties.Resources.Expand_16x16;
            this.buttonCollapsExpand.Name = "buttonCollapsExpand";
            this.buttonCollapsExpand.UseVisualStyleBackColor = true;
            this.buttonCollapsExpand.Click += new System.EventHandler(this.buttonCollapsExpand_Click);
            // 
            // labelSearch
            // 
            resources.ApplyResources(this.labelSearch, "labelSearch");
            this.labelSearch.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelSearch.Name = "labelSearch";
            // 
            // textBoxSearchText
            // 
            resources.ApplyResources(this.textBoxSearchText, "textBoxSearchText");
            this.textBoxSearchText.Name = "textBoxSearchText";
            this.textBoxSearchText.TextChanged += new System.EventHandler(this.textBoxSearchText_TextChanged);
            // 
            // columnHeaderTopic
            // 
            resources.ApplyResources(this.columnHeaderTopic, "columnHeaderTopic");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer3);
            this.Controls.Add(this.panelSearch);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Name = "TopicsTreeSearchControl";
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panelSearchResultList.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion
        #pragma warning restore 1591
        private NstcUserControl topicsTree;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panelSearchResultList;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Button buttonCollapsExpand;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.TextBox textBoxSearchText;
        private System.Windows.Forms.ListView listViewSearchResults;
        private System.Windows.Forms.ColumnHeader columnHeaderTopic;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderLocation;
    }
}
