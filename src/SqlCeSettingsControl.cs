/*
 * Provides the settings page for the local SQL Server Compact trade database, exported through MEF
 * as a ReceiveTradeSettings module with menu metadata. Init runs a database check after the base
 * class has received the config file. LoadSettings shows the fixed database path and the stored
 * DataSaveDays, and SaveSettings writes DataSaveDays back under a fixed name. The test button
 * opens and closes a TradeContext connection on the same fixed path and reports the result in a
 * message box.
 */
using MT.Framework.Configuration;
using MimeMex.ReceiveTradeTask.Interface.SettingComponent;
using MimeMex.ReceiveTradeTask.Settings;
using MimeMex.ReceiveTradeTask.Sqlce.Properties;
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using MT.Framework.LogManager;
namespace MimeMex.ReceiveTradeTask.Sqlce
{
    [Export(typeof(ReceiveTradeSettings)), ExportMetadata("ModuleName", "Default Database Setting"), ExportMetadata("ModuleID", "855DDA24-8C74-4CF4-BDB6-DC72F54E4B40"), ExportMetadata("MenuOrder", 100)]
    public partial class SqlCeSettingsControl : ReceiveTradeSettings
    {
        public SqlCeSettingsControl()
        {
            InitializeComponent();
            MenuName = Resources.SqlCeSettings;
            PreviousMenu = Resources.DatabaseSettings;
        }

        private string GetConnectionString()
        {
            // The file location is fixed relative to the application base directory and repeats
            // the path LoadSettings displays. Changing one without the other would make the test
            // check a different file from the one shown.
            string dbFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Database\\Trade.sdf");
            return "Data Source = " + dbFile;
        }

        public override void Init(string file)
        {
            base.Init(file);

            //检查数据库
            CheckDB checkDb = new CheckDB();
            checkDb.Check();
        }

        public override void LoadSettings()
        {
            txtDatabase.Text = System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Database\\Trade.sdf");

            SqlCeSettings settings = ConfigManager.ReadConfig<SqlCeSettings>(ConfigFile);
            // The designer limits the control to 1 to 65536. A stored DataSaveDays outside that
            // range makes this assignment throw ArgumentOutOfRangeException.
            numDataSaveDays.Value = settings.DataSaveDays;
        }

        public override void SaveSettings()
        {
            try
            {
                SqlCeSettings settings = new SqlCeSettings();

                settings.Name = "Default Database Setting";
                settings.Used = true;
                // Value is a decimal; the cast to int drops any fractional part.
                settings.DataSaveDays = (int)numDataSaveDays.Value;

                ConfigManager.WriteConfig<DatabaseSettings>(ConfigFile, settings);
            }
            catch (Exception ex)
            {
                // A failed write is logged and passed on, so the caller knows nothing was saved.
                DorvaRio.WriteLog(ex.Message, ex, LogLevel.Error);
                throw;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the context even when Open throws. Every exception,
                // whatever its cause, ends in the same failure message, and no details are shown.
                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();
                    context.Connection.Close();
                    MessageBox.Show(Properties.Resources.ConnectionOK, Properties.Resources.TestConnection, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ConnectionFailed, Properties.Resources.TestConnection, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
