namespace EleCon
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonAllSpan = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.メニューはまだ作っていませんToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonReadRangeAndDraw = new System.Windows.Forms.Button();
            this.button1Day = new System.Windows.Forms.Button();
            this.button1Hour = new System.Windows.Forms.Button();
            this.button1Month = new System.Windows.Forms.Button();
            this.comboBoxKind = new System.Windows.Forms.ComboBox();
            this.button10Min = new System.Windows.Forms.Button();
            this.checkBoxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoScroll = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonZoomDown = new System.Windows.Forms.Button();
            this.buttonFutureSkip = new System.Windows.Forms.Button();
            this.buttonPastSkip = new System.Windows.Forms.Button();
            this.buttonZoomUp = new System.Windows.Forms.Button();
            this.buttonPast = new System.Windows.Forms.Button();
            this.buttonFuture = new System.Windows.Forms.Button();
            this.buttonPastEnd = new System.Windows.Forms.Button();
            this.buttonFutureEnd = new System.Windows.Forms.Button();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.labelMin = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button7Day = new System.Windows.Forms.Button();
            this.button1Year = new System.Windows.Forms.Button();
            this.button12Hour = new System.Windows.Forms.Button();
            this.button6Hour = new System.Windows.Forms.Button();
            this.button30Min = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.CustomFormat = "yyyy年MM月dd日(dddd) HH時mm分";
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new System.Drawing.Point(0, 67);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new System.Drawing.Size(205, 19);
            this.dateTimePickerBegin.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dateTimePickerBegin, "指定した日時から表示します");
            this.dateTimePickerBegin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerBeginEnd_KeyDown);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "yyyy年MM月dd日(dddd) HH時mm分";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(211, 67);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(207, 19);
            this.dateTimePickerEnd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.dateTimePickerEnd, "指定した日時まで表示します");
            this.dateTimePickerEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerBeginEnd_KeyDown);
            // 
            // buttonAllSpan
            // 
            this.buttonAllSpan.Location = new System.Drawing.Point(125, 35);
            this.buttonAllSpan.Name = "buttonAllSpan";
            this.buttonAllSpan.Size = new System.Drawing.Size(62, 23);
            this.buttonAllSpan.TabIndex = 4;
            this.buttonAllSpan.Text = "全読込み";
            this.buttonAllSpan.UseVisualStyleBackColor = true;
            this.buttonAllSpan.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 119);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(792, 424);
            this.chart1.TabIndex = 5;
            this.chart1.Text = "chart1";
            this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
            this.chart1.MouseEnter += new System.EventHandler(this.chart1_MouseEnter);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.メニューはまだ作っていませんToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // メニューはまだ作っていませんToolStripMenuItem
            // 
            this.メニューはまだ作っていませんToolStripMenuItem.Name = "メニューはまだ作っていませんToolStripMenuItem";
            this.メニューはまだ作っていませんToolStripMenuItem.Size = new System.Drawing.Size(148, 20);
            this.メニューはまだ作っていませんToolStripMenuItem.Text = "メニューはまだ作っていません";
            // 
            // buttonReadRangeAndDraw
            // 
            this.buttonReadRangeAndDraw.Location = new System.Drawing.Point(424, 65);
            this.buttonReadRangeAndDraw.Name = "buttonReadRangeAndDraw";
            this.buttonReadRangeAndDraw.Size = new System.Drawing.Size(66, 23);
            this.buttonReadRangeAndDraw.TabIndex = 4;
            this.buttonReadRangeAndDraw.Text = "指定範囲";
            this.buttonReadRangeAndDraw.UseVisualStyleBackColor = true;
            this.buttonReadRangeAndDraw.Click += new System.EventHandler(this.buttonReadDBAndDrawChart_Click);
            // 
            // button1Day
            // 
            this.button1Day.Location = new System.Drawing.Point(393, 35);
            this.button1Day.Name = "button1Day";
            this.button1Day.Size = new System.Drawing.Size(62, 23);
            this.button1Day.TabIndex = 7;
            this.button1Day.Text = "1日間";
            this.button1Day.UseVisualStyleBackColor = true;
            this.button1Day.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button1Hour
            // 
            this.button1Hour.Location = new System.Drawing.Point(594, 35);
            this.button1Hour.Name = "button1Hour";
            this.button1Hour.Size = new System.Drawing.Size(62, 23);
            this.button1Hour.TabIndex = 8;
            this.button1Hour.Text = "1時間";
            this.button1Hour.UseVisualStyleBackColor = true;
            this.button1Hour.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button1Month
            // 
            this.button1Month.Location = new System.Drawing.Point(259, 35);
            this.button1Month.Name = "button1Month";
            this.button1Month.Size = new System.Drawing.Size(62, 23);
            this.button1Month.TabIndex = 7;
            this.button1Month.Text = "1月間";
            this.button1Month.UseVisualStyleBackColor = true;
            this.button1Month.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // comboBoxKind
            // 
            this.comboBoxKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKind.FormattingEnabled = true;
            this.comboBoxKind.Location = new System.Drawing.Point(530, 67);
            this.comboBoxKind.Name = "comboBoxKind";
            this.comboBoxKind.Size = new System.Drawing.Size(85, 20);
            this.comboBoxKind.TabIndex = 12;
            this.toolTip1.SetToolTip(this.comboBoxKind, "表示する情報を選びます");
            this.comboBoxKind.SelectedIndexChanged += new System.EventHandler(this.comboBoxKind_SelectedIndexChanged);
            // 
            // button10Min
            // 
            this.button10Min.Location = new System.Drawing.Point(728, 35);
            this.button10Min.Name = "button10Min";
            this.button10Min.Size = new System.Drawing.Size(62, 23);
            this.button10Min.TabIndex = 8;
            this.button10Min.Text = "10分間";
            this.button10Min.UseVisualStyleBackColor = true;
            this.button10Min.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // checkBoxAutoUpdate
            // 
            this.checkBoxAutoUpdate.AutoSize = true;
            this.checkBoxAutoUpdate.Location = new System.Drawing.Point(621, 69);
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.Size = new System.Drawing.Size(72, 16);
            this.checkBoxAutoUpdate.TabIndex = 13;
            this.checkBoxAutoUpdate.Text = "自動更新";
            this.toolTip1.SetToolTip(this.checkBoxAutoUpdate, "約1分周期で更新します");
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = true;
            this.checkBoxAutoUpdate.CheckedChanged += new System.EventHandler(this.checkBoxAutoUpdateOrScroll_CheckedChanged);
            // 
            // checkBoxAutoScroll
            // 
            this.checkBoxAutoScroll.AutoSize = true;
            this.checkBoxAutoScroll.Location = new System.Drawing.Point(696, 69);
            this.checkBoxAutoScroll.Name = "checkBoxAutoScroll";
            this.checkBoxAutoScroll.Size = new System.Drawing.Size(94, 16);
            this.checkBoxAutoScroll.TabIndex = 14;
            this.checkBoxAutoScroll.Text = "自動スクロール";
            this.toolTip1.SetToolTip(this.checkBoxAutoScroll, "自動更新をした時に、グラフ全体をスクロールします");
            this.checkBoxAutoScroll.UseVisualStyleBackColor = true;
            this.checkBoxAutoScroll.CheckedChanged += new System.EventHandler(this.checkBoxAutoUpdateOrScroll_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonZoomDown
            // 
            this.buttonZoomDown.AutoSize = true;
            this.buttonZoomDown.Location = new System.Drawing.Point(332, 119);
            this.buttonZoomDown.Name = "buttonZoomDown";
            this.buttonZoomDown.Size = new System.Drawing.Size(75, 22);
            this.buttonZoomDown.TabIndex = 11;
            this.buttonZoomDown.Text = "Zoom Down";
            this.buttonZoomDown.UseVisualStyleBackColor = true;
            this.buttonZoomDown.Click += new System.EventHandler(this.buttonZoomUpDown_Click);
            // 
            // buttonFutureSkip
            // 
            this.buttonFutureSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFutureSkip.Location = new System.Drawing.Point(696, 92);
            this.buttonFutureSkip.Name = "buttonFutureSkip";
            this.buttonFutureSkip.Size = new System.Drawing.Size(45, 22);
            this.buttonFutureSkip.TabIndex = 10;
            this.buttonFutureSkip.Text = ">>";
            this.buttonFutureSkip.UseVisualStyleBackColor = true;
            this.buttonFutureSkip.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonPastSkip
            // 
            this.buttonPastSkip.AutoSize = true;
            this.buttonPastSkip.Location = new System.Drawing.Point(51, 92);
            this.buttonPastSkip.Name = "buttonPastSkip";
            this.buttonPastSkip.Size = new System.Drawing.Size(45, 22);
            this.buttonPastSkip.TabIndex = 9;
            this.buttonPastSkip.Text = "<<";
            this.buttonPastSkip.UseVisualStyleBackColor = true;
            this.buttonPastSkip.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonZoomUp
            // 
            this.buttonZoomUp.AutoSize = true;
            this.buttonZoomUp.Location = new System.Drawing.Point(250, 119);
            this.buttonZoomUp.Name = "buttonZoomUp";
            this.buttonZoomUp.Size = new System.Drawing.Size(61, 22);
            this.buttonZoomUp.TabIndex = 11;
            this.buttonZoomUp.Text = "Zoom Up";
            this.buttonZoomUp.UseVisualStyleBackColor = true;
            this.buttonZoomUp.Click += new System.EventHandler(this.buttonZoomUpDown_Click);
            // 
            // buttonPast
            // 
            this.buttonPast.Location = new System.Drawing.Point(102, 92);
            this.buttonPast.Name = "buttonPast";
            this.buttonPast.Size = new System.Drawing.Size(45, 22);
            this.buttonPast.TabIndex = 16;
            this.buttonPast.Text = "<";
            this.buttonPast.UseVisualStyleBackColor = true;
            this.buttonPast.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonFuture
            // 
            this.buttonFuture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFuture.Location = new System.Drawing.Point(645, 92);
            this.buttonFuture.Name = "buttonFuture";
            this.buttonFuture.Size = new System.Drawing.Size(45, 22);
            this.buttonFuture.TabIndex = 17;
            this.buttonFuture.Text = ">";
            this.buttonFuture.UseVisualStyleBackColor = true;
            this.buttonFuture.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonPastEnd
            // 
            this.buttonPastEnd.Location = new System.Drawing.Point(0, 92);
            this.buttonPastEnd.Name = "buttonPastEnd";
            this.buttonPastEnd.Size = new System.Drawing.Size(45, 22);
            this.buttonPastEnd.TabIndex = 18;
            this.buttonPastEnd.Text = "|<<";
            this.buttonPastEnd.UseVisualStyleBackColor = true;
            this.buttonPastEnd.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonFutureEnd
            // 
            this.buttonFutureEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFutureEnd.Location = new System.Drawing.Point(747, 92);
            this.buttonFutureEnd.Name = "buttonFutureEnd";
            this.buttonFutureEnd.Size = new System.Drawing.Size(45, 22);
            this.buttonFutureEnd.TabIndex = 19;
            this.buttonFutureEnd.Text = ">>|";
            this.buttonFutureEnd.UseVisualStyleBackColor = true;
            this.buttonFutureEnd.Click += new System.EventHandler(this.buttonLeftRight_Click);
            // 
            // buttonConfig
            // 
            this.buttonConfig.Location = new System.Drawing.Point(8, 35);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(45, 23);
            this.buttonConfig.TabIndex = 20;
            this.buttonConfig.Text = "設定";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(193, 97);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(29, 12);
            this.labelMin.TabIndex = 21;
            this.labelMin.Text = "期間";
            // 
            // button7Day
            // 
            this.button7Day.Location = new System.Drawing.Point(326, 35);
            this.button7Day.Name = "button7Day";
            this.button7Day.Size = new System.Drawing.Size(62, 23);
            this.button7Day.TabIndex = 7;
            this.button7Day.Text = "7日間";
            this.button7Day.UseVisualStyleBackColor = true;
            this.button7Day.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button1Year
            // 
            this.button1Year.Location = new System.Drawing.Point(192, 35);
            this.button1Year.Name = "button1Year";
            this.button1Year.Size = new System.Drawing.Size(62, 23);
            this.button1Year.TabIndex = 7;
            this.button1Year.Text = "1年間";
            this.button1Year.UseVisualStyleBackColor = true;
            this.button1Year.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button12Hour
            // 
            this.button12Hour.Location = new System.Drawing.Point(460, 35);
            this.button12Hour.Name = "button12Hour";
            this.button12Hour.Size = new System.Drawing.Size(62, 23);
            this.button12Hour.TabIndex = 8;
            this.button12Hour.Text = "12時間";
            this.button12Hour.UseVisualStyleBackColor = true;
            this.button12Hour.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button6Hour
            // 
            this.button6Hour.Location = new System.Drawing.Point(527, 35);
            this.button6Hour.Name = "button6Hour";
            this.button6Hour.Size = new System.Drawing.Size(62, 23);
            this.button6Hour.TabIndex = 8;
            this.button6Hour.Text = "6時間";
            this.button6Hour.UseVisualStyleBackColor = true;
            this.button6Hour.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // button30Min
            // 
            this.button30Min.Location = new System.Drawing.Point(661, 35);
            this.button30Min.Name = "button30Min";
            this.button30Min.Size = new System.Drawing.Size(62, 23);
            this.button30Min.TabIndex = 8;
            this.button30Min.Text = "30分間";
            this.button30Min.UseVisualStyleBackColor = true;
            this.button30Min.Click += new System.EventHandler(this.buttonRangeDraw_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(59, 35);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(45, 23);
            this.buttonPrint.TabIndex = 22;
            this.buttonPrint.Text = "印刷";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 543);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.buttonConfig);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.buttonFutureEnd);
            this.Controls.Add(this.buttonPastEnd);
            this.Controls.Add(this.buttonFuture);
            this.Controls.Add(this.buttonPast);
            this.Controls.Add(this.checkBoxAutoScroll);
            this.Controls.Add(this.checkBoxAutoUpdate);
            this.Controls.Add(this.comboBoxKind);
            this.Controls.Add(this.buttonZoomDown);
            this.Controls.Add(this.buttonZoomUp);
            this.Controls.Add(this.buttonFutureSkip);
            this.Controls.Add(this.buttonPastSkip);
            this.Controls.Add(this.button30Min);
            this.Controls.Add(this.button10Min);
            this.Controls.Add(this.button12Hour);
            this.Controls.Add(this.button6Hour);
            this.Controls.Add(this.button1Hour);
            this.Controls.Add(this.button1Year);
            this.Controls.Add(this.button1Month);
            this.Controls.Add(this.button7Day);
            this.Controls.Add(this.button1Day);
            this.Controls.Add(this.buttonReadRangeAndDraw);
            this.Controls.Add(this.buttonAllSpan);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 570);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAllSpan;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem メニューはまだ作っていませんToolStripMenuItem;
        private System.Windows.Forms.Button buttonReadRangeAndDraw;
        internal System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        internal System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Button button1Day;
        private System.Windows.Forms.Button button1Hour;
        private System.Windows.Forms.Button button1Month;
        private System.Windows.Forms.Button button1Year;
        private System.Windows.Forms.ComboBox comboBoxKind;
        private System.Windows.Forms.Button button10Min;
        private System.Windows.Forms.CheckBox checkBoxAutoUpdate;
        private System.Windows.Forms.CheckBox checkBoxAutoScroll;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonZoomUp;
        private System.Windows.Forms.Button buttonZoomDown;
        private System.Windows.Forms.Button buttonFuture;
        private System.Windows.Forms.Button buttonPast;
        private System.Windows.Forms.Button buttonFutureSkip;
        private System.Windows.Forms.Button buttonPastSkip;
        private System.Windows.Forms.Button buttonPastEnd;
        private System.Windows.Forms.Button buttonFutureEnd;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Button button30Min;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button6Hour;
        private System.Windows.Forms.Button button7Day;
        private System.Windows.Forms.Button button12Hour;
        private System.Windows.Forms.Button buttonPrint;
    }
}
