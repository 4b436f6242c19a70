using System;
using System.IO;
using MimeMex.ReceiveTradeTask.Interface;
using MT.Common.AgentParams;
using MTStdDataExchange.Entity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MimeMex.ReceiveTradeTask.Sqlce.Tests
{
    public class SqlceTests
    {
        private static TradeDetail Item(string flowNo, int ticketNo, DateTime time)
        {
            return new TradeDetail
            {
                FlowNo = flowNo, IPPoint = "127.0.0.1", ScaleNo = 1, TicketNo = ticketNo, SubNo = 1, TradeTime = time, PrintTime = time,
                PluNo = 7, PluName = "Apples", ArticleNo = "A7", UnitPrice = 2.5m, Weight = 1.2m, TotalPrice = 3m,
                SubShopNo = "S1", StorageNo = "W1", StringBak1 = "", StringBak2 = "", StringBak3 = ""
            };
        }

        private static MT_CMD_A046 Receipt(string flowNo, int ticketNo, DateTime time)
        {
            return new MT_CMD_A046
            {
                Details = new[] { Item(flowNo + "-1", ticketNo, time), Item(flowNo + "-2", ticketNo, time) },
                Total = new TradeTotal
                {
                    FlowNo = flowNo, IPPoint = "127.0.0.1", ScaleNo = 1, TicketNo = ticketNo, SubNo = 3, TradeTime = time, TotalSum = 6m,
                    CardNo = "", StringBak1 = "", StringBak2 = "", StringBak3 = ""
                }
            };
        }

        [Fact]
        public void SavedReceiptIsOutput()
        {
            var sqlce = new Sqlce();
            sqlce.Init(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config"));
            Assert.True(sqlce.Used);
            var scale = new MTStdScaleInfo { ScaleID = 1, DeviceID = "1" };
            var flowNo = Guid.NewGuid().ToString();
            var ticketNo = new Random().Next();
            var time = new DateTime(2026, 12, 14, 9, 30, 15, 250);
            ReceiveTradeException error;

            Assert.True(sqlce.SaveData(scale, Receipt(flowNo, ticketNo, time), out error), error?.ToString());
            MT_CMD_Data<MT_CMD_A046> trades;
            Assert.True(sqlce.OutputData(scale, out trades, out error), error?.ToString());

            var trade = Assert.Single(trades.Items, t => t.Total.FlowNo == flowNo);
            Assert.Equal(2, trade.Details.Length);
            Assert.Equal(ticketNo, trade.TicketNo);
            Assert.Equal(6m, trade.Total.TotalSum);
            Assert.Equal(time, trade.Total.TradeTime);
        }
    }
}
