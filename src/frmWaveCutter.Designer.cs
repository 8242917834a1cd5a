namespace CYTAFEN.Devel.Application.WaveCutter {
    partial class frmWaveCutter {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaveCutter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.btnReadData = new System.Windows.Forms.Button();
            this.imglstWaveCutter = new System.Windows.Forms.ImageList(this.components);
            this.picGraph = new System.Windows.Forms.PictureBox();
            this.btnRedraw = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSaveFileName = new System.Windows.Forms.TextBox();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.cmbMono = new System.Windows.Forms.ComboBox();
            this.nudTimeThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudNoiseThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudBlankTime = new System.Windows.Forms.NumericUpDown();
            this.nudVolumeThreshold = new System.Windows.Forms.NumericUpDown();
            this.btnClearMarker = new System.Windows.Forms.Button();
            this.btnDelMarker = new System.Windows.Forms.Button();
            this.btnAddMarker = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnMono = new System.Windows.Forms.Button();
            this.btnBatch = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnWriteData = new System.Windows.Forms.Button();
            this.btnSplit = new System.Windows.Forms.Button();
            this.btnAddSilence = new System.Windows.Forms.Button();
            this.btnNormailze = new System.Windows.Forms.Button();
            this.btnDeleteSilence = new System.Windows.Forms.Button();
            this.lblNoiseThreshold = new System.Windows.Forms.Label();
            this.lblTimeThreshold = new System.Windows.Forms.Label();
            this.lblBlankTime = new System.Windows.Forms.Label();
            this.lblVolumeThreshold = new System.Windows.Forms.Label();
            this.btnClearNoise = new System.Windows.Forms.Button();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.tabInfo = new System.Windows.Forms.TabControl();
            this.tabPageFolder = new System.Windows.Forms.TabPage();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.btnFolderSelect = new System.Windows.Forms.Button();
            this.txtFolderName = new System.Windows.Forms.TextBox();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.tabPageCommand = new System.Windows.Forms.TabPage();
            this.grdCommand = new System.Windows.Forms.DataGridView();
            this.colCommandName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVolumeThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimeThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNoiseThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlankTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlGraph = new System.Windows.Forms.Panel();
            this.tabEditor = new System.Windows.Forms.TabControl();
            this.tabPageGraph = new System.Windows.Forms.TabPage();
            this.tabPageSplit = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).BeginInit();
            this.pnlFile.SuspendLayout();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoiseThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlankTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolumeThreshold)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.tabPageFolder.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.tabPageCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCommand)).BeginInit();
            this.pnlGraph.SuspendLayout();
            this.tabEditor.SuspendLayout();
            this.tabPageGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.Location = new System.Drawing.Point(113, 6);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(478, 23);
            this.txtFileName.TabIndex = 0;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFile.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOpenFile.Location = new System.Drawing.Point(597, 6);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(24, 24);
            this.btnOpenFile.TabIndex = 1;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // lstInfo
            // 
            this.lstInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstInfo.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstInfo.FormattingEnabled = true;
            this.lstInfo.ItemHeight = 16;
            this.lstInfo.Location = new System.Drawing.Point(3, 3);
            this.lstInfo.Name = "lstInfo";
            this.lstInfo.Size = new System.Drawing.Size(219, 228);
            this.lstInfo.TabIndex = 2;
            // 
            // btnReadData
            // 
            this.btnReadData.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReadData.ImageIndex = 0;
            this.btnReadData.ImageList = this.imglstWaveCutter;
            this.btnReadData.Location = new System.Drawing.Point(3, 3);
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.Size = new System.Drawing.Size(32, 32);
            this.btnReadData.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnReadData, "Read wave data");
            this.btnReadData.UseVisualStyleBackColor = true;
            this.btnReadData.Click += new System.EventHandler(this.btnReadData_Click);
            // 
            // imglstWaveCutter
            // 
            this.imglstWaveCutter.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstWaveCutter.ImageStream")));
            this.imglstWaveCutter.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstWaveCutter.Images.SetKeyName(0, "openHS.png");
            this.imglstWaveCutter.Images.SetKeyName(1, "saveHS.png");
            this.imglstWaveCutter.Images.SetKeyName(2, "RefreshDocViewHS.png");
            this.imglstWaveCutter.Images.SetKeyName(3, "PlayHS.png");
            // 
            // picGraph
            // 
            this.picGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picGraph.BackColor = System.Drawing.SystemColors.Control;
            this.picGraph.Location = new System.Drawing.Point(3, 3);
            this.picGraph.Name = "picGraph";
            this.picGraph.Size = new System.Drawing.Size(368, 226);
            this.picGraph.TabIndex = 4;
            this.picGraph.TabStop = false;
            this.picGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseMove);
            this.picGraph.Click += new System.EventHandler(this.picGraph_Click);
            this.picGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseDown);
            this.picGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picGraph_Paint);
            this.picGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseUp);
            // 
            // btnRedraw
            // 
            this.btnRedraw.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRedraw.ImageIndex = 2;
            this.btnRedraw.ImageList = this.imglstWaveCutter;
            this.btnRedraw.Location = new System.Drawing.Point(79, 3);
            this.btnRedraw.Name = "btnRedraw";
            this.btnRedraw.Size = new System.Drawing.Size(32, 32);
            this.btnRedraw.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnRedraw, "Redraw wave form");
            this.btnRedraw.UseVisualStyleBackColor = true;
            this.btnRedraw.Click += new System.EventHandler(this.btnRedraw_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Input File:";
            // 
            // pnlFile
            // 
            this.pnlFile.Controls.Add(this.label2);
            this.pnlFile.Controls.Add(this.label1);
            this.pnlFile.Controls.Add(this.txtSaveFileName);
            this.pnlFile.Controls.Add(this.btnSaveFile);
            this.pnlFile.Controls.Add(this.txtFileName);
            this.pnlFile.Controls.Add(this.btnOpenFile);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFile.Location = new System.Drawing.Point(0, 0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Size = new System.Drawing.Size(624, 60);
            this.pnlFile.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(3, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Output File:";
            // 
            // txtSaveFileName
            // 
            this.txtSaveFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSaveFileName.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSaveFileName.Location = new System.Drawing.Point(113, 31);
            this.txtSaveFileName.Name = "txtSaveFileName";
            this.txtSaveFileName.Size = new System.Drawing.Size(478, 23);
            this.txtSaveFileName.TabIndex = 0;
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveFile.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveFile.Location = new System.Drawing.Point(597, 31);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(24, 24);
            this.btnSaveFile.TabIndex = 1;
            this.btnSaveFile.Text = "...";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlButton.Controls.Add(this.cmbMono);
            this.pnlButton.Controls.Add(this.nudTimeThreshold);
            this.pnlButton.Controls.Add(this.nudNoiseThreshold);
            this.pnlButton.Controls.Add(this.nudBlankTime);
            this.pnlButton.Controls.Add(this.nudVolumeThreshold);
            this.pnlButton.Controls.Add(this.btnClearMarker);
            this.pnlButton.Controls.Add(this.btnDelMarker);
            this.pnlButton.Controls.Add(this.btnAddMarker);
            this.pnlButton.Controls.Add(this.btnPlay);
            this.pnlButton.Controls.Add(this.btnMono);
            this.pnlButton.Controls.Add(this.btnBatch);
            this.pnlButton.Controls.Add(this.btnTest);
            this.pnlButton.Controls.Add(this.btnWriteData);
            this.pnlButton.Controls.Add(this.btnSplit);
            this.pnlButton.Controls.Add(this.btnAddSilence);
            this.pnlButton.Controls.Add(this.btnNormailze);
            this.pnlButton.Controls.Add(this.btnDeleteSilence);
            this.pnlButton.Controls.Add(this.lblNoiseThreshold);
            this.pnlButton.Controls.Add(this.lblTimeThreshold);
            this.pnlButton.Controls.Add(this.lblBlankTime);
            this.pnlButton.Controls.Add(this.lblVolumeThreshold);
            this.pnlButton.Controls.Add(this.btnClearNoise);
            this.pnlButton.Controls.Add(this.btnRedraw);
            this.pnlButton.Controls.Add(this.btnReadData);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 60);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(624, 119);
            this.pnlButton.TabIndex = 8;
            // 
            // cmbMono
            // 
            this.cmbMono.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cmbMono.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMono.FormattingEnabled = true;
            this.cmbMono.Location = new System.Drawing.Point(189, 93);
            this.cmbMono.Name = "cmbMono";
            this.cmbMono.Size = new System.Drawing.Size(96, 20);
            this.cmbMono.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cmbMono, "monophonic sound channel");
            // 
            // nudTimeThreshold
            // 
            this.nudTimeThreshold.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudTimeThreshold.Location = new System.Drawing.Point(426, 39);
            this.nudTimeThreshold.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudTimeThreshold.Name = "nudTimeThreshold";
            this.nudTimeThreshold.Size = new System.Drawing.Size(64, 23);
            this.nudTimeThreshold.TabIndex = 6;
            this.nudTimeThreshold.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudTimeThreshold.ValueChanged += new System.EventHandler(this.nudTimeThreshold_ValueChanged);
            // 
            // nudNoiseThreshold
            // 
            this.nudNoiseThreshold.DecimalPlaces = 1;
            this.nudNoiseThreshold.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudNoiseThreshold.Location = new System.Drawing.Point(177, 63);
            this.nudNoiseThreshold.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudNoiseThreshold.Name = "nudNoiseThreshold";
            this.nudNoiseThreshold.Size = new System.Drawing.Size(61, 23);
            this.nudNoiseThreshold.TabIndex = 6;
            this.nudNoiseThreshold.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudNoiseThreshold.ValueChanged += new System.EventHandler(this.nudNoiseThreshold_ValueChanged);
            // 
            // nudBlankTime
            // 
            this.nudBlankTime.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudBlankTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBlankTime.Location = new System.Drawing.Point(426, 63);
            this.nudBlankTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudBlankTime.Name = "nudBlankTime";
            this.nudBlankTime.Size = new System.Drawing.Size(64, 23);
            this.nudBlankTime.TabIndex = 6;
            this.nudBlankTime.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudBlankTime.ValueChanged += new System.EventHandler(this.nudBlankTime_ValueChanged);
            // 
            // nudVolumeThreshold
            // 
            this.nudVolumeThreshold.DecimalPlaces = 1;
            this.nudVolumeThreshold.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudVolumeThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudVolumeThreshold.Location = new System.Drawing.Point(177, 39);
            this.nudVolumeThreshold.Name = "nudVolumeThreshold";
            this.nudVolumeThreshold.Size = new System.Drawing.Size(61, 23);
            this.nudVolumeThreshold.TabIndex = 6;
            this.nudVolumeThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudVolumeThreshold.ValueChanged += new System.EventHandler(this.nudVolumeThreshold_ValueChanged);
            // 
            // btnClearMarker
            // 
            this.btnClearMarker.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClearMarker.ImageKey = "PlayHS.png";
            this.btnClearMarker.Location = new System.Drawing.Point(529, 63);
            this.btnClearMarker.Name = "btnClearMarker";
            this.btnClearMarker.Size = new System.Drawing.Size(92, 24);
            this.btnClearMarker.TabIndex = 5;
            this.btnClearMarker.Text = "Clear Marker";
            this.btnClearMarker.UseVisualStyleBackColor = true;
            this.btnClearMarker.Click += new System.EventHandler(this.btnClearMarker_Click);
            // 
            // btnDelMarker
            // 
            this.btnDelMarker.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelMarker.ImageKey = "PlayHS.png";
            this.btnDelMarker.Location = new System.Drawing.Point(529, 39);
            this.btnDelMarker.Name = "btnDelMarker";
            this.btnDelMarker.Size = new System.Drawing.Size(92, 24);
            this.btnDelMarker.TabIndex = 5;
            this.btnDelMarker.Text = "Del Marker";
            this.toolTip1.SetToolTip(this.btnDelMarker, "delete marker");
            this.btnDelMarker.UseVisualStyleBackColor = true;
            this.btnDelMarker.Click += new System.EventHandler(this.btnDelMarker_Click);
            // 
            // btnAddMarker
            // 
            this.btnAddMarker.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddMarker.ImageKey = "PlayHS.png";
            this.btnAddMarker.Location = new System.Drawing.Point(346, 92);
            this.btnAddMarker.Name = "btnAddMarker";
            this.btnAddMarker.Size = new System.Drawing.Size(74, 24);
            this.btnAddMarker.TabIndex = 5;
            this.btnAddMarker.Text = "Add Marker";
            this.toolTip1.SetToolTip(this.btnAddMarker, "add marker");
            this.btnAddMarker.UseVisualStyleBackColor = true;
            this.btnAddMarker.Visible = false;
            this.btnAddMarker.Click += new System.EventHandler(this.btnAddMarker_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPlay.ImageKey = "PlayHS.png";
            this.btnPlay.ImageList = this.imglstWaveCutter;
            this.btnPlay.Location = new System.Drawing.Point(3, 92);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(24, 24);
            this.btnPlay.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnPlay, "play sound");
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnMono
            // 
            this.btnMono.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnMono.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMono.Location = new System.Drawing.Point(291, 92);
            this.btnMono.Name = "btnMono";
            this.btnMono.Size = new System.Drawing.Size(49, 24);
            this.btnMono.TabIndex = 5;
            this.btnMono.Text = "Mono";
            this.toolTip1.SetToolTip(this.btnMono, "convert to monaural");
            this.btnMono.UseVisualStyleBackColor = false;
            this.btnMono.Click += new System.EventHandler(this.btnMono_Click);
            // 
            // btnBatch
            // 
            this.btnBatch.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBatch.Location = new System.Drawing.Point(131, 92);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Size = new System.Drawing.Size(52, 24);
            this.btnBatch.TabIndex = 5;
            this.btnBatch.Text = "Batch";
            this.toolTip1.SetToolTip(this.btnBatch, "batch process");
            this.btnBatch.UseVisualStyleBackColor = true;
            this.btnBatch.Click += new System.EventHandler(this.btnBatch_Click);
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnTest.Location = new System.Drawing.Point(79, 92);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(46, 24);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "test";
            this.toolTip1.SetToolTip(this.btnTest, "test command");
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnWriteData
            // 
            this.btnWriteData.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnWriteData.ImageIndex = 1;
            this.btnWriteData.ImageList = this.imglstWaveCutter;
            this.btnWriteData.Location = new System.Drawing.Point(41, 3);
            this.btnWriteData.Name = "btnWriteData";
            this.btnWriteData.Size = new System.Drawing.Size(32, 32);
            this.btnWriteData.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnWriteData, "Write to file");
            this.btnWriteData.UseVisualStyleBackColor = true;
            this.btnWriteData.Click += new System.EventHandler(this.btnWriteData_Click);
            // 
            // btnSplit
            // 
            this.btnSplit.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSplit.Location = new System.Drawing.Point(529, 4);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size(92, 30);
            this.btnSplit.TabIndex = 5;
            this.btnSplit.Text = "Split";
            this.btnSplit.UseVisualStyleBackColor = true;
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // btnAddSilence
            // 
            this.btnAddSilence.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddSilence.Location = new System.Drawing.Point(431, 4);
            this.btnAddSilence.Name = "btnAddSilence";
            this.btnAddSilence.Size = new System.Drawing.Size(92, 30);
            this.btnAddSilence.TabIndex = 5;
            this.btnAddSilence.Text = "Add Silence";
            this.btnAddSilence.UseVisualStyleBackColor = true;
            this.btnAddSilence.Click += new System.EventHandler(this.btnAddSilence_Click);
            // 
            // btnNormailze
            // 
            this.btnNormailze.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnNormailze.Location = new System.Drawing.Point(346, 4);
            this.btnNormailze.Name = "btnNormailze";
            this.btnNormailze.Size = new System.Drawing.Size(79, 30);
            this.btnNormailze.TabIndex = 5;
            this.btnNormailze.Text = "Maximize";
            this.btnNormailze.UseVisualStyleBackColor = true;
            this.btnNormailze.Click += new System.EventHandler(this.btnNormailze_Click);
            // 
            // btnDeleteSilence
            // 
            this.btnDeleteSilence.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDeleteSilence.Location = new System.Drawing.Point(225, 4);
            this.btnDeleteSilence.Name = "btnDeleteSilence";
            this.btnDeleteSilence.Size = new System.Drawing.Size(115, 30);
            this.btnDeleteSilence.TabIndex = 5;
            this.btnDeleteSilence.Text = "Clipping";
            this.btnDeleteSilence.UseVisualStyleBackColor = true;
            this.btnDeleteSilence.Click += new System.EventHandler(this.btnDeleteSilence_Click);
            // 
            // lblNoiseThreshold
            // 
            this.lblNoiseThreshold.AutoSize = true;
            this.lblNoiseThreshold.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNoiseThreshold.Location = new System.Drawing.Point(11, 65);
            this.lblNoiseThreshold.Name = "lblNoiseThreshold";
            this.lblNoiseThreshold.Size = new System.Drawing.Size(160, 16);
            this.lblNoiseThreshold.TabIndex = 5;
            this.lblNoiseThreshold.Text = "Noise Threshold(%):";
            // 
            // lblTimeThreshold
            // 
            this.lblTimeThreshold.AutoSize = true;
            this.lblTimeThreshold.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTimeThreshold.Location = new System.Drawing.Point(244, 41);
            this.lblTimeThreshold.Name = "lblTimeThreshold";
            this.lblTimeThreshold.Size = new System.Drawing.Size(176, 16);
            this.lblTimeThreshold.TabIndex = 5;
            this.lblTimeThreshold.Text = "Time Threshold(msec):";
            // 
            // lblBlankTime
            // 
            this.lblBlankTime.AutoSize = true;
            this.lblBlankTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBlankTime.Location = new System.Drawing.Point(276, 65);
            this.lblBlankTime.Name = "lblBlankTime";
            this.lblBlankTime.Size = new System.Drawing.Size(144, 16);
            this.lblBlankTime.TabIndex = 5;
            this.lblBlankTime.Text = "Blank time(msec):";
            // 
            // lblVolumeThreshold
            // 
            this.lblVolumeThreshold.AutoSize = true;
            this.lblVolumeThreshold.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVolumeThreshold.Location = new System.Drawing.Point(3, 41);
            this.lblVolumeThreshold.Name = "lblVolumeThreshold";
            this.lblVolumeThreshold.Size = new System.Drawing.Size(168, 16);
            this.lblVolumeThreshold.TabIndex = 5;
            this.lblVolumeThreshold.Text = "Volume Threshold(%):";
            // 
            // btnClearNoise
            // 
            this.btnClearNoise.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClearNoise.Location = new System.Drawing.Point(117, 4);
            this.btnClearNoise.Name = "btnClearNoise";
            this.btnClearNoise.Size = new System.Drawing.Size(102, 30);
            this.btnClearNoise.TabIndex = 5;
            this.btnClearNoise.Text = "Reduce Clip Noise";
            this.btnClearNoise.UseVisualStyleBackColor = true;
            this.btnClearNoise.Click += new System.EventHandler(this.btnClearNoise_Click);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.tabInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInfo.Location = new System.Drawing.Point(0, 179);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(233, 264);
            this.pnlInfo.TabIndex = 9;
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.tabPageFolder);
            this.tabInfo.Controls.Add(this.tabPageInfo);
            this.tabInfo.Controls.Add(this.tabPageCommand);
            this.tabInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabInfo.Location = new System.Drawing.Point(0, 0);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.SelectedIndex = 0;
            this.tabInfo.Size = new System.Drawing.Size(233, 264);
            this.tabInfo.TabIndex = 3;
            // 
            // tabPageFolder
            // 
            this.tabPageFolder.Controls.Add(this.lstFiles);
            this.tabPageFolder.Controls.Add(this.btnFolderSelect);
            this.tabPageFolder.Controls.Add(this.txtFolderName);
            this.tabPageFolder.Location = new System.Drawing.Point(4, 22);
            this.tabPageFolder.Name = "tabPageFolder";
            this.tabPageFolder.Size = new System.Drawing.Size(225, 238);
            this.tabPageFolder.TabIndex = 2;
            this.tabPageFolder.Text = "Folder";
            this.tabPageFolder.UseVisualStyleBackColor = true;
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.ItemHeight = 16;
            this.lstFiles.Location = new System.Drawing.Point(4, 29);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(219, 180);
            this.lstFiles.TabIndex = 2;
            this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            // 
            // btnFolderSelect
            // 
            this.btnFolderSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderSelect.Location = new System.Drawing.Point(199, 0);
            this.btnFolderSelect.Name = "btnFolderSelect";
            this.btnFolderSelect.Size = new System.Drawing.Size(24, 24);
            this.btnFolderSelect.TabIndex = 1;
            this.btnFolderSelect.Text = "...";
            this.btnFolderSelect.UseVisualStyleBackColor = true;
            this.btnFolderSelect.Click += new System.EventHandler(this.btnFolderSelect_Click);
            // 
            // txtFolderName
            // 
            this.txtFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFolderName.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtFolderName.Location = new System.Drawing.Point(4, 3);
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new System.Drawing.Size(189, 19);
            this.txtFolderName.TabIndex = 0;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.lstInfo);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfo.Size = new System.Drawing.Size(225, 238);
            this.tabPageInfo.TabIndex = 0;
            this.tabPageInfo.Text = "Information";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // tabPageCommand
            // 
            this.tabPageCommand.Controls.Add(this.grdCommand);
            this.tabPageCommand.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommand.Name = "tabPageCommand";
            this.tabPageCommand.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCommand.Size = new System.Drawing.Size(225, 238);
            this.tabPageCommand.TabIndex = 1;
            this.tabPageCommand.Text = "Command";
            this.tabPageCommand.UseVisualStyleBackColor = true;
            // 
            // grdCommand
            // 
            this.grdCommand.AllowUserToAddRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(215, 255, 222);
            this.grdCommand.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grdCommand.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.grdCommand.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdCommand.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grdCommand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdCommand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCommandName,
            this.colVolumeThreshold,
            this.colTimeThreshold,
            this.colNoiseThreshold,
            this.colBlankTime});
            this.grdCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCommand.Location = new System.Drawing.Point(3, 3);
            this.grdCommand.Name = "grdCommand";
            this.grdCommand.RowHeadersVisible = false;
            this.grdCommand.RowTemplate.Height = 21;
            this.grdCommand.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdCommand.Size = new System.Drawing.Size(219, 232);
            this.grdCommand.TabIndex = 0;
            this.grdCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdCommand_KeyDown);
            this.grdCommand.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdCommand_CellContentClick);
            // 
            // colCommandName
            // 
            this.colCommandName.HeaderText = "command";
            this.colCommandName.Name = "colCommandName";
            this.colCommandName.Width = 78;
            // 
            // colVolumeThreshold
            // 
            this.colVolumeThreshold.HeaderText = "volume threshold";
            this.colVolumeThreshold.Name = "colVolumeThreshold";
            this.colVolumeThreshold.Width = 107;
            // 
            // colTimeThreshold
            // 
            this.colTimeThreshold.HeaderText = "time threshold";
            this.colTimeThreshold.Name = "colTimeThreshold";
            this.colTimeThreshold.Width = 95;
            // 
            // colNoiseThreshold
            // 
            this.colNoiseThreshold.HeaderText = "noise threshold";
            this.colNoiseThreshold.Name = "colNoiseThreshold";
            this.colNoiseThreshold.Width = 99;
            // 
            // colBlankTime
            // 
            this.colBlankTime.HeaderText = "blank time";
            this.colBlankTime.Name = "colBlankTime";
            this.colBlankTime.Width = 57;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(233, 179);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 264);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // pnlGraph
            // 
            this.pnlGraph.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlGraph.Controls.Add(this.tabEditor);
            this.pnlGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraph.Location = new System.Drawing.Point(236, 179);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(388, 264);
            this.pnlGraph.TabIndex = 11;
            // 
            // tabEditor
            // 
            this.tabEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEditor.Controls.Add(this.tabPageGraph);
            this.tabEditor.Controls.Add(this.tabPageSplit);
            this.tabEditor.Location = new System.Drawing.Point(3, 3);
            this.tabEditor.Name = "tabEditor";
            this.tabEditor.SelectedIndex = 0;
            this.tabEditor.Size = new System.Drawing.Size(382, 258);
            this.tabEditor.TabIndex = 5;
            // 
            // tabPageGraph
            // 
            this.tabPageGraph.Controls.Add(this.picGraph);
            this.tabPageGraph.Location = new System.Drawing.Point(4, 22);
            this.tabPageGraph.Name = "tabPageGraph";
            this.tabPageGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGraph.Size = new System.Drawing.Size(374, 232);
            this.tabPageGraph.TabIndex = 0;
            this.tabPageGraph.Text = "Graph";
            this.tabPageGraph.UseVisualStyleBackColor = true;
            // 
            // tabPageSplit
            // 
            this.tabPageSplit.Location = new System.Drawing.Point(4, 22);
            this.tabPageSplit.Name = "tabPageSplit";
            this.tabPageSplit.Size = new System.Drawing.Size(374, 232);
            this.tabPageSplit.TabIndex = 2;
            this.tabPageSplit.Text = "Split";
            this.tabPageSplit.UseVisualStyleBackColor = true;
            // 
            // frmWaveCutter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 443);
            this.Controls.Add(this.pnlGraph);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmWaveCutter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmWaveCutter";
            this.Load += new System.EventHandler(this.frmWaveCutter_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmWaveCutter_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWaveCutter_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).EndInit();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoiseThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlankTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolumeThreshold)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabPageFolder.ResumeLayout(false);
            this.tabPageFolder.PerformLayout();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCommand)).EndInit();
            this.pnlGraph.ResumeLayout(false);
            this.tabEditor.ResumeLayout(false);
            this.tabPageGraph.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.ListBox lstInfo;
        private System.Windows.Forms.Button btnReadData;
        private System.Windows.Forms.PictureBox picGraph;
        private System.Windows.Forms.Button btnRedraw;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSaveFileName;
        private System.Windows.Forms.Button btnSaveFile;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlGraph;
        private System.Windows.Forms.TabControl tabEditor;
        private System.Windows.Forms.TabPage tabPageGraph;
        private System.Windows.Forms.TabPage tabPageSplit;
        private System.Windows.Forms.Button btnClearNoise;
        private System.Windows.Forms.Button btnDeleteSilence;
        private System.Windows.Forms.Label lblVolumeThreshold;
        private System.Windows.Forms.NumericUpDown nudTimeThreshold;
        private System.Windows.Forms.NumericUpDown nudVolumeThreshold;
        private System.Windows.Forms.Label lblTimeThreshold;
        private System.Windows.Forms.NumericUpDown nudBlankTime;
        private System.Windows.Forms.Label lblBlankTime;
        private System.Windows.Forms.Button btnNormailze;
        private System.Windows.Forms.NumericUpDown nudNoiseThreshold;
        private System.Windows.Forms.Label lblNoiseThreshold;
        private System.Windows.Forms.Button btnAddSilence;
        private System.Windows.Forms.Button btnWriteData;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TabControl tabInfo;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TabPage tabPageCommand;
        private System.Windows.Forms.DataGridView grdCommand;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommandName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVolumeThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimeThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNoiseThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlankTime;
        private System.Windows.Forms.Button btnBatch;
        private System.Windows.Forms.TabPage tabPageFolder;
        private System.Windows.Forms.ListBox lstFiles;
        private System.Windows.Forms.Button btnFolderSelect;
        private System.Windows.Forms.TextBox txtFolderName;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.ImageList imglstWaveCutter;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMono;
        private System.Windows.Forms.ComboBox cmbMono;
        private System.Windows.Forms.Button btnAddMarker;
        private System.Windows.Forms.Button btnDelMarker;
        private System.Windows.Forms.Button btnSplit;
        private System.Windows.Forms.Button btnClearMarker;
    }
}
