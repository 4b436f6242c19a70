// Stand-in for the host's contract assemblies: what a plug-in implements (IDBComponent, the
// settings page) and the types the host hands to it. Only the members the plug-in uses are here.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MimeMex.ReceiveTradeTask.Interface;
using MT.Common.AgentParams;
using MTStdDataExchange.Entity;
using PRIRONOR.Framework.Configuration;

namespace MimeMex.ReceiveTradeTask.Interface
{
    public enum ErrorCodeEnum
    {
        UnknownError,
        SaveError
    }

    public class ReceiveTradeException : Exception
    {
        public ReceiveTradeException(string message, ErrorCodeEnum errorCode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public ErrorCodeEnum ErrorCode { get; private set; }
    }
}

namespace MimeMex.ReceiveTradeTask.Interface.DBComponent
{
    public interface IDBComponent
    {
        bool Used { get; }
        void Init(string file);
        bool SaveData(MTStdScaleInfo scale, MT_CMD_A046 data, out ReceiveTradeException exception);
        bool OutputData(MTStdScaleInfo scale, out MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception);
        bool OutputData(List<MTStdScaleInfo> scales, out Dictionary<string, MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception);
        bool DeleteData(MTStdScaleInfo scale, MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception);
        bool DeleteData(List<MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception);
    }

    public abstract class AbstractDBComponent : IDBComponent
    {
        public string ConfigFile { get; set; }
        public bool Used { get; set; }
        public string DBType { get; set; }

        public virtual void Init(string file)
        {
            ConfigFile = file;
        }

        public abstract bool SaveData(MTStdScaleInfo scale, MT_CMD_A046 data, out ReceiveTradeException exception);
        public abstract bool OutputData(MTStdScaleInfo scale, out MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception);
        public abstract bool OutputData(List<MTStdScaleInfo> scales, out Dictionary<string, MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception);
        public abstract bool DeleteData(MTStdScaleInfo scale, MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception);
        public abstract bool DeleteData(List<MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception);
    }
}

namespace MimeMex.ReceiveTradeTask.Interface.SettingComponent
{
    /// <summary>
    /// A plug-in's page in the host's settings window, shown under PreviousMenu as MenuName.
    /// </summary>
    public abstract class ReceiveTradeSettings : UserControl
    {
        public string MenuName { get; set; }
        public string PreviousMenu { get; set; }
        public string ConfigFile { get; set; }

        public virtual void Init(string file)
        {
            ConfigFile = file;
        }

        public abstract void LoadSettings();
        public abstract void SaveSettings();
    }
}

namespace MimeMex.ReceiveTradeTask.Settings
{
    public class DatabaseSettings
    {
        [ConfigProperty]
        public string Name { get; set; }

        [ConfigProperty]
        public bool Used { get; set; }
    }
}
