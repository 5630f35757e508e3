namespace MyEyePoint
{
    partial class EditImageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BigImage = new System.Windows.Forms.PictureBox();
            this.PN_Edit = new System.Windows.Forms.Panel();
            this.UndoButton = new System.Windows.Forms.Button();
            this.ZoomOutButton = new System.Windows.Forms.Button();
            this.ZoomInButton = new System.Windows.Forms.Button();
            this.LeftButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.RightButton = new System.Windows.Forms.Button();
            this.UpButton = new System.Windows.Forms.Button();
            this.FromFileButton = new System.Windows.Forms.Button();
            this.PasteButton = new System.Windows.Forms.Button();
            this.AutoTimer = new System.Windows.Forms.Timer(this.components);
            this.BigPanel = new System.Windows.Forms.Panel();
            this.Img_Trimming = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CANCEL_BUTTON = new System.Windows.Forms.Button();
            this.OK_BUTTON = new System.Windows.Forms.Button();
            this.OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ClipImage = new System.Windows.Forms.PictureBox();
            this.BT_OffTrimming = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LB_Kaizoudo = new System.Windows.Forms.Label();
            this.LB_Alt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.BigImage)).BeginInit();
            this.PN_Edit.SuspendLayout();
            this.BigPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Img_Trimming)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClipImage)).BeginInit();
            this.SuspendLayout();
            // 
            // BigImage
            // 
            this.BigImage.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BigImage.InitialImage = null;
            this.BigImage.Location = new System.Drawing.Point(21, 23);
            this.BigImage.Margin = new System.Windows.Forms.Padding(0);
            this.BigImage.Name = "BigImage";
            this.BigImage.Size = new System.Drawing.Size(650, 370);
            this.BigImage.TabIndex = 21;
            this.BigImage.TabStop = false;
            // 
            // PN_Edit
            // 
            this.PN_Edit.BackColor = System.Drawing.Color.Silver;
            this.PN_Edit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PN_Edit.Controls.Add(this.UndoButton);
            this.PN_Edit.Controls.Add(this.ZoomOutButton);
            this.PN_Edit.Controls.Add(this.ZoomInButton);
            this.PN_Edit.Controls.Add(this.LeftButton);
            this.PN_Edit.Controls.Add(this.DownButton);
            this.PN_Edit.Controls.Add(this.RightButton);
            this.PN_Edit.Controls.Add(this.UpButton);
            this.PN_Edit.Location = new System.Drawing.Point(16, 469);
            this.PN_Edit.Name = "PN_Edit";
            this.PN_Edit.Size = new System.Drawing.Size(157, 95);
            this.PN_Edit.TabIndex = 23;
            // 
            // UndoButton
            // 
            this.UndoButton.Location = new System.Drawing.Point(97, 58);
            this.UndoButton.Name = "UndoButton";
            this.UndoButton.Size = new System.Drawing.Size(37, 28);
            this.UndoButton.TabIndex = 7;
            this.UndoButton.Text = "戻す";
            this.UndoButton.UseVisualStyleBackColor = true;
            this.UndoButton.Click += new System.EventHandler(this.UndoButton_Click);
            // 
            // ZoomOutButton
            // 
            this.ZoomOutButton.Location = new System.Drawing.Point(95, 3);
            this.ZoomOutButton.Name = "ZoomOutButton";
            this.ZoomOutButton.Size = new System.Drawing.Size(39, 30);
            this.ZoomOutButton.TabIndex = 5;
            this.ZoomOutButton.Text = "縮小";
            this.ZoomOutButton.UseVisualStyleBackColor = true;
            this.ZoomOutButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZoomOutButton_MouseDown);
            this.ZoomOutButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // ZoomInButton
            // 
            this.ZoomInButton.Location = new System.Drawing.Point(95, 31);
            this.ZoomInButton.Name = "ZoomInButton";
            this.ZoomInButton.Size = new System.Drawing.Size(39, 30);
            this.ZoomInButton.TabIndex = 4;
            this.ZoomInButton.Text = "拡大";
            this.ZoomInButton.UseVisualStyleBackColor = true;
            this.ZoomInButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZoomInButton_MouseDown);
            this.ZoomInButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // LeftButton
            // 
            this.LeftButton.Location = new System.Drawing.Point(3, 25);
            this.LeftButton.Name = "LeftButton";
            this.LeftButton.Size = new System.Drawing.Size(23, 30);
            this.LeftButton.TabIndex = 3;
            this.LeftButton.Text = "←";
            this.LeftButton.UseVisualStyleBackColor = true;
            this.LeftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftButton_MouseDown);
            this.LeftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // DownButton
            // 
            this.DownButton.Location = new System.Drawing.Point(31, 45);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(23, 30);
            this.DownButton.TabIndex = 2;
            this.DownButton.Text = "↓";
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownButton_MouseDown);
            this.DownButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // RightButton
            // 
            this.RightButton.Location = new System.Drawing.Point(57, 24);
            this.RightButton.Name = "RightButton";
            this.RightButton.Size = new System.Drawing.Size(23, 30);
            this.RightButton.TabIndex = 1;
            this.RightButton.Text = "→";
            this.RightButton.UseVisualStyleBackColor = true;
            this.RightButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightButton_MouseDown);
            this.RightButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // UpButton
            // 
            this.UpButton.Location = new System.Drawing.Point(31, 3);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(23, 30);
            this.UpButton.TabIndex = 0;
            this.UpButton.Text = "↑";
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpButton_MouseDown);
            this.UpButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveButtonUp);
            // 
            // FromFileButton
            // 
            this.FromFileButton.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FromFileButton.Location = new System.Drawing.Point(11, 570);
            this.FromFileButton.Name = "FromFileButton";
            this.FromFileButton.Size = new System.Drawing.Size(87, 31);
            this.FromFileButton.TabIndex = 9;
            this.FromFileButton.Text = "ファイルより読込";
            this.FromFileButton.UseVisualStyleBackColor = true;
            this.FromFileButton.Click += new System.EventHandler(this.FromFileButton_Click);
            // 
            // PasteButton
            // 
            this.PasteButton.Location = new System.Drawing.Point(41, 78);
            this.PasteButton.Name = "PasteButton";
            this.PasteButton.Size = new System.Drawing.Size(66, 28);
            this.PasteButton.TabIndex = 6;
            this.PasteButton.Text = "貼り付け";
            this.PasteButton.UseVisualStyleBackColor = true;
            this.PasteButton.Click += new System.EventHandler(this.PasteButton_Click);
            // 
            // AutoTimer
            // 
            this.AutoTimer.Tick += new System.EventHandler(this.MoveTimer_Tick);
            // 
            // BigPanel
            // 
            this.BigPanel.AllowDrop = true;
            this.BigPanel.Controls.Add(this.Img_Trimming);
            this.BigPanel.Controls.Add(this.BigImage);
            this.BigPanel.Location = new System.Drawing.Point(44, 49);
            this.BigPanel.Name = "BigPanel";
            this.BigPanel.Size = new System.Drawing.Size(692, 411);
            this.BigPanel.TabIndex = 26;
            this.BigPanel.Click += new System.EventHandler(this.BigPanel_Click);
            this.BigPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.BigPanel_DragDrop);
            this.BigPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.BigPanel_DragEnter);
            // 
            // Img_Trimming
            // 
            this.Img_Trimming.Location = new System.Drawing.Point(136, 61);
            this.Img_Trimming.Name = "Img_Trimming";
            this.Img_Trimming.Size = new System.Drawing.Size(100, 50);
            this.Img_Trimming.TabIndex = 25;
            this.Img_Trimming.TabStop = false;
            this.Img_Trimming.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Img_Trimming_MouseDown);
            this.Img_Trimming.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Img_Trimming_MouseMove);
            this.Img_Trimming.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Img_Trimming_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label2.Location = new System.Drawing.Point(42, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "ファイルをドラッグしてきてドロップできます。";
            // 
            // CANCEL_BUTTON
            // 
            this.CANCEL_BUTTON.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_BUTTON.Location = new System.Drawing.Point(609, 550);
            this.CANCEL_BUTTON.Name = "CANCEL_BUTTON";
            this.CANCEL_BUTTON.Size = new System.Drawing.Size(106, 39);
            this.CANCEL_BUTTON.TabIndex = 28;
            this.CANCEL_BUTTON.Text = "Cancel";
            this.CANCEL_BUTTON.UseVisualStyleBackColor = true;
            // 
            // OK_BUTTON
            // 
            this.OK_BUTTON.Location = new System.Drawing.Point(480, 550);
            this.OK_BUTTON.Name = "OK_BUTTON";
            this.OK_BUTTON.Size = new System.Drawing.Size(106, 39);
            this.OK_BUTTON.TabIndex = 29;
            this.OK_BUTTON.Text = "OK";
            this.OK_BUTTON.UseVisualStyleBackColor = true;
            this.OK_BUTTON.Click += new System.EventHandler(this.OK_BUTTON_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.OrangeRed;
            this.label3.Location = new System.Drawing.Point(439, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(294, 11);
            this.label3.TabIndex = 32;
            this.label3.Text = "元の画像が大きいとき、操作に対する応答が鈍くなることがあります。";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ClipImage);
            this.groupBox1.Controls.Add(this.PasteButton);
            this.groupBox1.Location = new System.Drawing.Point(297, 466);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 115);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "クリップボードの画像";
            // 
            // ClipImage
            // 
            this.ClipImage.Location = new System.Drawing.Point(22, 15);
            this.ClipImage.Name = "ClipImage";
            this.ClipImage.Size = new System.Drawing.Size(102, 60);
            this.ClipImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ClipImage.TabIndex = 7;
            this.ClipImage.TabStop = false;
            // 
            // BT_OffTrimming
            // 
            this.BT_OffTrimming.Location = new System.Drawing.Point(179, 474);
            this.BT_OffTrimming.Name = "BT_OffTrimming";
            this.BT_OffTrimming.Size = new System.Drawing.Size(89, 40);
            this.BT_OffTrimming.TabIndex = 34;
            this.BT_OffTrimming.Text = "トリミング解除";
            this.BT_OffTrimming.UseVisualStyleBackColor = true;
            this.BT_OffTrimming.Click += new System.EventHandler(this.BT_OffTrimming_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(453, 466);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "Shiftを押しながらドラッグで、トリミングできます。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(453, 506);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(208, 12);
            this.label4.TabIndex = 36;
            this.label4.Text = "［ＯＫ］でトリミングした範囲が保存されます。";
            // 
            // LB_Kaizoudo
            // 
            this.LB_Kaizoudo.AutoSize = true;
            this.LB_Kaizoudo.Location = new System.Drawing.Point(453, 526);
            this.LB_Kaizoudo.Name = "LB_Kaizoudo";
            this.LB_Kaizoudo.Size = new System.Drawing.Size(271, 12);
            this.LB_Kaizoudo.TabIndex = 37;
            this.LB_Kaizoudo.Text = "解像度はここに表示されている画像の解像度になります。";
            // 
            // LB_Alt
            // 
            this.LB_Alt.AutoSize = true;
            this.LB_Alt.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LB_Alt.Location = new System.Drawing.Point(453, 486);
            this.LB_Alt.Name = "LB_Alt";
            this.LB_Alt.Size = new System.Drawing.Size(209, 12);
            this.LB_Alt.TabIndex = 41;
            this.LB_Alt.Text = "Alt＋クリックで透明の領域を設定できます。";
            // 
            // EditImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 607);
            this.Controls.Add(this.LB_Alt);
            this.Controls.Add(this.FromFileButton);
            this.Controls.Add(this.LB_Kaizoudo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BT_OffTrimming);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OK_BUTTON);
            this.Controls.Add(this.CANCEL_BUTTON);
            this.Controls.Add(this.PN_Edit);
            this.Controls.Add(this.BigPanel);
            this.Name = "EditImageForm";
            this.Text = "画像登録";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditImageForm_FormClosing);
            this.Load += new System.EventHandler(this.EditImageForm_Load);
            this.Shown += new System.EventHandler(this.EditImageForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.BigImage)).EndInit();
            this.PN_Edit.ResumeLayout(false);
            this.BigPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Img_Trimming)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClipImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox BigImage;
        private System.Windows.Forms.Panel PN_Edit;
        private System.Windows.Forms.Button LeftButton;
        private System.Windows.Forms.Button DownButton;
        private System.Windows.Forms.Button RightButton;
        private System.Windows.Forms.Button UpButton;
        private System.Windows.Forms.Button ZoomOutButton;
        private System.Windows.Forms.Button ZoomInButton;
        private System.Windows.Forms.Timer AutoTimer;
        private System.Windows.Forms.Button PasteButton;
        private System.Windows.Forms.Panel BigPanel;
        private System.Windows.Forms.Button CANCEL_BUTTON;
        private System.Windows.Forms.Button OK_BUTTON;
        private System.Windows.Forms.Button UndoButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button FromFileButton;
        private System.Windows.Forms.OpenFileDialog OpenFileDlg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox ClipImage;
        private System.Windows.Forms.PictureBox Img_Trimming;
        private System.Windows.Forms.Button BT_OffTrimming;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LB_Kaizoudo;
        private System.Windows.Forms.Label LB_Alt;
    }
}
