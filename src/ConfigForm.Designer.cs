namespace EleCon
{
    partial class ConfigForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDbPath = new System.Windows.Forms.Label();
            this.textBoxDbPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelSensor = new System.Windows.Forms.Label();
            this.listBoxSensor = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDbPath
            // 
            this.labelDbPath.AutoSize = true;
            this.labelDbPath.Location = new System.Drawing.Point(12, 15);
            this.labelDbPath.Name = "labelDbPath";
            this.labelDbPath.Size = new System.Drawing.Size(53, 12);
            this.labelDbPath.TabIndex = 0;
            this.labelDbPath.Text = "DBファイル";
            // 
            // textBoxDbPath
            // 
            this.textBoxDbPath.Location = new System.Drawing.Point(80, 12);
            this.textBoxDbPath.Name = "textBoxDbPath";
            this.textBoxDbPath.Size = new System.Drawing.Size(300, 19);
            this.textBoxDbPath.TabIndex = 1;
            this.textBoxDbPath.Validated += new System.EventHandler(this.textBoxDbPath_Validated);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(386, 10);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(45, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "参照";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelSensor
            // 
            this.labelSensor.AutoSize = true;
            this.labelSensor.Location = new System.Drawing.Point(12, 42);
            this.labelSensor.Name = "labelSensor";
            this.labelSensor.Size = new System.Drawing.Size(41, 12);
            this.labelSensor.TabIndex = 3;
            this.labelSensor.Text = "センサー";
            // 
            // listBoxSensor
            // 
            this.listBoxSensor.FormattingEnabled = true;
            this.listBoxSensor.ItemHeight = 12;
            this.listBoxSensor.Location = new System.Drawing.Point(80, 42);
            this.listBoxSensor.Name = "listBoxSensor";
            this.listBoxSensor.Size = new System.Drawing.Size(300, 100);
            this.listBoxSensor.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(224, 152);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(305, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(443, 187);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBoxSensor);
            this.Controls.Add(this.labelSensor);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxDbPath);
            this.Controls.Add(this.labelDbPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDbPath;
        private System.Windows.Forms.TextBox textBoxDbPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelSensor;
        private System.Windows.Forms.ListBox listBoxSensor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
