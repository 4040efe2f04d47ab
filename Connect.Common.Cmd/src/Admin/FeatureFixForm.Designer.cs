namespace Connect.Common.Cmd.Admin
{
   partial class FeatureFixForm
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureFixForm));
         checkBoxShowIncluded = new System.Windows.Forms.CheckBox();
         checkBoxShowMergeTags = new System.Windows.Forms.CheckBox();
         checkBoxSearchWithStartingWildcard = new System.Windows.Forms.CheckBox();
         checkBoxExpandToOpenFolder = new System.Windows.Forms.CheckBox();
         checkBoxNoDBLoad = new System.Windows.Forms.CheckBox();
         groupBox1 = new System.Windows.Forms.GroupBox();
         checkBoxGuideAddSelectTag = new System.Windows.Forms.CheckBox();
         groupBox3 = new System.Windows.Forms.GroupBox();
         radioButton01 = new System.Windows.Forms.RadioButton();
         radioButton6 = new System.Windows.Forms.RadioButton();
         radioButton5 = new System.Windows.Forms.RadioButton();
         radioButton4 = new System.Windows.Forms.RadioButton();
         radioButton3 = new System.Windows.Forms.RadioButton();
         radioButton2 = new System.Windows.Forms.RadioButton();
         radioButton00 = new System.Windows.Forms.RadioButton();
         groupBox4 = new System.Windows.Forms.GroupBox();
         radioButton41 = new System.Windows.Forms.RadioButton();
         radioButton9 = new System.Windows.Forms.RadioButton();
         radioButton10 = new System.Windows.Forms.RadioButton();
         radioButton11 = new System.Windows.Forms.RadioButton();
         radioButton12 = new System.Windows.Forms.RadioButton();
         radioButton13 = new System.Windows.Forms.RadioButton();
         radioButton40 = new System.Windows.Forms.RadioButton();
         groupBox5 = new System.Windows.Forms.GroupBox();
         radioButton121 = new System.Windows.Forms.RadioButton();
         radioButton16 = new System.Windows.Forms.RadioButton();
         radioButton17 = new System.Windows.Forms.RadioButton();
         radioButton18 = new System.Windows.Forms.RadioButton();
         radioButton19 = new System.Windows.Forms.RadioButton();
         radioButton20 = new System.Windows.Forms.RadioButton();
         radioButton120 = new System.Windows.Forms.RadioButton();
         groupBox6 = new System.Windows.Forms.GroupBox();
         radioButton161 = new System.Windows.Forms.RadioButton();
         radioButton23 = new System.Windows.Forms.RadioButton();
         radioButton24 = new System.Windows.Forms.RadioButton();
         radioButton25 = new System.Windows.Forms.RadioButton();
         radioButton26 = new System.Windows.Forms.RadioButton();
         radioButton27 = new System.Windows.Forms.RadioButton();
         radioButton160 = new System.Windows.Forms.RadioButton();
         groupBox7 = new System.Windows.Forms.GroupBox();
         radioButton81 = new System.Windows.Forms.RadioButton();
         radioButton30 = new System.Windows.Forms.RadioButton();
         radioButton31 = new System.Windows.Forms.RadioButton();
         radioButton32 = new System.Windows.Forms.RadioButton();
         radioButton33 = new System.Windows.Forms.RadioButton();
         radioButton34 = new System.Windows.Forms.RadioButton();
         radioButton80 = new System.Windows.Forms.RadioButton();
         groupBoxLog = new System.Windows.Forms.GroupBox();
         tabControl1 = new System.Windows.Forms.TabControl();
         tabPage1 = new System.Windows.Forms.TabPage();
         checkBoxUseInSelection = new System.Windows.Forms.CheckBox();
         tabPage2 = new System.Windows.Forms.TabPage();
         checkBoxShowContainerTopicStores = new System.Windows.Forms.CheckBox();
         checkBoxShowSmartViewEx = new System.Windows.Forms.CheckBox();
         checkBoxShowSearchTag = new System.Windows.Forms.CheckBox();
         checkBoxShowMinimize = new System.Windows.Forms.CheckBox();
         groupBox2 = new System.Windows.Forms.GroupBox();
         checkBoxShowIconPacks = new System.Windows.Forms.CheckBox();
         groupBox1.SuspendLayout();
         groupBox3.SuspendLayout();
         groupBox4.SuspendLayout();
         groupBox5.SuspendLayout();
         groupBox6.SuspendLayout();
         groupBox7.SuspendLayout();
         groupBoxLog.SuspendLayout();
         tabControl1.SuspendLayout();
         tabPage1.SuspendLayout();
         tabPage2.SuspendLayout();
         groupBox2.SuspendLayout();
         SuspendLayout();
         // 
         // checkBoxShowIncluded
         // 
         checkBoxShowIncluded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowIncluded.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowIncluded.Location = new System.Drawing.Point(6, 10);
         checkBoxShowIncluded.Name = "checkBoxShowIncluded";
         checkBoxShowIncluded.Size = new System.Drawing.Size(592, 44);
         checkBoxShowIncluded.TabIndex = 1;
         checkBoxShowIncluded.Text = "Show 'View Files and Folders' in the context menu.\nIt allows to view files and folders from all underlying child tags, or from the linked tags.";
         checkBoxShowIncluded.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowIncluded.UseVisualStyleBackColor = true;
         checkBoxShowIncluded.CheckedChanged += checkBoxShowIncluded_CheckedChanged;
         // 
         // checkBoxShowMergeTags
         // 
         checkBoxShowMergeTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowMergeTags.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowMergeTags.Location = new System.Drawing.Point(6, 60);
         checkBoxShowMergeTags.Name = "checkBoxShowMergeTags";
         checkBoxShowMergeTags.Size = new System.Drawing.Size(592, 53);
         checkBoxShowMergeTags.TabIndex = 2;
         checkBoxShowMergeTags.Text = resources.GetString("checkBoxShowMergeTags.Text");
         checkBoxShowMergeTags.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowMergeTags.UseVisualStyleBackColor = true;
         checkBoxShowMergeTags.CheckedChanged += checkBoxShowMergeTags_CheckedChanged;
         // 
         // checkBoxSearchWithStartingWildcard
         // 
         checkBoxSearchWithStartingWildcard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxSearchWithStartingWildcard.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxSearchWithStartingWildcard.Location = new System.Drawing.Point(6, 170);
         checkBoxSearchWithStartingWildcard.Name = "checkBoxSearchWithStartingWildcard";
         checkBoxSearchWithStartingWildcard.Size = new System.Drawing.Size(592, 44);
         checkBoxSearchWithStartingWildcard.TabIndex = 3;
         checkBoxSearchWithStartingWildcard.Text = "Search for existing tags in the Tags Pane matching the text anywhere in the name of the tag.\nNormal behaviour is matching the text only at the beginning of the tag name.";
         checkBoxSearchWithStartingWildcard.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxSearchWithStartingWildcard.UseVisualStyleBackColor = true;
         checkBoxSearchWithStartingWildcard.CheckedChanged += checkBoxSearchWithStartingWildcard_CheckedChanged;
         // 
         // checkBoxExpandToOpenFolder
         // 
         checkBoxExpandToOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxExpandToOpenFolder.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxExpandToOpenFolder.Location = new System.Drawing.Point(14, 19);
         checkBoxExpandToOpenFolder.Name = "checkBoxExpandToOpenFolder";
         checkBoxExpandToOpenFolder.Size = new System.Drawing.Size(725, 25);
         checkBoxExpandToOpenFolder.TabIndex = 4;
         checkBoxExpandToOpenFolder.Text = "Use a workaround for the navigation pane issue in Windows 11.";
         checkBoxExpandToOpenFolder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxExpandToOpenFolder.UseVisualStyleBackColor = true;
         checkBoxExpandToOpenFolder.CheckedChanged += checkBoxExpandToOpenFolder_CheckedChanged;
         // 
         // checkBoxNoDBLoad
         // 
         checkBoxNoDBLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxNoDBLoad.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxNoDBLoad.Location = new System.Drawing.Point(14, 50);
         checkBoxNoDBLoad.Name = "checkBoxNoDBLoad";
         checkBoxNoDBLoad.Size = new System.Drawing.Size(725, 29);
         checkBoxNoDBLoad.TabIndex = 5;
         checkBoxNoDBLoad.Text = "Do not load the tag stores (for troubleshooting only).";
         checkBoxNoDBLoad.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxNoDBLoad.UseVisualStyleBackColor = true;
         checkBoxNoDBLoad.CheckedChanged += checkBoxNoDBLoad_CheckedChanged;
         // 
         // groupBox1
         // 
         groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         groupBox1.Controls.Add(checkBoxExpandToOpenFolder);
         groupBox1.Controls.Add(checkBoxNoDBLoad);
         groupBox1.Location = new System.Drawing.Point(12, 327);
         groupBox1.Name = "groupBox1";
         groupBox1.Size = new System.Drawing.Size(745, 85);
         groupBox1.TabIndex = 6;
         groupBox1.TabStop = false;
         groupBox1.Text = "Fixes";
         // 
         // checkBoxGuideAddSelectTag
         // 
         checkBoxGuideAddSelectTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxGuideAddSelectTag.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxGuideAddSelectTag.Location = new System.Drawing.Point(6, 120);
         checkBoxGuideAddSelectTag.Name = "checkBoxGuideAddSelectTag";
         checkBoxGuideAddSelectTag.Size = new System.Drawing.Size(592, 44);
         checkBoxGuideAddSelectTag.TabIndex = 4;
         checkBoxGuideAddSelectTag.Text = "Enable the guidance for the 'Add or Select Tag' function.\nThe guidance is for preventing not completing the function sufficiently and for preventing duplicates.";
         checkBoxGuideAddSelectTag.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxGuideAddSelectTag.UseVisualStyleBackColor = true;
         checkBoxGuideAddSelectTag.CheckedChanged += checkBoxGuideAddSelectTag_CheckedChanged;
         // 
         // groupBox3
         // 
         groupBox3.Controls.Add(radioButton01);
         groupBox3.Controls.Add(radioButton6);
         groupBox3.Controls.Add(radioButton5);
         groupBox3.Controls.Add(radioButton4);
         groupBox3.Controls.Add(radioButton3);
         groupBox3.Controls.Add(radioButton2);
         groupBox3.Controls.Add(radioButton00);
         groupBox3.Location = new System.Drawing.Point(12, 19);
         groupBox3.Name = "groupBox3";
         groupBox3.Size = new System.Drawing.Size(100, 210);
         groupBox3.TabIndex = 6;
         groupBox3.TabStop = false;
         groupBox3.Tag = "15";
         groupBox3.Text = "Basic";
         // 
         // radioButton01
         // 
         radioButton01.AutoSize = true;
         radioButton01.Location = new System.Drawing.Point(6, 165);
         radioButton01.Name = "radioButton01";
         radioButton01.Size = new System.Drawing.Size(53, 17);
         radioButton01.TabIndex = 7;
         radioButton01.TabStop = true;
         radioButton01.Tag = "6";
         radioButton01.Text = "Trace";
         radioButton01.UseVisualStyleBackColor = true;
         radioButton01.CheckedChanged += LogChanged;
         // 
         // radioButton6
         // 
         radioButton6.AutoSize = true;
         radioButton6.Location = new System.Drawing.Point(6, 142);
         radioButton6.Name = "radioButton6";
         radioButton6.Size = new System.Drawing.Size(57, 17);
         radioButton6.TabIndex = 6;
         radioButton6.TabStop = true;
         radioButton6.Tag = "5";
         radioButton6.Text = "Debug";
         radioButton6.UseVisualStyleBackColor = true;
         radioButton6.CheckedChanged += LogChanged;
         // 
         // radioButton5
         // 
         radioButton5.AutoSize = true;
         radioButton5.Location = new System.Drawing.Point(6, 119);
         radioButton5.Name = "radioButton5";
         radioButton5.Size = new System.Drawing.Size(43, 17);
         radioButton5.TabIndex = 5;
         radioButton5.TabStop = true;
         radioButton5.Tag = "4";
         radioButton5.Text = "Info";
         radioButton5.UseVisualStyleBackColor = true;
         radioButton5.CheckedChanged += LogChanged;
         // 
         // radioButton4
         // 
         radioButton4.AutoSize = true;
         radioButton4.Location = new System.Drawing.Point(6, 96);
         radioButton4.Name = "radioButton4";
         radioButton4.Size = new System.Drawing.Size(51, 17);
         radioButton4.TabIndex = 4;
         radioButton4.TabStop = true;
         radioButton4.Tag = "3";
         radioButton4.Text = "Warn";
         radioButton4.UseVisualStyleBackColor = true;
         radioButton4.CheckedChanged += LogChanged;
         // 
         // radioButton3
         // 
         radioButton3.AutoSize = true;
         radioButton3.Location = new System.Drawing.Point(6, 73);
         radioButton3.Name = "radioButton3";
         radioButton3.Size = new System.Drawing.Size(47, 17);
         radioButton3.TabIndex = 3;
         radioButton3.TabStop = true;
         radioButton3.Tag = "2";
         radioButton3.Text = "Error";
         radioButton3.UseVisualStyleBackColor = true;
         radioButton3.CheckedChanged += LogChanged;
         // 
         // radioButton2
         // 
         radioButton2.AutoSize = true;
         radioButton2.Location = new System.Drawing.Point(6, 50);
         radioButton2.Name = "radioButton2";
         radioButton2.Size = new System.Drawing.Size(56, 17);
         radioButton2.TabIndex = 2;
         radioButton2.TabStop = true;
         radioButton2.Tag = "1";
         radioButton2.Text = "Critical";
         radioButton2.UseVisualStyleBackColor = true;
         radioButton2.CheckedChanged += LogChanged;
         // 
         // radioButton00
         // 
         radioButton00.AutoSize = true;
         radioButton00.Checked = true;
         radioButton00.Location = new System.Drawing.Point(6, 27);
         radioButton00.Name = "radioButton00";
         radioButton00.Size = new System.Drawing.Size(39, 17);
         radioButton00.TabIndex = 1;
         radioButton00.TabStop = true;
         radioButton00.Tag = "0";
         radioButton00.Text = "Off";
         radioButton00.UseVisualStyleBackColor = true;
         radioButton00.CheckedChanged += LogChanged;
         // 
         // groupBox4
         // 
         groupBox4.Controls.Add(radioButton41);
         groupBox4.Controls.Add(radioButton9);
         groupBox4.Controls.Add(radioButton10);
         groupBox4.Controls.Add(radioButton11);
         groupBox4.Controls.Add(radioButton12);
         groupBox4.Controls.Add(radioButton13);
         groupBox4.Controls.Add(radioButton40);
         groupBox4.Location = new System.Drawing.Point(118, 19);
         groupBox4.Name = "groupBox4";
         groupBox4.Size = new System.Drawing.Size(100, 210);
         groupBox4.TabIndex = 8;
         groupBox4.TabStop = false;
         groupBox4.Tag = "240";
         groupBox4.Text = "Sql";
         // 
         // radioButton41
         // 
         radioButton41.AutoSize = true;
         radioButton41.Location = new System.Drawing.Point(6, 165);
         radioButton41.Name = "radioButton41";
         radioButton41.Size = new System.Drawing.Size(53, 17);
         radioButton41.TabIndex = 7;
         radioButton41.TabStop = true;
         radioButton41.Tag = "96";
         radioButton41.Text = "Trace";
         radioButton41.UseVisualStyleBackColor = true;
         radioButton41.CheckedChanged += LogChanged;
         // 
         // radioButton9
         // 
         radioButton9.AutoSize = true;
         radioButton9.Location = new System.Drawing.Point(6, 142);
         radioButton9.Name = "radioButton9";
         radioButton9.Size = new System.Drawing.Size(57, 17);
         radioButton9.TabIndex = 6;
         radioButton9.TabStop = true;
         radioButton9.Tag = "80";
         radioButton9.Text = "Debug";
         radioButton9.UseVisualStyleBackColor = true;
         radioButton9.CheckedChanged += LogChanged;
         // 
         // radioButton10
         // 
         radioButton10.AutoSize = true;
         radioButton10.Location = new System.Drawing.Point(6, 119);
         radioButton10.Name = "radioButton10";
         radioButton10.Size = new System.Drawing.Size(43, 17);
         radioButton10.TabIndex = 5;
         radioButton10.TabStop = true;
         radioButton10.Tag = "64";
         radioButton10.Text = "Info";
         radioButton10.UseVisualStyleBackColor = true;
         radioButton10.CheckedChanged += LogChanged;
         // 
         // radioButton11
         // 
         radioButton11.AutoSize = true;
         radioButton11.Location = new System.Drawing.Point(6, 96);
         radioButton11.Name = "radioButton11";
         radioButton11.Size = new System.Drawing.Size(51, 17);
         radioButton11.TabIndex = 4;
         radioButton11.TabStop = true;
         radioButton11.Tag = "48";
         radioButton11.Text = "Warn";
         radioButton11.UseVisualStyleBackColor = true;
         radioButton11.CheckedChanged += LogChanged;
         // 
         // radioButton12
         // 
         radioButton12.AutoSize = true;
         radioButton12.Location = new System.Drawing.Point(6, 73);
         radioButton12.Name = "radioButton12";
         radioButton12.Size = new System.Drawing.Size(47, 17);
         radioButton12.TabIndex = 3;
         radioButton12.TabStop = true;
         radioButton12.Tag = "32";
         radioButton12.Text = "Error";
         radioButton12.UseVisualStyleBackColor = true;
         radioButton12.CheckedChanged += LogChanged;
         // 
         // radioButton13
         // 
         radioButton13.AutoSize = true;
         radioButton13.Location = new System.Drawing.Point(6, 50);
         radioButton13.Name = "radioButton13";
         radioButton13.Size = new System.Drawing.Size(56, 17);
         radioButton13.TabIndex = 2;
         radioButton13.TabStop = true;
         radioButton13.Tag = "16";
         radioButton13.Text = "Critical";
         radioButton13.UseVisualStyleBackColor = true;
         radioButton13.CheckedChanged += LogChanged;
         // 
         // radioButton40
         // 
         radioButton40.AutoSize = true;
         radioButton40.Checked = true;
         radioButton40.Location = new System.Drawing.Point(6, 27);
         radioButton40.Name = "radioButton40";
         radioButton40.Size = new System.Drawing.Size(39, 17);
         radioButton40.TabIndex = 1;
         radioButton40.TabStop = true;
         radioButton40.Tag = "0";
         radioButton40.Text = "Off";
         radioButton40.UseVisualStyleBackColor = true;
         radioButton40.CheckedChanged += LogChanged;
         // 
         // groupBox5
         // 
         groupBox5.Controls.Add(radioButton121);
         groupBox5.Controls.Add(radioButton16);
         groupBox5.Controls.Add(radioButton17);
         groupBox5.Controls.Add(radioButton18);
         groupBox5.Controls.Add(radioButton19);
         groupBox5.Controls.Add(radioButton20);
         groupBox5.Controls.Add(radioButton120);
         groupBox5.Location = new System.Drawing.Point(330, 19);
         groupBox5.Name = "groupBox5";
         groupBox5.Size = new System.Drawing.Size(100, 210);
         groupBox5.TabIndex = 8;
         groupBox5.TabStop = false;
         groupBox5.Tag = "61440";
         groupBox5.Text = "Call";
         // 
         // radioButton121
         // 
         radioButton121.AutoSize = true;
         radioButton121.Location = new System.Drawing.Point(6, 165);
         radioButton121.Name = "radioButton121";
         radioButton121.Size = new System.Drawing.Size(53, 17);
         radioButton121.TabIndex = 7;
         radioButton121.TabStop = true;
         radioButton121.Tag = "24576";
         radioButton121.Text = "Trace";
         radioButton121.UseVisualStyleBackColor = true;
         radioButton121.CheckedChanged += LogChanged;
         // 
         // radioButton16
         // 
         radioButton16.AutoSize = true;
         radioButton16.Location = new System.Drawing.Point(6, 142);
         radioButton16.Name = "radioButton16";
         radioButton16.Size = new System.Drawing.Size(57, 17);
         radioButton16.TabIndex = 6;
         radioButton16.TabStop = true;
         radioButton16.Tag = "20480";
         radioButton16.Text = "Debug";
         radioButton16.UseVisualStyleBackColor = true;
         radioButton16.CheckedChanged += LogChanged;
         // 
         // radioButton17
         // 
         radioButton17.AutoSize = true;
         radioButton17.Location = new System.Drawing.Point(6, 119);
         radioButton17.Name = "radioButton17";
         radioButton17.Size = new System.Drawing.Size(43, 17);
         radioButton17.TabIndex = 5;
         radioButton17.TabStop = true;
         radioButton17.Tag = "16384";
         radioButton17.Text = "Info";
         radioButton17.UseVisualStyleBackColor = true;
         radioButton17.CheckedChanged += LogChanged;
         // 
         // radioButton18
         // 
         radioButton18.AutoSize = true;
         radioButton18.Location = new System.Drawing.Point(6, 96);
         radioButton18.Name = "radioButton18";
         radioButton18.Size = new System.Drawing.Size(51, 17);
         radioButton18.TabIndex = 4;
         radioButton18.TabStop = true;
         radioButton18.Tag = "12288";
         radioButton18.Text = "Warn";
         radioButton18.UseVisualStyleBackColor = true;
         radioButton18.CheckedChanged += LogChanged;
         // 
         // radioButton19
         // 
         radioButton19.AutoSize = true;
         radioButton19.Location = new System.Drawing.Point(6, 73);
         radioButton19.Name = "radioButton19";
         radioButton19.Size = new System.Drawing.Size(47, 17);
         radioButton19.TabIndex = 3;
         radioButton19.TabStop = true;
         radioButton19.Tag = "8192";
         radioButton19.Text = "Error";
         radioButton19.UseVisualStyleBackColor = true;
         radioButton19.CheckedChanged += LogChanged;
         // 
         // radioButton20
         // 
         radioButton20.AutoSize = true;
         radioButton20.Location = new System.Drawing.Point(6, 50);
         radioButton20.Name = "radioButton20";
         radioButton20.Size = new System.Drawing.Size(56, 17);
         radioButton20.TabIndex = 2;
         radioButton20.TabStop = true;
         radioButton20.Tag = "4096";
         radioButton20.Text = "Critical";
         radioButton20.UseVisualStyleBackColor = true;
         radioButton20.CheckedChanged += LogChanged;
         // 
         // radioButton120
         // 
         radioButton120.AutoSize = true;
         radioButton120.Checked = true;
         radioButton120.Location = new System.Drawing.Point(6, 27);
         radioButton120.Name = "radioButton120";
         radioButton120.Size = new System.Drawing.Size(39, 17);
         radioButton120.TabIndex = 1;
         radioButton120.TabStop = true;
         radioButton120.Tag = "0";
         radioButton120.Text = "Off";
         radioButton120.UseVisualStyleBackColor = true;
         radioButton120.CheckedChanged += LogChanged;
         // 
         // groupBox6
         // 
         groupBox6.Controls.Add(radioButton161);
         groupBox6.Controls.Add(radioButton23);
         groupBox6.Controls.Add(radioButton24);
         groupBox6.Controls.Add(radioButton25);
         groupBox6.Controls.Add(radioButton26);
         groupBox6.Controls.Add(radioButton27);
         groupBox6.Controls.Add(radioButton160);
         groupBox6.Location = new System.Drawing.Point(436, 19);
         groupBox6.Name = "groupBox6";
         groupBox6.Size = new System.Drawing.Size(100, 210);
         groupBox6.TabIndex = 8;
         groupBox6.TabStop = false;
         groupBox6.Tag = "983040";
         groupBox6.Text = "Kind";
         // 
         // radioButton161
         // 
         radioButton161.AutoSize = true;
         radioButton161.Location = new System.Drawing.Point(6, 165);
         radioButton161.Name = "radioButton161";
         radioButton161.Size = new System.Drawing.Size(53, 17);
         radioButton161.TabIndex = 7;
         radioButton161.TabStop = true;
         radioButton161.Tag = "393216";
         radioButton161.Text = "Trace";
         radioButton161.UseVisualStyleBackColor = true;
         radioButton161.CheckedChanged += LogChanged;
         // 
         // radioButton23
         // 
         radioButton23.AutoSize = true;
         radioButton23.Location = new System.Drawing.Point(6, 142);
         radioButton23.Name = "radioButton23";
         radioButton23.Size = new System.Drawing.Size(57, 17);
         radioButton23.TabIndex = 6;
         radioButton23.TabStop = true;
         radioButton23.Tag = "327680";
         radioButton23.Text = "Debug";
         radioButton23.UseVisualStyleBackColor = true;
         radioButton23.CheckedChanged += LogChanged;
         // 
         // radioButton24
         // 
         radioButton24.AutoSize = true;
         radioButton24.Location = new System.Drawing.Point(6, 119);
         radioButton24.Name = "radioButton24";
         radioButton24.Size = new System.Drawing.Size(43, 17);
         radioButton24.TabIndex = 5;
         radioButton24.TabStop = true;
         radioButton24.Tag = "262144";
         radioButton24.Text = "Info";
         radioButton24.UseVisualStyleBackColor = true;
         radioButton24.CheckedChanged += LogChanged;
         // 
         // radioButton25
         // 
         radioButton25.AutoSize = true;
         radioButton25.Location = new System.Drawing.Point(6, 96);
         radioButton25.Name = "radioButton25";
         radioButton25.Size = new System.Drawing.Size(51, 17);
         radioButton25.TabIndex = 4;
         radioButton25.TabStop = true;
         radioButton25.Tag = "196608";
         radioButton25.Text = "Warn";
         radioButton25.UseVisualStyleBackColor = true;
         radioButton25.CheckedChanged += LogChanged;
         // 
         // radioButton26
         // 
         radioButton26.AutoSize = true;
         radioButton26.Location = new System.Drawing.Point(6, 73);
         radioButton26.Name = "radioButton26";
         radioButton26.Size = new System.Drawing.Size(47, 17);
         radioButton26.TabIndex = 3;
         radioButton26.TabStop = true;
         radioButton26.Tag = "131072";
         radioButton26.Text = "Error";
         radioButton26.UseVisualStyleBackColor = true;
         radioButton26.CheckedChanged += LogChanged;
         // 
         // radioButton27
         // 
         radioButton27.AutoSize = true;
         radioButton27.Location = new System.Drawing.Point(6, 50);
         radioButton27.Name = "radioButton27";
         radioButton27.Size = new System.Drawing.Size(56, 17);
         radioButton27.TabIndex = 2;
         radioButton27.TabStop = true;
         radioButton27.Tag = "65536";
         radioButton27.Text = "Critical";
         radioButton27.UseVisualStyleBackColor = true;
         radioButton27.CheckedChanged += LogChanged;
         // 
         // radioButton160
         // 
         radioButton160.AutoSize = true;
         radioButton160.Checked = true;
         radioButton160.Location = new System.Drawing.Point(6, 27);
         radioButton160.Name = "radioButton160";
         radioButton160.Size = new System.Drawing.Size(39, 17);
         radioButton160.TabIndex = 1;
         radioButton160.TabStop = true;
         radioButton160.Tag = "0";
         radioButton160.Text = "Off";
         radioButton160.UseVisualStyleBackColor = true;
         radioButton160.CheckedChanged += LogChanged;
         // 
         // groupBox7
         // 
         groupBox7.Controls.Add(radioButton81);
         groupBox7.Controls.Add(radioButton30);
         groupBox7.Controls.Add(radioButton31);
         groupBox7.Controls.Add(radioButton32);
         groupBox7.Controls.Add(radioButton33);
         groupBox7.Controls.Add(radioButton34);
         groupBox7.Controls.Add(radioButton80);
         groupBox7.Location = new System.Drawing.Point(224, 19);
         groupBox7.Name = "groupBox7";
         groupBox7.Size = new System.Drawing.Size(100, 210);
         groupBox7.TabIndex = 8;
         groupBox7.TabStop = false;
         groupBox7.Tag = "3840";
         groupBox7.Text = "Debug";
         // 
         // radioButton81
         // 
         radioButton81.AutoSize = true;
         radioButton81.Location = new System.Drawing.Point(6, 165);
         radioButton81.Name = "radioButton81";
         radioButton81.Size = new System.Drawing.Size(53, 17);
         radioButton81.TabIndex = 7;
         radioButton81.TabStop = true;
         radioButton81.Tag = "1536";
         radioButton81.Text = "Trace";
         radioButton81.UseVisualStyleBackColor = true;
         radioButton81.CheckedChanged += LogChanged;
         // 
         // radioButton30
         // 
         radioButton30.AutoSize = true;
         radioButton30.Location = new System.Drawing.Point(6, 142);
         radioButton30.Name = "radioButton30";
         radioButton30.Size = new System.Drawing.Size(57, 17);
         radioButton30.TabIndex = 6;
         radioButton30.TabStop = true;
         radioButton30.Tag = "1280";
         radioButton30.Text = "Debug";
         radioButton30.UseVisualStyleBackColor = true;
         radioButton30.CheckedChanged += LogChanged;
         // 
         // radioButton31
         // 
         radioButton31.AutoSize = true;
         radioButton31.Location = new System.Drawing.Point(6, 119);
         radioButton31.Name = "radioButton31";
         radioButton31.Size = new System.Drawing.Size(43, 17);
         radioButton31.TabIndex = 5;
         radioButton31.TabStop = true;
         radioButton31.Tag = "1024";
         radioButton31.Text = "Info";
         radioButton31.UseVisualStyleBackColor = true;
         radioButton31.CheckedChanged += LogChanged;
         // 
         // radioButton32
         // 
         radioButton32.AutoSize = true;
         radioButton32.Location = new System.Drawing.Point(6, 96);
         radioButton32.Name = "radioButton32";
         radioButton32.Size = new System.Drawing.Size(51, 17);
         radioButton32.TabIndex = 4;
         radioButton32.TabStop = true;
         radioButton32.Tag = "768";
         radioButton32.Text = "Warn";
         radioButton32.UseVisualStyleBackColor = true;
         radioButton32.CheckedChanged += LogChanged;
         // 
         // radioButton33
         // 
         radioButton33.AutoSize = true;
         radioButton33.Location = new System.Drawing.Point(6, 73);
         radioButton33.Name = "radioButton33";
         radioButton33.Size = new System.Drawing.Size(47, 17);
         radioButton33.TabIndex = 3;
         radioButton33.TabStop = true;
         radioButton33.Tag = "512";
         radioButton33.Text = "Error";
         radioButton33.UseVisualStyleBackColor = true;
         radioButton33.CheckedChanged += LogChanged;
         // 
         // radioButton34
         // 
         radioButton34.AutoSize = true;
         radioButton34.Location = new System.Drawing.Point(6, 50);
         radioButton34.Name = "radioButton34";
         radioButton34.Size = new System.Drawing.Size(56, 17);
         radioButton34.TabIndex = 2;
         radioButton34.TabStop = true;
         radioButton34.Tag = "256";
         radioButton34.Text = "Critical";
         radioButton34.UseVisualStyleBackColor = true;
         radioButton34.CheckedChanged += LogChanged;
         // 
         // radioButton80
         // 
         radioButton80.AutoSize = true;
         radioButton80.Checked = true;
         radioButton80.Location = new System.Drawing.Point(6, 27);
         radioButton80.Name = "radioButton80";
         radioButton80.Size = new System.Drawing.Size(39, 17);
         radioButton80.TabIndex = 1;
         radioButton80.TabStop = true;
         radioButton80.Tag = "0";
         radioButton80.Text = "Off";
         radioButton80.UseVisualStyleBackColor = true;
         radioButton80.CheckedChanged += LogChanged;
         // 
         // groupBoxLog
         // 
         groupBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         groupBoxLog.Controls.Add(groupBox7);
         groupBoxLog.Controls.Add(groupBox5);
         groupBoxLog.Controls.Add(groupBox6);
         groupBoxLog.Controls.Add(groupBox3);
         groupBoxLog.Controls.Add(groupBox4);
         groupBoxLog.Location = new System.Drawing.Point(12, 422);
         groupBoxLog.Name = "groupBoxLog";
         groupBoxLog.Size = new System.Drawing.Size(745, 243);
         groupBoxLog.TabIndex = 8;
         groupBoxLog.TabStop = false;
         groupBoxLog.Tag = "";
         groupBoxLog.Text = "Log";
         // 
         // tabControl1
         // 
         tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
         tabControl1.Controls.Add(tabPage1);
         tabControl1.Controls.Add(tabPage2);
         tabControl1.Location = new System.Drawing.Point(6, 0);
         tabControl1.Name = "tabControl1";
         tabControl1.SelectedIndex = 0;
         tabControl1.Size = new System.Drawing.Size(734, 301);
         tabControl1.TabIndex = 9;
         // 
         // tabPage1
         // 
         tabPage1.Controls.Add(checkBoxUseInSelection);
         tabPage1.Controls.Add(checkBoxGuideAddSelectTag);
         tabPage1.Controls.Add(checkBoxShowMergeTags);
         tabPage1.Controls.Add(checkBoxShowIncluded);
         tabPage1.Controls.Add(checkBoxSearchWithStartingWildcard);
         tabPage1.Location = new System.Drawing.Point(4, 25);
         tabPage1.Name = "tabPage1";
         tabPage1.Padding = new System.Windows.Forms.Padding(3);
         tabPage1.Size = new System.Drawing.Size(726, 272);
         tabPage1.TabIndex = 0;
         tabPage1.Text = "Features ";
         tabPage1.UseVisualStyleBackColor = true;
         // 
         // checkBoxUseInSelection
         // 
         checkBoxUseInSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxUseInSelection.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxUseInSelection.Location = new System.Drawing.Point(6, 220);
         checkBoxUseInSelection.Name = "checkBoxUseInSelection";
         checkBoxUseInSelection.Size = new System.Drawing.Size(592, 44);
         checkBoxUseInSelection.TabIndex = 5;
         checkBoxUseInSelection.Text = "Show 'Use as option set' in the context menu.\nIt allows to use all underlying child tags and all the linked tags as an option set in the Tag Pane.";
         checkBoxUseInSelection.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxUseInSelection.UseVisualStyleBackColor = true;
         checkBoxUseInSelection.CheckedChanged += checkBoxUseInSelection_CheckedChanged;
         // 
         // tabPage2
         // 
         tabPage2.Controls.Add(checkBoxShowIconPacks);
         tabPage2.Controls.Add(checkBoxShowContainerTopicStores);
         tabPage2.Controls.Add(checkBoxShowSmartViewEx);
         tabPage2.Controls.Add(checkBoxShowSearchTag);
         tabPage2.Controls.Add(checkBoxShowMinimize);
         tabPage2.Location = new System.Drawing.Point(4, 25);
         tabPage2.Name = "tabPage2";
         tabPage2.Padding = new System.Windows.Forms.Padding(3);
         tabPage2.Size = new System.Drawing.Size(726, 272);
         tabPage2.TabIndex = 1;
         tabPage2.Text = "More Features";
         tabPage2.UseVisualStyleBackColor = true;
         // 
         // checkBoxShowContainerTopicStores
         // 
         checkBoxShowContainerTopicStores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowContainerTopicStores.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowContainerTopicStores.Location = new System.Drawing.Point(6, 10);
         checkBoxShowContainerTopicStores.Name = "checkBoxShowContainerTopicStores";
         checkBoxShowContainerTopicStores.Size = new System.Drawing.Size(581, 40);
         checkBoxShowContainerTopicStores.TabIndex = 6;
         checkBoxShowContainerTopicStores.Text = "Show Tag groups in container.\nFrom this point a Windows File Explorer Search in all Tag groups (for Tags, Files and Folders) is possible.";
         checkBoxShowContainerTopicStores.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowContainerTopicStores.UseVisualStyleBackColor = true;
         checkBoxShowContainerTopicStores.CheckedChanged += checkBoxShowContainerTopicStores_CheckedChanged;
         // 
         // checkBoxShowSmartViewEx
         // 
         checkBoxShowSmartViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowSmartViewEx.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowSmartViewEx.Location = new System.Drawing.Point(6, 110);
         checkBoxShowSmartViewEx.Name = "checkBoxShowSmartViewEx";
         checkBoxShowSmartViewEx.Size = new System.Drawing.Size(581, 40);
         checkBoxShowSmartViewEx.TabIndex = 3;
         checkBoxShowSmartViewEx.Text = "Show Add to Smart View sub menus (AND) (OR).";
         checkBoxShowSmartViewEx.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowSmartViewEx.UseVisualStyleBackColor = true;
         checkBoxShowSmartViewEx.CheckedChanged += checkBoxShowSmartViewEx_CheckedChanged;
         // 
         // checkBoxShowSearchTag
         // 
         checkBoxShowSearchTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowSearchTag.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowSearchTag.Location = new System.Drawing.Point(36, 60);
         checkBoxShowSearchTag.Name = "checkBoxShowSearchTag";
         checkBoxShowSearchTag.Size = new System.Drawing.Size(581, 44);
         checkBoxShowSearchTag.TabIndex = 5;
         checkBoxShowSearchTag.Text = resources.GetString("checkBoxShowSearchTag.Text");
         checkBoxShowSearchTag.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowSearchTag.UseVisualStyleBackColor = true;
         checkBoxShowSearchTag.CheckedChanged += checkBoxShowSearchTag_CheckedChanged;
         // 
         // checkBoxShowMinimize
         // 
         checkBoxShowMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowMinimize.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowMinimize.Location = new System.Drawing.Point(6, 150);
         checkBoxShowMinimize.Name = "checkBoxShowMinimize";
         checkBoxShowMinimize.Size = new System.Drawing.Size(581, 44);
         checkBoxShowMinimize.TabIndex = 4;
         checkBoxShowMinimize.Text = "Show Minimize button for the Tags pane.";
         checkBoxShowMinimize.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowMinimize.UseVisualStyleBackColor = true;
         checkBoxShowMinimize.CheckedChanged += checkBoxShowMinimize_CheckedChanged;
         // 
         // groupBox2
         // 
         groupBox2.Controls.Add(tabControl1);
         groupBox2.Location = new System.Drawing.Point(12, 12);
         groupBox2.Name = "groupBox2";
         groupBox2.Size = new System.Drawing.Size(746, 307);
         groupBox2.TabIndex = 7;
         groupBox2.TabStop = false;
         // 
         // checkBoxShowIconPacks
         // 
         checkBoxShowIconPacks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         checkBoxShowIconPacks.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowIconPacks.Location = new System.Drawing.Point(6, 185);
         checkBoxShowIconPacks.Name = "checkBoxShowIconPacks";
         checkBoxShowIconPacks.Size = new System.Drawing.Size(581, 44);
         checkBoxShowIconPacks.TabIndex = 7;
         checkBoxShowIconPacks.Text = "Show Icon Packs selection.";
         checkBoxShowIconPacks.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         checkBoxShowIconPacks.UseVisualStyleBackColor = true;
         checkBoxShowIconPacks.CheckedChanged += checkBoxShowIconPacks_CheckedChanged;
         // 
         // FeatureFixForm
         // 
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         ClientSize = new System.Drawing.Size(770, 694);
         Controls.Add(groupBox2);
         Controls.Add(groupBoxLog);
         Controls.Add(groupBox1);
         Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         Name = "FeatureFixForm";
         Text = "Future Features and Fixes";
         groupBox1.ResumeLayout(false);
         groupBox3.ResumeLayout(false);
         groupBox3.PerformLayout();
         groupBox4.ResumeLayout(false);
         groupBox4.PerformLayout();
         groupBox5.ResumeLayout(false);
         groupBox5.PerformLayout();
         groupBox6.ResumeLayout(false);
         groupBox6.PerformLayout();
         groupBox7.ResumeLayout(false);
         groupBox7.PerformLayout();
         groupBoxLog.ResumeLayout(false);
         tabControl1.ResumeLayout(false);
         tabPage1.ResumeLayout(false);
         tabPage2.ResumeLayout(false);
         groupBox2.ResumeLayout(false);
         ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.CheckBox checkBoxShowIncluded;
      private System.Windows.Forms.CheckBox checkBoxShowMergeTags;
      private System.Windows.Forms.CheckBox checkBoxSearchWithStartingWildcard;
      private System.Windows.Forms.CheckBox checkBoxExpandToOpenFolder;
      private System.Windows.Forms.CheckBox checkBoxNoDBLoad;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.RadioButton radioButton4;
      private System.Windows.Forms.RadioButton radioButton3;
      private System.Windows.Forms.RadioButton radioButton2;
      private System.Windows.Forms.RadioButton radioButton00;
      private System.Windows.Forms.RadioButton radioButton01;
      private System.Windows.Forms.RadioButton radioButton6;
      private System.Windows.Forms.RadioButton radioButton5;
      private System.Windows.Forms.GroupBox groupBox7;
      private System.Windows.Forms.RadioButton radioButton81;
      private System.Windows.Forms.RadioButton radioButton30;
      private System.Windows.Forms.RadioButton radioButton31;
      private System.Windows.Forms.RadioButton radioButton32;
      private System.Windows.Forms.RadioButton radioButton33;
      private System.Windows.Forms.RadioButton radioButton34;
      private System.Windows.Forms.RadioButton radioButton80;
      private System.Windows.Forms.GroupBox groupBox6;
      private System.Windows.Forms.RadioButton radioButton161;
      private System.Windows.Forms.RadioButton radioButton23;
      private System.Windows.Forms.RadioButton radioButton24;
      private System.Windows.Forms.RadioButton radioButton25;
      private System.Windows.Forms.RadioButton radioButton26;
      private System.Windows.Forms.RadioButton radioButton27;
      private System.Windows.Forms.RadioButton radioButton160;
      private System.Windows.Forms.GroupBox groupBox5;
      private System.Windows.Forms.RadioButton radioButton121;
      private System.Windows.Forms.RadioButton radioButton16;
      private System.Windows.Forms.RadioButton radioButton17;
      private System.Windows.Forms.RadioButton radioButton18;
      private System.Windows.Forms.RadioButton radioButton19;
      private System.Windows.Forms.RadioButton radioButton20;
      private System.Windows.Forms.RadioButton radioButton120;
      private System.Windows.Forms.GroupBox groupBox4;
      private System.Windows.Forms.RadioButton radioButton41;
      private System.Windows.Forms.RadioButton radioButton9;
      private System.Windows.Forms.RadioButton radioButton10;
      private System.Windows.Forms.RadioButton radioButton11;
      private System.Windows.Forms.RadioButton radioButton12;
      private System.Windows.Forms.RadioButton radioButton13;
      private System.Windows.Forms.RadioButton radioButton40;
      private System.Windows.Forms.GroupBox groupBoxLog;
      private System.Windows.Forms.CheckBox checkBoxGuideAddSelectTag;
      private System.Windows.Forms.TabControl tabControl1;
      private System.Windows.Forms.TabPage tabPage1;
      private System.Windows.Forms.TabPage tabPage2;
      private System.Windows.Forms.CheckBox checkBoxShowSmartViewEx;
      private System.Windows.Forms.CheckBox checkBoxShowSearchTag;
      private System.Windows.Forms.CheckBox checkBoxShowMinimize;
      private System.Windows.Forms.CheckBox checkBoxShowContainerTopicStores;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.CheckBox checkBoxUseInSelection;
      private System.Windows.Forms.CheckBox checkBoxShowIconPacks;
   }
}
