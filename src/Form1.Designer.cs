namespace CoinScanner
{
    partial class Form1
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

        private void InitializeComponent()
        {
            this.tbFrontImagePath = new System.Windows.Forms.TextBox();
            this.btnFrontImage = new System.Windows.Forms.Button();
            this.btnBackImage = new System.Windows.Forms.Button();
            this.tbBackImagePath = new System.Windows.Forms.TextBox();
            this.tbPrefix = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCreateImages = new System.Windows.Forms.Button();
            this.mtbSequence = new System.Windows.Forms.MaskedTextBox();
            this.btnDestination = new System.Windows.Forms.Button();
            this.tbDestinationPath = new System.Windows.Forms.TextBox();
            this.cb2x2 = new System.Windows.Forms.CheckBox();
            this.cbSlab = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbCoinOver = new System.Windows.Forms.CheckBox();
            this.cbPageOver = new System.Windows.Forms.CheckBox();
            this.lblFinished = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mtbZoom = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // tbFrontImagePath
            // 
            this.tbFrontImagePath.Location = new System.Drawing.Point(12, 12);
            this.tbFrontImagePath.Name = "tbFrontImagePath";
            this.tbFrontImagePath.Size = new System.Drawing.Size(452, 20);
            this.tbFrontImagePath.TabIndex = 0;
            this.tbFrontImagePath.TextChanged += new System.EventHandler(this.tbFrontImagePath_TextChanged);
            // 
            // btnFrontImage
            // 
            this.btnFrontImage.Location = new System.Drawing.Point(470, 12);
            this.btnFrontImage.Name = "btnFrontImage";
            this.btnFrontImage.Size = new System.Drawing.Size(94, 20);
            this.btnFrontImage.TabIndex = 1;
            this.btnFrontImage.Text = "Front Image";
            this.btnFrontImage.UseVisualStyleBackColor = true;
            this.btnFrontImage.Click += new System.EventHandler(this.btnFrontImage_Click);
            // 
            // btnBackImage
            // 
            this.btnBackImage.Location = new System.Drawing.Point(470, 38);
            this.btnBackImage.Name = "btnBackImage";
            this.btnBackImage.Size = new System.Drawing.Size(94, 20);
            this.btnBackImage.TabIndex = 3;
            this.btnBackImage.Text = "Back Image";
            this.btnBackImage.UseVisualStyleBackColor = true;
            this.btnBackImage.Click += new System.EventHandler(this.btnBackImage_Click);
            // 
            // tbBackImagePath
            // 
            this.tbBackImagePath.Location = new System.Drawing.Point(12, 38);
            this.tbBackImagePath.Name = "tbBackImagePath";
            this.tbBackImagePath.Size = new System.Drawing.Size(452, 20);
            this.tbBackImagePath.TabIndex = 2;
            this.tbBackImagePath.TextChanged += new System.EventHandler(this.tbBackImagePath_TextChanged);
            // 
            // tbPrefix
            // 
            this.tbPrefix.Location = new System.Drawing.Point(72, 92);
            this.tbPrefix.Name = "tbPrefix";
            this.tbPrefix.Size = new System.Drawing.Size(97, 20);
            this.tbPrefix.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Prefix Text";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(175, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Numeric Sequence Start";
            // 
            // btnCreateImages
            // 
            this.btnCreateImages.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateImages.Location = new System.Drawing.Point(469, 90);
            this.btnCreateImages.Name = "btnCreateImages";
            this.btnCreateImages.Size = new System.Drawing.Size(95, 54);
            this.btnCreateImages.TabIndex = 8;
            this.btnCreateImages.Text = "Create Images";
            this.btnCreateImages.UseVisualStyleBackColor = true;
            this.btnCreateImages.Click += new System.EventHandler(this.btnCreateImages_Click);
            // 
            // mtbSequence
            // 
            this.mtbSequence.Location = new System.Drawing.Point(304, 92);
            this.mtbSequence.Name = "mtbSequence";
            this.mtbSequence.Size = new System.Drawing.Size(62, 20);
            this.mtbSequence.TabIndex = 9;
            this.mtbSequence.Text = "1";
            this.mtbSequence.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnDestination
            // 
            this.btnDestination.Location = new System.Drawing.Point(470, 64);
            this.btnDestination.Name = "btnDestination";
            this.btnDestination.Size = new System.Drawing.Size(94, 20);
            this.btnDestination.TabIndex = 11;
            this.btnDestination.Text = "Destination";
            this.btnDestination.UseVisualStyleBackColor = true;
            this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
            // 
            // tbDestinationPath
            // 
            this.tbDestinationPath.Location = new System.Drawing.Point(12, 64);
            this.tbDestinationPath.Name = "tbDestinationPath";
            this.tbDestinationPath.Size = new System.Drawing.Size(452, 20);
            this.tbDestinationPath.TabIndex = 10;
            this.tbDestinationPath.TextChanged += new System.EventHandler(this.tbDestinationPath_TextChanged);
            // 
            // cb2x2
            // 
            this.cb2x2.AutoSize = true;
            this.cb2x2.Checked = true;
            this.cb2x2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb2x2.Location = new System.Drawing.Point(178, 126);
            this.cb2x2.Name = "cb2x2";
            this.cb2x2.Size = new System.Drawing.Size(74, 17);
            this.cb2x2.TabIndex = 12;
            this.cb2x2.Text = "2x2 Sheet";
            this.cb2x2.UseVisualStyleBackColor = true;
            this.cb2x2.Click += new System.EventHandler(this.cb2x2_Click);
            // 
            // cbSlab
            // 
            this.cbSlab.AutoSize = true;
            this.cbSlab.Location = new System.Drawing.Point(178, 150);
            this.cbSlab.Name = "cbSlab";
            this.cbSlab.Size = new System.Drawing.Size(78, 17);
            this.cbSlab.TabIndex = 13;
            this.cbSlab.Text = "Slab Sheet";
            this.cbSlab.UseVisualStyleBackColor = true;
            this.cbSlab.Click += new System.EventHandler(this.cbSlab_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Flip:";
            // 
            // cbCoinOver
            // 
            this.cbCoinOver.AutoSize = true;
            this.cbCoinOver.Location = new System.Drawing.Point(72, 150);
            this.cbCoinOver.Name = "cbCoinOver";
            this.cbCoinOver.Size = new System.Drawing.Size(73, 17);
            this.cbCoinOver.TabIndex = 15;
            this.cbCoinOver.Text = "Coin Over";
            this.cbCoinOver.UseVisualStyleBackColor = true;
            // 
            // cbPageOver
            // 
            this.cbPageOver.AutoSize = true;
            this.cbPageOver.Checked = true;
            this.cbPageOver.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPageOver.Location = new System.Drawing.Point(72, 127);
            this.cbPageOver.Name = "cbPageOver";
            this.cbPageOver.Size = new System.Drawing.Size(77, 17);
            this.cbPageOver.TabIndex = 16;
            this.cbPageOver.Text = "Page Over";
            this.cbPageOver.UseVisualStyleBackColor = true;
            // 
            // lblFinished
            // 
            this.lblFinished.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinished.ForeColor = System.Drawing.Color.Maroon;
            this.lblFinished.Location = new System.Drawing.Point(431, 150);
            this.lblFinished.Name = "lblFinished";
            this.lblFinished.Size = new System.Drawing.Size(133, 20);
            this.lblFinished.TabIndex = 17;
            this.lblFinished.Text = "Finished!";
            this.lblFinished.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblFinished.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(301, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Zoom in mm:";
            // 
            // mtbZoom
            // 
            this.mtbZoom.Location = new System.Drawing.Point(304, 147);
            this.mtbZoom.Name = "mtbZoom";
            this.mtbZoom.Size = new System.Drawing.Size(62, 20);
            this.mtbZoom.TabIndex = 19;
            this.mtbZoom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 179);
            this.Controls.Add(this.mtbZoom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblFinished);
            this.Controls.Add(this.cbPageOver);
            this.Controls.Add(this.cbCoinOver);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbSlab);
            this.Controls.Add(this.cb2x2);
            this.Controls.Add(this.btnDestination);
            this.Controls.Add(this.tbDestinationPath);
            this.Controls.Add(this.mtbSequence);
            this.Controls.Add(this.btnCreateImages);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbPrefix);
            this.Controls.Add(this.btnBackImage);
            this.Controls.Add(this.tbBackImagePath);
            this.Controls.Add(this.btnFrontImage);
            this.Controls.Add(this.tbFrontImagePath);
            this.Name = "Form1";
            this.Text = "Coin Scan Extractor - 5100x7000 pixels 1/15/24 contact@mail.example";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbFrontImagePath;
        private System.Windows.Forms.Button btnFrontImage;
        private System.Windows.Forms.Button btnBackImage;
        private System.Windows.Forms.TextBox tbBackImagePath;
        private System.Windows.Forms.TextBox tbPrefix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCreateImages;
        private System.Windows.Forms.MaskedTextBox mtbSequence;
        private System.Windows.Forms.Button btnDestination;
        private System.Windows.Forms.TextBox tbDestinationPath;
        private System.Windows.Forms.CheckBox cb2x2;
        private System.Windows.Forms.CheckBox cbSlab;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbCoinOver;
        private System.Windows.Forms.CheckBox cbPageOver;
        private System.Windows.Forms.Label lblFinished;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox mtbZoom;
    }
}
