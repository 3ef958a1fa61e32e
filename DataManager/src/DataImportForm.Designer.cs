namespace DataManager
{
    partial class DataImportForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataImportForm));
            this.label2 = new System.Windows.Forms.Label();
            this.btnOpenSrcFile = new System.Windows.Forms.Button();
            this.tbSourceFile = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDefinedType = new System.Windows.Forms.ComboBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lbColIndex = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnResampling = new System.Windows.Forms.Button();
            this.btnOpenResultFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbResultFile = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Source File :";
            // 
            // btnOpenSrcFile
            // 
            this.btnOpenSrcFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpenSrcFile.BackgroundImage")));
            this.btnOpenSrcFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOpenSrcFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOpenSrcFile.Location = new System.Drawing.Point(469, 15);
            this.btnOpenSrcFile.Name = "btnOpenSrcFile";
            this.btnOpenSrcFile.Size = new System.Drawing.Size(30, 25);
            this.btnOpenSrcFile.TabIndex = 6;
            this.btnOpenSrcFile.UseVisualStyleBackColor = true;
            this.btnOpenSrcFile.Click += new System.EventHandler(this.btnOpenSrcFile_Click);
            // 
            // tbSourceFile
            // 
            this.tbSourceFile.Location = new System.Drawing.Point(89, 16);
            this.tbSourceFile.Name = "tbSourceFile";
            this.tbSourceFile.Size = new System.Drawing.Size(374, 23);
            this.tbSourceFile.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRemove);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbDefinedType);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.lbColIndex);
            this.groupBox1.Location = new System.Drawing.Point(16, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(483, 373);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Conversion Factor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Defined Type :";
            // 
            // cbDefinedType
            // 
            this.cbDefinedType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefinedType.FormattingEnabled = true;
            this.cbDefinedType.Location = new System.Drawing.Point(100, 29);
            this.cbDefinedType.Name = "cbDefinedType";
            this.cbDefinedType.Size = new System.Drawing.Size(183, 23);
            this.cbDefinedType.TabIndex = 8;
            this.cbDefinedType.SelectedIndexChanged += new System.EventHandler(this.cbDefinedType_SelectedIndexChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(420, 330);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(46, 27);
            this.button3.TabIndex = 7;
            this.button3.Text = "Clear";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(339, 330);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(46, 27);
            this.button2.TabIndex = 7;
            this.button2.Text = "Down";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.Location = new System.Drawing.Point(287, 330);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(46, 27);
            this.button1.TabIndex = 6;
            this.button1.Text = "Up";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // lbColIndex
            // 
            this.lbColIndex.FormattingEnabled = true;
            this.lbColIndex.ItemHeight = 15;
            this.lbColIndex.Location = new System.Drawing.Point(287, 80);
            this.lbColIndex.Name = "lbColIndex";
            this.lbColIndex.Size = new System.Drawing.Size(179, 244);
            this.lbColIndex.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(417, 471);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(81, 34);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnResampling
            // 
            this.btnResampling.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnResampling.Location = new System.Drawing.Point(330, 471);
            this.btnResampling.Name = "btnResampling";
            this.btnResampling.Size = new System.Drawing.Size(81, 34);
            this.btnResampling.TabIndex = 9;
            this.btnResampling.Text = "Importing";
            this.btnResampling.UseVisualStyleBackColor = true;
            this.btnResampling.Click += new System.EventHandler(this.btnResampling_Click);
            // 
            // btnOpenResultFile
            // 
            this.btnOpenResultFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpenResultFile.BackgroundImage")));
            this.btnOpenResultFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOpenResultFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOpenResultFile.Location = new System.Drawing.Point(469, 43);
            this.btnOpenResultFile.Name = "btnOpenResultFile";
            this.btnOpenResultFile.Size = new System.Drawing.Size(30, 25);
            this.btnOpenResultFile.TabIndex = 12;
            this.btnOpenResultFile.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(17, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 15);
            this.label3.TabIndex = 11;
            this.label3.Text = "Result File :";
            // 
            // tbResultFile
            // 
            this.tbResultFile.Location = new System.Drawing.Point(89, 45);
            this.tbResultFile.Name = "tbResultFile";
            this.tbResultFile.ReadOnly = true;
            this.tbResultFile.Size = new System.Drawing.Size(374, 23);
            this.tbResultFile.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(284, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 15);
            this.label4.TabIndex = 10;
            this.label4.Text = "Columns :";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 15;
            this.listBox1.Location = new System.Drawing.Point(14, 80);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(179, 244);
            this.listBox1.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "Item List :";
            // 
            // btnAdd
            // 
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.Location = new System.Drawing.Point(221, 161);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 34);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemove.BackgroundImage")));
            this.btnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRemove.Location = new System.Drawing.Point(221, 203);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(40, 34);
            this.btnRemove.TabIndex = 13;
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // DataImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 516);
            this.Controls.Add(this.btnOpenResultFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbResultFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnResampling);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOpenSrcFile);
            this.Controls.Add(this.tbSourceFile);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DataImportForm";
            this.Text = "DataImportForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOpenSrcFile;
        private System.Windows.Forms.TextBox tbSourceFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDefinedType;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListBox lbColIndex;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnResampling;
        private System.Windows.Forms.Button btnOpenResultFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbResultFile;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
    }
}
