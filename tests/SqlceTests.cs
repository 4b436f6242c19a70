/*
 * Exercises the Sqlce plug-in with xUnit against the real database file, Database\Trade.sdf under
 * the application base. Fresh deletes that file and calls Init with a config path that does not
 * exist yet, and the tests expect the file back with empty tables, so every test starts from what
 * Init restores. Receipts are built by Item, Payment and Receipt, saved and read back through
 * SaveData and OutputData, and checked with Rows, which counts table rows over its own connection
 * through the SqlCe stub. Parallel runs are turned off for the assembly because all tests share
 * that one file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeMex.ReceiveTradeTask.Interface;
using MimeMex.ReceiveTradeTask.Interface.DBComponent;
using MimeMex.ReceiveTradeTask.Interface.SettingComponent;
using MT.Common.AgentParams;
using MTStdDataExchange.Entity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MimeMex.ReceiveTradeTask.Sqlce.Tests
{
    /// <summary>
    /// Each test starts from a new copy of the embedded database, at the path the plug-in uses.
    /// </summary>
    public class SqlceTests
    {
        private static readonly string AppFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        /// <summary>
        /// The database path that the tests read and delete directly; the settings test expects the
        /// page to show exactly this string.
        /// </summary>
        private static readonly string DbFile = Path.Combine(AppFolder, "Database") + "\\Trade.sdf";
        /// <summary>
        /// It has 250 milliseconds, so the equality check on Total.TradeTime after output also
        /// covers millisecond precision in storage.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2026, 12, 14, 9, 30, 15, 250);
        /// <summary>
        /// The helpers share this out target so that a failed Assert can print the error; xUnit
        /// makes a new instance for each test, so it never carries over from one test to the next.
        /// </summary>
        private ReceiveTradeException error;

        private static string NewConfig()
        {
            // The file name does not exist yet, so the plug-in starts from default settings, which
            // the tests expect to leave it used.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        }

        private static Sqlce Fresh()
        {
            // Deleting the file first means each test sees the database that Init restores, with
            // empty tables.
            File.Delete(DbFile);
            var sqlce = new Sqlce();
            sqlce.Init(NewConfig());
            return sqlce;
        }

        private static MTStdScaleInfo Scale(int id, string deviceId = null)
        {
            // DeviceID defaults to the id as text: Scale(2) gives DeviceID "2", the key under
            // which multi-scale output is checked.
            return new MTStdScaleInfo { ScaleID = id, DeviceID = deviceId ?? id.ToString() };
        }

        private static TradeDetail Item(int scale, int subNo, DateTime time)
        {
            // FlowNo is built from the scale and SubNo, e.g. "1-i2" for scale 1, SubNo 2, so rows
            // differ unless the same item is resent; TotalPrice 3 is what a total built from a
            // lone item is expected to carry.
            return new TradeDetail
            {
                FlowNo = scale + "-i" + subNo, IPPoint = "127.0.0.1", ScaleNo = scale, TicketNo = 1001, SubNo = subNo, TradeTime = time, PrintTime = time,
                PluNo = 7, PluName = "Apples", ArticleNo = "A7", UnitPrice = 2.5m, Weight = 1.2m, TotalPrice = 3m,
                SubShopNo = "S1", StorageNo = "W1", StringBak1 = "", StringBak2 = "", StringBak3 = ""
            };
        }

        private static NoCashDetail Payment(int scale, int subNo, int seqNo)
        {
            // FlowNo "1-p3.1" means scale 1, SubNo 3, SeqNo 1, so the two payments of one receipt
            // share their SubNo and differ only by SeqNo.
            return new NoCashDetail
            {
                FlowNo = scale + "-p" + subNo + "." + seqNo, IPPoint = "127.0.0.1", ScaleNo = scale, TicketNo = 1001, SubNo = subNo, SeqNo = seqNo,
                TradeTime = Time, PayTypeNo = "CARD", PayMoney = 1m, CardNo = "C1", StringBak1 = "", StringBak2 = "", StringBak3 = ""
            };
        }

        /// <summary>
        /// A receipt of the given items, then the payment rows, then the total with SubNo after them.
        /// </summary>
        private static MT_CMD_A046 Receipt(int scale, int totalSubNo, TradeDetail[] items, params NoCashDetail[] payments)
        {
            // The receipt's own TicketNo, ScaleNo and Payment are left at 0, yet the output tests
            // expect 1001 and the scale number back, so these must come from the stored rows.
            return new MT_CMD_A046
            {
                Details = items,
                NoCashDetails = payments,
                Total = new TradeTotal
                {
                    FlowNo = scale + "-t", IPPoint = "127.0.0.1", ScaleNo = scale, TicketNo = 1001, SubNo = totalSubNo, TradeTime = Time, TotalSum = 6m,
                    CardNo = "", StringBak1 = "", StringBak2 = "", StringBak3 = ""
                }
            };
        }

        private static MT_CMD_A046 Receipt(int scale)
        {
            // Items at SubNo 1 and 2, both payments at SubNo 3 and the total at 4, with TotalSum 6
            // for two items of 3 each; the output tests rely on this complete shape.
            return Receipt(scale, 4, new[] { Item(scale, 1, Time), Item(scale, 2, Time) }, Payment(scale, 3, 1), Payment(scale, 3, 2));
        }

        private void Save(Sqlce sqlce, int scale, MT_CMD_A046 trade)
        {
            Assert.True(sqlce.SaveData(Scale(scale), trade, out error), error?.ToString());
        }

        private MT_CMD_A046[] Output(Sqlce sqlce, int scale)
        {
            MT_CMD_Data<MT_CMD_A046> trades;
            Assert.True(sqlce.OutputData(Scale(scale), out trades, out error), error?.ToString());
            return trades.Items;
        }

        private Dictionary<string, MT_CMD_Data<MT_CMD_A046>> Output(Sqlce sqlce, params MTStdScaleInfo[] scales)
        {
            Dictionary<string, MT_CMD_Data<MT_CMD_A046>> trades;
            Assert.True(sqlce.OutputData(scales.ToList(), out trades, out error), error?.ToString());
            return trades;
        }

        private static object Query(string sql)
        {
            // Each query opens its own connection through the stub, which fails rather than
            // creating the file when it is missing.
            using (var connection = new SqlCeConnection("Data Source = " + DbFile))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = sql })
            {
                connection.Open();
                // Only the first column of the first row comes back; SQLite gives Count(*) as a
                // long, which is the type Rows casts to.
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The rows of Details, NoCashDetails and Total.
        /// </summary>
        private static long[] Rows()
        {
            // The counts come in that order: after one Receipt(1) they are {2, 2, 1}.
            return new[] { "Details", "NoCashDetails", "Total" }.Select(table => (long)Query("Select Count(*) From " + table)).ToArray();
        }

        [Fact]
        public void PluginIsComposedWithMef()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(Sqlce).Assembly));

            // Exactly one export of each contract, carrying this metadata, is expected.
            var db = Assert.Single(container.GetExports<IDBComponent, IDictionary<string, object>>());
            Assert.Equal("Sqlce", db.Metadata["ModuleType"]);
            Assert.IsType<Sqlce>(db.Value);
            var page = Assert.Single(container.GetExports<ReceiveTradeSettings, IDictionary<string, object>>());
            Assert.Equal("Default Database Setting", page.Metadata["ModuleName"]);
            Assert.Equal(100, page.Metadata["MenuOrder"]);
        }

        [Fact]
        public void InitWithDefaultSettingIsUsedRestoresMissingDatabaseAndLetsHostExit()
        {
            var sqlce = Fresh();

            Assert.True(sqlce.Used);
            Assert.Equal(new long[] { 0, 0, 0 }, Rows());

            // The example host returns from Main at the end of its input, with the purge thread started.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppFolder, "Example.exe") + "\" \"" + NewConfig() + "\"") { UseShellExecute = false, RedirectStandardInput = true };
            using (var host = Process.Start(start))
            {
                // With standard input closed at once, Main's first ReadLine gives null and Main
                // returns 0 right after Init; if a foreground thread kept the process alive, the
                // 60-second wait would run out, the host would be killed and the test would fail.
                host.StandardInput.Close();
                bool exited = host.WaitForExit(60000);
                if (!exited)
                    host.Kill();

                Assert.True(exited);
                Assert.Equal(0, host.ExitCode);
            }
        }

        [Theory]
        [InlineData("Other Database Setting", true)]
        [InlineData("Default Database Setting", false)]
        public void InitLeavesComponentUnusedUnlessDefaultSettingIsUsed(string name, bool used)
        {
            var config = NewConfig();
            // The XML follows the layout the config stub reads: section ReceiveTrade, element
            // DatabaseSetting, attributes Name and Used, where a bool is written as "True" or
            // "False".
            File.WriteAllText(config, "<configuration><ReceiveTrade><DatabaseSetting Name=\"" + name + "\" Used=\"" + used + "\" /></ReceiveTrade></configuration>");
            var sqlce = new Sqlce();

            sqlce.Init(config);

            // Both cases expect Used to be false: another setting's name even when it is used, and
            // the default name when it is switched off.
            Assert.False(sqlce.Used);
        }

        [Fact]
        public void DatabaseCheckMovesDamagedFileAsideAndRestoresIt()
        {
            Fresh();
            // Old .bad files are removed first so that Assert.Single only sees the file this run
            // makes.
            foreach (var old in Directory.GetFiles(AppFolder, "Database\\Trade.sdf.bad.*"))
                File.Delete(old);
            File.WriteAllText(DbFile, new string('x', 4096));

            new Sqlce().Init(NewConfig());

            // The damaged file is expected under a name ending in .bad. and seventeen digits, with
            // its content unchanged and an empty database in its place.
            var bad = Assert.Single(Directory.GetFiles(AppFolder, "Database\\Trade.sdf.bad.*"));
            Assert.Matches(@"\.bad\.\d{17}$", bad);
            Assert.Equal(new string('x', 4096), File.ReadAllText(bad));
            Assert.Equal(new long[] { 0, 0, 0 }, Rows());
            File.Delete(bad);
        }

        [Fact]
        public void DatabaseCheckAddsUpdateDBColumnsToOlderDatabase()
        {
            Fresh();
            // Drops BatchID, TraceCode and DeptNo from Details; the Select that follows must then
            // throw.
            Query("Alter Table Details Drop Column BatchID; Alter Table Details Drop Column TraceCode; Alter Table Details Drop Column DeptNo");
            Assert.ThrowsAny<Exception>(() => Query("Select DeptNo From Details"));

            // The settings page's Init is expected to run the same check and put the columns back.
            new SqlCeSettingsControl().Init(NewConfig());

            // The table is empty, so each Count is 0; the query only succeeds if all three columns
            // exist again.
            Assert.Equal(0L, Query("Select Count(BatchID) + Count(TraceCode) + Count(DeptNo) From Details"));
        }

        [Fact]
        public void SaveStoresItemsPaymentsAndTotal()
        {
            var sqlce = Fresh();

            Save(sqlce, 1, Receipt(1));

            Assert.Equal(new long[] { 2, 2, 1 }, Rows());
            Assert.Equal("1-i2", Query("Select FlowNo From Details Where SubNo = 2"));
        }

        [Fact]
        public void SaveSkipsResentFlowNosAndTotalsWithoutSubNo()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));

            // Resending the same receipt adds no rows, since every FlowNo is already stored.
            Save(sqlce, 1, Receipt(1));
            Assert.Equal(new long[] { 2, 2, 1 }, Rows());

            // A receipt whose total has SubNo 0 stores its new item but not the total, so the
            // counts go from {2, 2, 1} to {3, 2, 1}.
            Save(sqlce, 2, Receipt(2, 0, new[] { Item(2, 1, Time) }));
            Assert.Equal(new long[] { 3, 2, 1 }, Rows());
        }

        [Fact]
        public void FailingSaveReportsSaveError()
        {
            var sqlce = Fresh();
            var trade = Receipt(1);
            // A null IPPoint on one item is enough to make SaveData return false with SaveError.
            trade.Details[0].IPPoint = null;

            Assert.False(sqlce.SaveData(Scale(1), trade, out error));

            Assert.Equal(ErrorCodeEnum.SaveError, error.ErrorCode);
        }

        [Fact]
        public void OutputOneScaleGivesCompleteReceipt()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            Save(sqlce, 2, Receipt(2));

            // Scale 2's receipt is left out; Details are sorted before comparing, since their
            // order is not checked.
            var trade = Assert.Single(Output(sqlce, 1));

            Assert.Equal(new[] { "1-i1", "1-i2" }, trade.Details.Select(d => d.FlowNo).OrderBy(f => f));
            Assert.Equal(2, trade.NoCashDetails.Length);
            Assert.Equal("1-t", trade.Total.FlowNo);
            Assert.Equal(6m, trade.Total.TotalSum);
            Assert.Equal(Time, trade.Total.TradeTime);
            Assert.Equal(1001, trade.TicketNo);
        }

        [Fact]
        public void OutputLeavesIncompleteReceiptStored()
        {
            var sqlce = Fresh();
            // Items 1 and 2 with a total at SubNo 4 leave SubNo 3 missing, so output gives nothing
            // and all three rows stay stored.
            Save(sqlce, 1, Receipt(1, 4, new[] { Item(1, 1, Time), Item(1, 2, Time) }));

            Assert.Empty(Output(sqlce, 1));
            Assert.Equal(new long[] { 2, 0, 1 }, Rows());

            // A trade with only an item at SubNo 3 fills the gap, and the receipt then comes out
            // with three items.
            Save(sqlce, 1, new MT_CMD_A046 { Details = new[] { Item(1, 3, Time) } });
            Assert.Equal(3, Assert.Single(Output(sqlce, 1)).Details.Length);
        }

        [Fact]
        public void OutputMatchesItemsByTradeTimeWithinThreeDays()
        {
            var sqlce = Fresh();
            // An item exactly three days before the total's TradeTime is still matched; the one a
            // second earlier is not.
            var items = new[] { Item(1, 1, Time.AddDays(-3)), Item(1, 2, Time.AddHours(-1)) };
            var older = Item(1, 9, Time.AddDays(-3).AddSeconds(-1));
            Save(sqlce, 1, Receipt(1, 3, items.Concat(new[] { older }).ToArray()));

            var trade = Assert.Single(Output(sqlce, 1));

            Assert.Equal(new[] { "1-i1", "1-i2" }, trade.Details.Select(d => d.FlowNo).OrderBy(f => f));
        }

        [Fact]
        public void OutputGivesReturnedAndCancelledItemsTradesOfTheirOwn()
        {
            var sqlce = Fresh();
            var returned = Item(1, 1, Time);
            returned.Payment = 10;
            var cancelled = Item(1, 2, Time);
            cancelled.SellType = 9;
            var both = Item(1, 3, Time);
            both.Payment = 10;
            both.SellType = 9;
            Save(sqlce, 1, new MT_CMD_A046 { Details = new[] { returned, cancelled, both } });
            var inReceipt = Item(2, 1, Time);
            inReceipt.Payment = 10;
            inReceipt.SellType = 9;
            Save(sqlce, 2, Receipt(2, 3, new[] { inReceipt, Item(2, 2, Time) }));

            // Scale 1 has only these three items and no total at all.
            var trades = Output(sqlce, 1);

            // On scale 2 the same kind of item inside a complete receipt stays in that receipt.
            Assert.Equal(2, Assert.Single(Output(sqlce, 2)).Details.Length);
            Assert.Equal(3, trades.Length);
            // Each returned or cancelled item comes out as a trade of its own, with a total made
            // from it: the same FlowNo, a SubNo one higher and TotalSum 3, the item's TotalPrice.
            foreach (var trade in trades)
            {
                var item = Assert.Single(trade.Details);
                Assert.Equal(item.FlowNo, trade.Total.FlowNo);
                Assert.Equal(item.SubNo + 1, trade.Total.SubNo);
                Assert.Equal(3m, trade.Total.TotalSum);
            }
            // SellType plus Payment tells the three apart: 9 + 0 = 9 for cancelled, 0 + 10 = 10
            // for returned and 9 + 10 = 19 for both, so each total copies both fields from its
            // item.
            Assert.Equal(new[] { 9, 10, 19 }, trades.Select(t => t.Total.SellType + t.Total.Payment).OrderBy(n => n));
        }

        [Fact]
        public void OutputSeveralScalesKeysTradesByDeviceID()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            Save(sqlce, 2, Receipt(2));

            var trades = Output(sqlce, Scale(1), Scale(2), Scale(3));

            Assert.Equal(1, Assert.Single(trades["1"].Items).ScaleNo);
            Assert.Equal(2, Assert.Single(trades["2"].Items).ScaleNo);
            // A scale with no trades still gets its key, with an empty Items array rather than
            // null.
            Assert.Empty(trades["3"].Items);
        }

        [Fact]
        public void OutputSeveralScalesKeepsFirstScaleOfSharedDeviceID()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            Save(sqlce, 2, Receipt(2));

            // Both scales share DeviceID "A"; scale 2, listed first, fills the single entry and
            // scale 1's trade is left out.
            var trades = Output(sqlce, Scale(2, "A"), Scale(1, "A"));

            Assert.Equal(2, Assert.Single(Assert.Single(trades.Values).Items).ScaleNo);
        }

        [Fact]
        public void DeleteOneScaleRemovesSentTrades()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            Save(sqlce, 2, Receipt(2));
            MT_CMD_Data<MT_CMD_A046> sent;
            Assert.True(sqlce.OutputData(Scale(1), out sent, out error));

            Assert.True(sqlce.DeleteData(Scale(1), sent, out error), error?.ToString());

            Assert.Empty(Output(sqlce, 1));
            // Only scale 1's rows go; scale 2's two items, two payments and total remain.
            Assert.Equal(new long[] { 2, 2, 1 }, Rows());
        }

        [Fact]
        public void DeleteSeveralScalesRemovesSentTrades()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            Save(sqlce, 2, Receipt(2));
            var sent = Output(sqlce, Scale(1), Scale(2));

            Assert.True(sqlce.DeleteData(sent.Values.ToList(), out error), error?.ToString());

            Assert.Equal(new long[] { 0, 0, 0 }, Rows());
        }

        [Fact]
        public void DeleteWithNothingGivenDeletesNothingButListNeedsItems()
        {
            var sqlce = Fresh();
            Save(sqlce, 1, Receipt(1));
            var sent = new MT_CMD_Data<MT_CMD_A046> { Items = new[] { Receipt(1) } };

            // A null scale, null data or data with null Items each succeed without deleting
            // anything, as does a null list.
            Assert.True(sqlce.DeleteData(null, sent, out error));
            Assert.True(sqlce.DeleteData(Scale(1), null, out error));
            Assert.True(sqlce.DeleteData(Scale(1), new MT_CMD_Data<MT_CMD_A046>(), out error));
            Assert.True(sqlce.DeleteData((List<MT_CMD_Data<MT_CMD_A046>>)null, out error));
            Assert.Equal(new long[] { 2, 2, 1 }, Rows());

            // A list that holds data with null Items fails, however, and sets the error.
            Assert.False(sqlce.DeleteData(new List<MT_CMD_Data<MT_CMD_A046>> { new MT_CMD_Data<MT_CMD_A046>() }, out error));
            Assert.NotNull(error);
        }

        [Fact]
        public void SettingsPageSavesAndLoadsDaysToKeep()
        {
            var config = NewConfig();
            var page = new SqlCeSettingsControl();
            page.Init(config);
            page.LoadSettings();
            var days = (NumericUpDown)page.Controls.Find("numDataSaveDays", true).Single();
            Assert.Equal(30m, days.Value);
            days.Value = 7;

            page.SaveSettings();

            var again = new SqlCeSettingsControl();
            again.Init(config);
            again.LoadSettings();
            Assert.Equal(7m, ((NumericUpDown)again.Controls.Find("numDataSaveDays", true).Single()).Value);
            // The reloaded page shows the saved 7 and the database path, and a component started
            // from the config the page wrote is still used.
            Assert.Equal(DbFile, again.Controls.Find("txtDatabase", true).Single().Text);
            var sqlce = new Sqlce();
            sqlce.Init(config);
            Assert.True(sqlce.Used);
        }
    }
}
