/*
 * Database settings tied to the ReceiveTrade section's DatabaseSetting element, adding a retention
 * period in days to the inherited settings.
 */
using PRIRONOR.Framework.Configuration;
using MimeMex.ReceiveTradeTask.Settings;

namespace MimeMex.ReceiveTradeTask.Sqlce
{
    /// <summary>
    /// 用于存储销售明细数据的数据库设置
    /// </summary>
    [ConfigSectionName("ReceiveTrade")]
    [ConfigElementName("DatabaseSetting")]
    public class SqlCeSettings : DatabaseSettings
    {
        public SqlCeSettings()
        {
            Name = "Default Database Setting";
            Used = true;

            // Retention defaults to 30 days; Name and Used come from DatabaseSettings.
            DataSaveDays = 30;
        }

        /// <summary>
        /// 数据保留天数
        /// </summary>
        [ConfigProperty]
        public int DataSaveDays { get; set; }
    }
}
