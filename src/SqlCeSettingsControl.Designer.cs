namespace MimeMex.ReceiveTradeTask.Sqlce
{
    using System.Windows.Forms;
    partial class SqlCeSettingsControl
    {
        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlCeSettingsControl));
            this.lblSelectDatabase = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblDataSaveDays = new System.Windows.Forms.Label();
            this.numDataSaveDays = new System.Windows.Forms.NumericUpDown();
            this.lblDay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numDataSaveDays)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectDatabase
            // 
            resources.ApplyResources(this.lblSelectDatabase, "lblSelectDatabase");
            this.lblSelectDatabase.Name = "lblSelectDatabase";
            // 
            // txtDatabase
            // 
            resources.ApplyResources(this.txtDatabase, "txtDatabase");
            this.txtDatabase.BackColor = System.Drawing.SystemColors.Window;
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.ReadOnly = true;
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblDataSaveDays
            // 
            resources.ApplyResources(this.lblDataSaveDays, "lblDataSaveDays");
            this.lblDataSaveDays.Name = "lblDataSaveDays";
            // 
            // numDataSaveDays
            // 
            resources.ApplyResources(this.numDataSaveDays, "numDataSaveDays");
            this.numDataSaveDays.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numDataSaveDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDataSaveDays.Name = "numDataSaveDays";
            this.numDataSaveDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lblDay
            // 
            resources.ApplyResources(this.lblDay, "lblDay");
            this.lblDay.Name = "lblDay";
            // 
            // SqlCeSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.numDataSaveDays);
            this.Controls.Add(this.lblDataSaveDays);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.lblSelectDatabase);
            this.Name = "SqlCeSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.numDataSaveDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSelectDatabase;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnTest;
        private Label lblDataSaveDays;
        private NumericUpDown numDataSaveDays;
        private Label lblDay;
    }
}
