/*
 * Stores weighing-scale trade records in a local SQL Server Compact file and hands them back
 * grouped into receipts. SaveData writes a trade's item lines, non-cash payment lines and receipt
 * total into the Details, NoCashDetails and Total tables, skipping rows whose FlowNo is already
 * stored. The OutputData overloads read the rows for one or more scales, and GetScaleTrades
 * assembles them into MT_CMD_A046 receipts. The DeleteData overloads remove the rows of receipts
 * the caller has handled. Every public operation and the background purge thread first take the
 * same AutoResetEvent, so database work runs one caller at a time. Init must run first: it decides
 * from the configuration whether the component is used, and only then starts the purge thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using MimeMex.ReceiveTradeTask.Interface.DBComponent;
using MT.Framework.LogManager;
using System.Data.SqlServerCe;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using MimeMex.ReceiveTradeTask.Interface;
using MT.Common.AgentParams;
using MT.Framework.Configuration;
using MTStdDataExchange.Entity;
using System.Threading;
using System.Data.Linq;

namespace MimeMex.ReceiveTradeTask.Sqlce
{
    /// <summary>
    /// Exported through MEF as an IDBComponent, with metadata that lets a host pick this module by
    /// type, name or ID. All table access goes through the file that GetConnectionString points to.
    /// </summary>
    [Export(typeof(IDBComponent))]
    [ExportMetadata("ModuleType", "Sqlce")]
    [ExportMetadata("ModuleName", "Sqlce DB")]
    [ExportMetadata("ModuleID", "FD6DDBAF-5C77-46E0-B43D-5A9BAA20621B")]
    public class Sqlce : AbstractDBComponent
    {
        /// <summary>
        /// Shared gate for every database operation in this instance. Each user calls WaitOne
        /// before touching the database and Set in a finally block, so the gate is released even
        /// when the work throws or returns early.
        /// </summary>
        private AutoResetEvent _waitHandle;


        public Sqlce()
        {
            // Created signalled, so the first WaitOne passes at once. Created unsignalled, every
            // caller would block forever, because nothing releases the gate before a first use.
            this._waitHandle = new AutoResetEvent(true);
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init(string file)
        {
            // The path is kept because the purge thread rereads this same file on every run to get
            // the retention days.
            this.ConfigFile = file;
            var config = ConfigManager.ReadConfig<SqlCeSettings>(this.ConfigFile);
            // Only the settings entry named exactly "Default Database Setting" can enable the
            // component. Any other name forces Used to false, whatever its Used flag says.
            if (config.Name != "Default Database Setting")
            {
                this.Used = false;
            }
            else
            {
                this.Used = config.Used;
            }
            if (!this.Used)
            {
                return;
            }
            // The purge thread and the database check start only when the component is in use. The
            // thread has no stop condition, so it runs in the background and ends with the process.
            base.Init(file);
            Thread deleteData = new Thread(TimeDeleteTrades);
            deleteData.IsBackground = true;
            deleteData.Start();
            CheckDB check = new CheckDB();
            check.Check();
        }

        /// <summary>
        /// Writes the database template embedded in this assembly, under
        /// "&lt;namespace&gt;.Database.Trade.sdf", to dbFile. File.Create replaces any file already
        /// at that path.
        /// </summary>
        private void RestoreDBFile(string dbFile)
        {
            System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream(this.GetType().Namespace + ".Database.Trade.sdf");
            Stream o = File.Create(dbFile);
            BinaryReader reader = new BinaryReader(s);
            BinaryWriter writer = new BinaryWriter(o);
            // Reads the whole resource in one call, sized by the stream length cast to int, and
            // writes it out unchanged.
            writer.Write(reader.ReadBytes((int)s.Length));
            writer.Flush();
            writer.Close();
            reader.Close();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public override bool SaveData(MTStdScaleInfo scale, MT_CMD_A046 data, out ReceiveTradeException exception)
        {
            exception = null;

            try
            {
                // The event acts as a process-wide lock shared by save, output, delete and the
                // purge thread. WaitOne resets it as it lets one thread in, so only one enters.
                this._waitHandle.WaitOne();
                
                // Saves in a fixed order: item lines, then non-cash payments, then the total. The
                // first part that fails ends the call with false. Each part submits on its own
                // context, so the parts saved before the failure stay in the database.
                if (data.Details != null && data.Details.Length > 0)
                {
                    if (!SaveDetails(scale, data.Details, ref exception))
                    {
                        return false;
                    }
                }
                if (data.NoCashDetails != null && data.NoCashDetails.Length > 0)
                {
                    if (!SaveNoCashDetails(scale, data.NoCashDetails, ref exception))
                    {
                        return false;
                    }
                }
                // A total is saved only when its SubNo is positive. A total with SubNo 0 is not
                // stored.
                if (data.Total != null && data.Total.SubNo > 0)
                {
                    if (!SaveTotal(scale, data.Total, ref exception))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only a throw outside the three save helpers lands here. Those helpers catch
                // their own errors and report them through the ref parameter with
                // ErrorCodeEnum.SaveError.
                exception = new ReceiveTradeException(ex.Message, ErrorCodeEnum.UnknownError, ex);
                return false;
            }
            finally
            {
                this._waitHandle.Set();
            }
        }

        /// <summary>
        /// 输出数据
        /// </summary>
        public override bool OutputData(MTStdScaleInfo scale, out MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception)
        {
            exception = null;
            // An empty result is assigned before the try, so a caller that gets false still
            // receives a non-null object.
            trades = new MT_CMD_Data<MT_CMD_A046>();
            try
            {
                this._waitHandle.WaitOne();

                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();

                    // The three tables are read separately into memory, each filtered only by the
                    // scale's ID. Matching rows to receipts happens afterwards in GetScaleTrades.
                    var details = (from detail in context.Details
                                   where detail.ScaleNo == scale.ScaleID
                                   select detail).ToList();
                    var nocashdetails = (from nocashdetail in context.NoCashDetails
                                         where nocashdetail.ScaleNo == scale.ScaleID
                                         select nocashdetail).ToList();
                    var totals = (from total in context.Total
                                  where total.ScaleNo == scale.ScaleID
                                  select total).ToList();

                    // The result holds every receipt that can be assembled for this scale, not
                    // just new ones. Rows stay in the database until DeleteData removes them.
                    trades = GetScaleTrades(details, nocashdetails, totals);

                    context.Connection.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + " Output Data Error", ErrorCodeEnum.UnknownError, ex);
                return false;
            }
            finally
            {
                this._waitHandle.Set();
            }
        }

        /// <summary>
        /// 删除数据库交易记录
        /// </summary>
        public override bool DeleteData(MTStdScaleInfo scale, MT_CMD_Data<MT_CMD_A046> trades, out ReceiveTradeException exception)
        {
            exception = null;
            try
            {
                this._waitHandle.WaitOne();

                // Null input is treated as nothing to delete and reported as success. Returning
                // inside try still runs the finally block, so the gate is released.
                if (scale == null)
                {
                    return true;
                }

                if (trades == null)
                {
                    return true;
                }

                if (trades.Items == null)
                {
                    return true;
                }

                using (SqlCeConnection conn = new SqlCeConnection(GetConnectionString()))
                {
                    // Close on a connection that was never opened does nothing. Open is what
                    // starts the session.
                    conn.Close();
                    conn.Open();

                    // One command object is reused for every statement. That is why
                    // Parameters.Clear is called before each new CommandText.
                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = conn;

                    foreach (MT_CMD_A046 item in trades.Items)
                    {
                        // A receipt total is deleted by its FlowNo, the same key that SaveTotal
                        // uses to skip duplicates.
                        if (item.Total != null)
                        {
                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete From Total Where FlowNo = @FlowNo";
                            cmd.Parameters.Add("FlowNo", item.Total.FlowNo);
                            cmd.ExecuteNonQuery();
                        }

                        if (item.Details != null && item.Details.Length > 0)
                        {
                            // Item lines are deleted one statement per FlowNo, so only the lines
                            // carried in this trade are removed.
                            foreach (TradeDetail d in item.Details)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "Delete From Details Where FlowNo = @FlowNo";
                                cmd.Parameters.Add("FlowNo", d.FlowNo);
                                cmd.ExecuteNonQuery();
                            }
                        }

                        if (item.NoCashDetails != null && item.NoCashDetails.Length > 0)
                        {
                            // All non-cash rows of the receipt go in one statement, keyed by the
                            // first payment's ScaleNo, TradeTime and TicketNo. Any payment row
                            // sharing those three values is removed, including ones not in this
                            // array.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete From NoCashDetails Where ScaleNo = @ScaleNo and TradeTime = @TradeTime and TicketNo = @TicketNo";
                            cmd.Parameters.Add("ScaleNo", item.NoCashDetails[0].ScaleNo);
                            cmd.Parameters.Add("TradeTime", item.NoCashDetails[0].TradeTime);
                            cmd.Parameters.Add("TicketNo", item.NoCashDetails[0].TicketNo);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    conn.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + " Delete Data Error", ErrorCodeEnum.UnknownError, ex);
                return false;

            }
            finally
            {
                this._waitHandle.Set();
            }
        }


        /// <summary>
        /// 输出数据
        /// </summary>
        public override bool OutputData(List<MTStdScaleInfo> scales, out Dictionary<string, MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception)
        {
            exception = null;
            trades = new Dictionary<string, MT_CMD_Data<MT_CMD_A046>>();
            try
            {
                this._waitHandle.WaitOne();


                // The ID list is used inside the queries below. LINQ to SQL turns Contains on a
                // local list into an IN filter, so one query per table covers every scale.
                var scaleids = scales.Select(o => o.ScaleID).ToList<int>();

                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();

                    var details = (from detail in context.Details
                                   where scaleids.Contains(detail.ScaleNo)
                                   select detail).ToList();
                    var nocashdetails = (from nocashdetail in context.NoCashDetails
                                         where scaleids.Contains(nocashdetail.ScaleNo)
                                         select nocashdetail).ToList();
                    var totals = (from total in context.Total
                                  where scaleids.Contains(total.ScaleNo)
                                  select total).ToList();


                    foreach (MTStdScaleInfo scale in scales)
                    {
                        // Each scale's share of the rows is taken in memory from the lists already
                        // read, so the database is queried only three times however many scales
                        // there are.
                        var scaledetails = details.Where(detail => detail.ScaleNo == scale.ScaleID).ToList();
                        var scalenocashdetails = nocashdetails.Where(nocashdetail => nocashdetail.ScaleNo == scale.ScaleID).ToList();
                        var scaletotals = totals.Where(total => total.ScaleNo == scale.ScaleID).ToList();

                        var trade = GetScaleTrades(scaledetails, scalenocashdetails, scaletotals);

                        // Results are keyed by DeviceID. If two scales share a DeviceID, only the
                        // first scale's trades are kept, and the later one's are built and then
                        // dropped.
                        if (!trades.ContainsKey(scale.DeviceID))
                        {
                            trades.Add(scale.DeviceID, trade);
                        }
                    }


                    context.Connection.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + " Output Data Error", ErrorCodeEnum.UnknownError, ex);
                return false;

            }
            finally
            {
                this._waitHandle.Set();
            }
        }

        /// <summary>
        /// 删除数据库交易记录
        /// </summary>
        public override bool DeleteData(List<MT_CMD_Data<MT_CMD_A046>> trades, out ReceiveTradeException exception)
        {
            exception = null;
            try
            {
                this._waitHandle.WaitOne();

                // A null list succeeds with nothing deleted. Inside the loop, each MT_CMD_Data's
                // Items array is walked without a null check, so a null Items throws and the call
                // returns false.
                if (trades == null)
                {
                    return true;
                }

                using (SqlCeConnection conn = new SqlCeConnection(GetConnectionString()))
                {
                    conn.Close();
                    conn.Open();

                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = conn;

                    // Uses the same per-receipt delete rules as the single-scale overload: total
                    // by FlowNo, item lines one by one by FlowNo, and non-cash rows by the first
                    // payment's ScaleNo, TradeTime and TicketNo.
                    foreach (MT_CMD_Data<MT_CMD_A046> scaletrades in trades)
                    {
                        foreach (MT_CMD_A046 trade in scaletrades.Items)
                        {
                            if (trade.Total != null)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "Delete From Total Where FlowNo = @FlowNo";
                                cmd.Parameters.Add("FlowNo", trade.Total.FlowNo);
                                cmd.ExecuteNonQuery();
                            }

                            if (trade.Details != null && trade.Details.Length > 0)
                            {
                                foreach (TradeDetail d in trade.Details)
                                {
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = "Delete From Details Where FlowNo = @FlowNo";
                                    cmd.Parameters.Add("FlowNo", d.FlowNo);
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            if (trade.NoCashDetails != null && trade.NoCashDetails.Length > 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "Delete From NoCashDetails Where ScaleNo = @ScaleNo and TradeTime = @TradeTime and TicketNo = @TicketNo";
                                cmd.Parameters.Add("ScaleNo", trade.NoCashDetails[0].ScaleNo);
                                cmd.Parameters.Add("TradeTime", trade.NoCashDetails[0].TradeTime);
                                cmd.Parameters.Add("TicketNo", trade.NoCashDetails[0].TicketNo);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    conn.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + " Delete Data Error", ErrorCodeEnum.UnknownError, ex);
                return false;

            }
            finally
            {
                this._waitHandle.Set();
            }
        }


        /// <summary>
        /// Builds receipts from one scale's rows. Each Total row becomes a receipt when enough item
        /// and payment lines can be matched to it. After that, unmatched item lines with certain
        /// payment codes or SellType 9 each become a one-line receipt with a total made from the
        /// line itself. A total that cannot be matched is left out, along with any of its lines
        /// that fit neither special case.
        /// </summary>
        private MT_CMD_Data<MT_CMD_A046> GetScaleTrades(List<Details> details, List<NoCashDetails> nocashdetails, List<Total> totals)
        {
            List<MT_CMD_A046> trades = new List<MT_CMD_A046>();
            // The items already output, so that none is output twice.
            HashSet<Details> emitted = new HashSet<Details>();
            MT_CMD_Data<MT_CMD_A046> ret = new MT_CMD_Data<MT_CMD_A046>();
            foreach (var total in totals)
            {
                // First match: the item lines of the same ticket whose PrintTime equals the
                // total's TradeTime exactly.
                List<Details> detail = details.Where(d => d.TicketNo == total.TicketNo && d.PrintTime == total.TradeTime).ToList();
                // Fallback match: lines of the same ticket whose TradeTime is within three days
                // before the total's TradeTime, both ends included. For example, a total at day 10
                // 12:00 accepts lines traded from day 7 12:00 through day 10 12:00.
                DateTime start = total.TradeTime.AddDays(-3);
                DateTime end = total.TradeTime;
                var otherDetail = details.Where(d => d.TicketNo == total.TicketNo && d.TradeTime >= start && d.TradeTime <= end).ToList();
                // Non-cash rows must match the ticket and the exact trade time. They are counted
                // per distinct SubNo, so several rows sharing one SubNo count as one payment line.
                var nocash = nocashdetails.Where(d => d.TicketNo == total.TicketNo && d.TradeTime == total.TradeTime).ToList();
                int nocashPayCount = nocash.GroupBy(o => o.SubNo).Count();
                // A total's SubNo is expected to be one more than the number of lines it closes.
                // Trace: a total with SubNo 4, two item lines matched on PrintTime, and payment
                // rows grouped under one SubNo give 2 + 1 = 3, which equals 4 - 1, so the receipt
                // is built. With three item lines the sum is 4, and only the three-day fallback
                // below can still match.
                if (nocashPayCount + detail.Count == (total.SubNo - 1))
                {
                    MT_CMD_A046 trade = new MT_CMD_A046();
                    trade.Details = GetTradeDetail(detail);
                    emitted.UnionWith(detail);
                    trade.NoCashDetails = GetNoCashDetail(nocash);
                    trade.Total = GetTotal(total);
                    // Ticket, scale and payment are copied from the first item line. A receipt
                    // matched with no item lines, only payments, leaves these fields at their
                    // defaults.
                    if (trade.Details.Length > 0)
                    {
                        trade.TicketNo = trade.Details[0].TicketNo;
                        trade.ScaleNo = trade.Details[0].ScaleNo;
                        trade.Payment = trade.Details[0].Payment;
                    }
                    trades.Add(trade);
                    continue;
                }
                else if (nocashPayCount + otherDetail.Count == (total.SubNo - 1))
                {
                    MT_CMD_A046 trade = new MT_CMD_A046();
                    trade.Details = GetTradeDetail(otherDetail);
                    emitted.UnionWith(otherDetail);
                    trade.NoCashDetails = GetNoCashDetail(nocash);
                    trade.Total = GetTotal(total);
                    if (trade.Details.Length > 0)
                    {
                        trade.TicketNo = trade.Details[0].TicketNo;
                        trade.ScaleNo = trade.Details[0].ScaleNo;
                        trade.Payment = trade.Details[0].Payment;
                    }
                    trades.Add(trade);
                    continue;
                }
                else
                {
                    // The total is skipped without output. Its rows stay in the database and are
                    // read again on the next OutputData call.
                    continue;
                }
            }
            #region 处理退货但不退款的商品
            // Items with these payment codes are exported as standalone one-item trades with a
            // synthetic total built from the item itself, unless a matched receipt above holds them.
            var returnedItems = details.Where(detail => !emitted.Contains(detail) && (detail.Payment == 10 || detail.Payment == 11 || detail.Payment == 2 || detail.Payment == 3 || detail.Payment == 4 || detail.Payment == 13)).ToList();
            foreach (var item in returnedItems)
            {
                MT_CMD_A046 trade = new MT_CMD_A046();
                trade.Details = GetTradeDetail(new List<Details> { item });
                trade.TicketNo = trade.Details[0].TicketNo;
                trade.ScaleNo = trade.Details[0].ScaleNo;
                trade.Payment = trade.Details[0].Payment;
                // The synthetic total sets SubNo to the line's SubNo plus one, keeping the count
                // rule used above. For example, a line with SubNo 1 gets a total with SubNo 2.
                // TotalSum is the line's TotalPrice.
                trade.Total = new TradeTotal { TicketNo = item.TicketNo, ScaleNo = item.ScaleNo, TradeTime = item.TradeTime, IPPoint = item.IPPoint, SellType = item.SellType,
                    Payment = item.Payment, FlowNo = item.FlowNo, TotalSum = (decimal)item.TotalPrice, SubNo = item.SubNo + 1 };
                trades.Add(trade);
            }
            #endregion
            #region 处理整单取消的商品
            // Items with SellType 9 also get standalone trades, unless a matched receipt or the
            // payment filter above has already emitted them.
            emitted.UnionWith(returnedItems);
            // A SellType 9 line whose payment code is in the list above has already been added to
            // emitted, so it is output only once.
            var cancelledItems = details.Where(detail => detail.SellType == 9 && !emitted.Contains(detail)).ToList();
            foreach (var item in cancelledItems)
            {
                MT_CMD_A046 trade = new MT_CMD_A046();
                trade.Details = GetTradeDetail(new List<Details> { item });
                trade.TicketNo = trade.Details[0].TicketNo;
                trade.ScaleNo = trade.Details[0].ScaleNo;
                trade.Payment = trade.Details[0].Payment;
                // Built the same way as the total for the payment-code case above. The total is
                // taken from the line, and SubNo is the line's SubNo plus one.
                trade.Total = new TradeTotal { TicketNo = item.TicketNo, ScaleNo = item.ScaleNo, TradeTime = item.TradeTime, IPPoint = item.IPPoint, SellType = item.SellType,
                Payment = item.Payment, FlowNo = item.FlowNo, TotalSum = (decimal)item.TotalPrice, SubNo = item.SubNo + 1 };
                trades.Add(trade);
            }
            #endregion
            // An empty input gives an empty Items array, not null.
            ret.Items = trades.ToArray();
            return ret;
        }



        /// <summary>
        /// Copies stored item rows into the exchange type, one to one and in the same order.
        /// Columns stored as double are converted to decimal. ScaleType is stored but not copied
        /// back.
        /// </summary>
        private TradeDetail[] GetTradeDetail(List<Details> data)
        {
            TradeDetail[] details = new TradeDetail[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                TradeDetail detail = new TradeDetail
                {
                    ArticleNo = data[i].ArticleNo,
                    BatchID = data[i].BatchID,
                    DateBak1 = data[i].DateBak1,
                    DateBak2 = data[i].DateBak2,
                    DateBak3 = data[i].DateBak3,
                    DeptNo = data[i].DeptNo,
                    Discount = data[i].Discount,
                    FlowNo = data[i].FlowNo,
                    GrossWeight = (decimal)data[i].GrossWeight,
                    IPPoint = data[i].IPPoint,
                    NumberBak1 = (decimal)data[i].NumberBak1,
                    NumberBak2 = (decimal)data[i].NumberBak2,
                    NumberBak3 = (decimal)data[i].NumberBak3,
                    OldPrice = (decimal)data[i].OldPrice,
                    OperatorNo = data[i].OperatorNo,
                    PaperType = data[i].PaperType,
                    Payment = data[i].Payment,
                    PluName = data[i].PluName,
                    PluNo = data[i].PluNo,
                    PluType = data[i].PluType,
                    PriceFlag = data[i].PriceFlag,
                    PrintTime = data[i].PrintTime,
                    Quantity = data[i].Quantity,
                    ScaleNo = data[i].ScaleNo,
                    SellType = data[i].SellType,
                    StoreType = data[i].StoreType,
                    StringBak1 = data[i].StringBak1,
                    StringBak2 = data[i].StringBak2,
                    StringBak3 = data[i].StringBak3,
                    SubNo = data[i].SubNo,
                    SubShopNo = data[i].SubShopNo,
                    Tare = (decimal)data[i].Tare,
                    TareType = data[i].TareType,
                    TicketNo = data[i].TicketNo,
                    TotalPrice = (decimal)data[i].TotalPrice,
                    TraceCode = data[i].TraceCode,
                    TradeTime = data[i].TradeTime,
                    UnitPrice = (decimal)data[i].UnitPrice,
                    Weight = (decimal)data[i].Weight,
                    StorageNo = data[i].StorageNo
                };
                details[i] = detail;
            }
            return details;

        }


        /// <summary>
        /// Copies stored non-cash payment rows into the exchange type in the same order, converting
        /// double money columns to decimal. ScaleType is not carried over.
        /// </summary>
        private NoCashDetail[] GetNoCashDetail(List<NoCashDetails> data)
        {
            NoCashDetail[] nocashdetails = new NoCashDetail[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                NoCashDetail nocashdetail = new NoCashDetail
                {
                    CardNo = data[i].CardNo,
                    DateBak1 = data[i].DateBak1,
                    DateBak2 = data[i].DateBak2,
                    DateBak3 = data[i].DateBak3,
                    Discount = data[i].Discount,
                    FlowNo = data[i].FlowNo,
                    IPPoint = data[i].IPPoint,
                    NumberBak1 = (decimal)data[i].NumberBak1,
                    NumberBak2 = (decimal)data[i].NumberBak2,
                    NumberBak3 = (decimal)data[i].NumberBak3,
                    OperatorNo = data[i].OperatorNo,
                    PaperType = data[i].PaperType,
                    PayMoney = (decimal)data[i].PayMoney,
                    Payment = data[i].Payment,
                    PayTypeNo = data[i].PayTypeNo,
                    PluType = data[i].PluType,
                    RemainMoney = (decimal)data[i].RemainMoney,
                    ScaleNo = data[i].ScaleNo,
                    SellType = data[i].SellType,
                    SeqNo = data[i].SeqNo,
                    StringBak1 = data[i].StringBak1,
                    StringBak2 = data[i].StringBak2,
                    StringBak3 = data[i].StringBak3,
                    SubNo = data[i].SubNo,
                    TicketNo = data[i].TicketNo,
                    TradeTime = data[i].TradeTime
                };
                nocashdetails[i] = nocashdetail;
            }
            return nocashdetails;
        }


        /// <summary>
        /// Copies one stored total into the exchange type. DiscountPay is read through .Value, so a
        /// row whose DiscountPay is null throws InvalidOperationException, which the calling
        /// OutputData turns into its output error.
        /// </summary>
        private TradeTotal GetTotal(Total data)
        {
            TradeTotal total = new TradeTotal
            {
                ActualPay = (decimal)data.ActualPay,
                CardDiscountSum = (decimal)data.CardDiscountSum,
                CardNo = data.CardNo,
                CashSum = (decimal)data.CashSum,
                DateBak1 = data.DateBak1,
                DateBak2 = data.DateBak2,
                DateBak3 = data.DateBak3,
                Discount = data.Discount,
                DiscountPay = (decimal)data.DiscountPay.Value,
                FlowNo = data.FlowNo,
                IPPoint = data.IPPoint,
                NoCashSum = (decimal)data.NoCashSum,
                NumberBak1 = (decimal)data.NumberBak1,
                NumberBak2 = (decimal)data.NumberBak2,
                NumberBak3 = (decimal)data.NumberBak3,
                OperatorNo = data.OperatorNo,
                Payment = data.Payment,
                RealSum = (decimal)data.RealSum,
                ScaleNo = data.ScaleNo,
                SellType = data.SellType,
                StringBak1 = data.StringBak1,
                StringBak2 = data.StringBak2,
                StringBak3 = data.StringBak3,
                SubNo = data.SubNo,
                TicketNo = data.TicketNo,
                TotalDiscountSum = (decimal)data.TotalDiscountSum,
                TotalRoundSum = (decimal)data.TotalRoundSum,
                TotalSum = (decimal)data.TotalSum,
                TradeTime = data.TradeTime,
                VipNo = data.VipNo,
                VipTotalDot = data.VipTotalDot,
                VipVoidDot = data.VipVoidDot
            };
            return total;
        }



        /// <summary>
        /// 把销售明细保存到独立销售数据库里
        /// </summary>
        private bool SaveDetails(MTStdScaleInfo scale, TradeDetail[] data, ref ReceiveTradeException exception)
        {
            try
            {
                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();


                    foreach (TradeDetail item in data)
                    {
                        // A query per line is made against the database, so duplicates within the
                        // same array are also caught once the first copy has been submitted.
                        List<Details> temp = (from detail in context.Details
                                              where detail.FlowNo == item.FlowNo
                                              select detail).ToList();
                        if (temp != null && temp.Count > 0)
                        {
                            continue;
                        }
                        else
                        {
                            Details detail = new Details
                            {
                                ArticleNo = item.ArticleNo,
                                BatchID = item.BatchID,
                                DateBak1 = item.DateBak1,
                                DateBak2 = item.DateBak2,
                                DateBak3 = item.DateBak3,
                                DeptNo = item.DeptNo,
                                Discount = item.Discount,
                                FlowNo = item.FlowNo,
                                GrossWeight = (double)item.GrossWeight,
                                IPPoint = item.IPPoint,
                                NumberBak1 = (double)item.NumberBak1,
                                NumberBak2 = (double)item.NumberBak2,
                                NumberBak3 = (double)item.NumberBak3,
                                OldPrice = (double)item.OldPrice,
                                OperatorNo = item.OperatorNo,
                                PaperType = item.PaperType,
                                Payment = item.Payment,
                                PluName = item.PluName,
                                PluNo = item.PluNo,
                                PluType = item.PluType,
                                PriceFlag = item.PriceFlag,
                                PrintTime = item.PrintTime,
                                Quantity = item.Quantity,
                                ScaleNo = item.ScaleNo,
                                ScaleType = scale.ScaleType.ToString(),
                                SellType = item.SellType,
                                StoreType = item.StoreType,
                                StringBak1 = item.StringBak1,
                                StringBak2 = item.StringBak2,
                                StringBak3 = item.StringBak3,
                                SubNo = item.SubNo,
                                SubShopNo = item.SubShopNo,
                                Tare = (double)item.Tare,
                                TareType = item.TareType,
                                TicketNo = item.TicketNo,
                                TotalPrice = (double)item.TotalPrice,
                                TraceCode = item.TraceCode,
                                TradeTime = item.TradeTime,
                                UnitPrice = (double)item.UnitPrice,
                                Weight = (double)item.Weight,
                                StorageNo = item.StorageNo
                            };
                            context.Details.InsertOnSubmit(detail);
                            context.SubmitChanges();
                        }
                    }

                    context.Connection.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + "Save Data Error", ErrorCodeEnum.SaveError, ex);
                return false;
            }
        }


        /// <summary>
        /// 把销售非现金支付保存到独立销售数据库里
        /// </summary>
        private bool SaveNoCashDetails(MTStdScaleInfo scale, NoCashDetail[] data, ref ReceiveTradeException exception)
        {
            try
            {
                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();


                    foreach (NoCashDetail item in data)
                    {
                        List<NoCashDetails> temp = (from detail in context.NoCashDetails
                                                    where detail.FlowNo == item.FlowNo
                                                    select detail).ToList();
                        if (temp != null && temp.Count > 0)
                        {
                            continue;
                        }

                        NoCashDetails nocashdetail = new NoCashDetails
                        {
                            CardNo = item.CardNo,
                            DateBak1 = item.DateBak1,
                            DateBak2 = item.DateBak2,
                            DateBak3 = item.DateBak3,
                            Discount = item.Discount,
                            FlowNo = item.FlowNo,
                            IPPoint = item.IPPoint,
                            NumberBak1 = (double)item.NumberBak1,
                            NumberBak2 = (double)item.NumberBak2,
                            NumberBak3 = (double)item.NumberBak3,
                            OperatorNo = item.OperatorNo,
                            PaperType = item.PaperType,
                            PayMoney = (double)item.PayMoney,
                            Payment = item.Payment,
                            PayTypeNo = item.PayTypeNo,
                            PluType = item.PluType,
                            RemainMoney = (double)item.RemainMoney,
                            ScaleNo = item.ScaleNo,
                            ScaleType = scale.ScaleType.ToString(),
                            SellType = item.SellType,
                            SeqNo = item.SeqNo,
                            StringBak1 = item.StringBak1,
                            StringBak2 = item.StringBak2,
                            StringBak3 = item.StringBak3,
                            SubNo = item.SubNo,
                            TicketNo = item.TicketNo,
                            TradeTime = item.TradeTime
                        };
                        context.NoCashDetails.InsertOnSubmit(nocashdetail);
                        context.SubmitChanges();
                    }

                    context.Connection.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + "Save Data Error", ErrorCodeEnum.SaveError, ex);
                return false;
            }
        }


        /// <summary>
        /// 把小票统计信息保存到独立销售数据库里
        /// </summary>
        private bool SaveTotal(MTStdScaleInfo scale, TradeTotal data, ref ReceiveTradeException exception)
        {
            try
            {
                using (TradeContext context = new TradeContext(GetConnectionString()))
                {
                    context.Connection.Open();

                    List<Total> temp = (from total in context.Total
                                        where total.FlowNo == data.FlowNo
                                        select total).ToList();
                    if (temp != null && temp.Count > 0)
                    {
                        context.Connection.Close();

                        return true;
                    }
                    else
                    {
                        Total total = new Total
                        {
                            ActualPay = (double)data.ActualPay,
                            CardDiscountSum = (double)data.CardDiscountSum,
                            CardNo = data.CardNo,
                            CashSum = (double)data.CashSum,
                            DateBak1 = data.DateBak1,
                            DateBak2 = data.DateBak2,
                            DateBak3 = data.DateBak3,
                            Discount = data.Discount,
                            DiscountPay = (double)data.DiscountPay,
                            FlowNo = data.FlowNo,
                            IPPoint = data.IPPoint,
                            NoCashSum = (double)data.NoCashSum,
                            NumberBak1 = (double)data.NumberBak1,
                            NumberBak2 = (double)data.NumberBak2,
                            NumberBak3 = (double)data.NumberBak3,
                            OperatorNo = data.OperatorNo,
                            Payment = data.Payment,
                            RealSum = (double)data.RealSum,
                            ScaleNo = data.ScaleNo,
                            ScaleType = scale.ScaleType.ToString(),
                            SellType = data.SellType,
                            StringBak1 = data.StringBak1,
                            StringBak2 = data.StringBak2,
                            StringBak3 = data.StringBak3,
                            SubNo = data.SubNo,
                            TicketNo = data.TicketNo,
                            TotalDiscountSum = (double)data.TotalDiscountSum,
                            TotalRoundSum = (double)data.TotalRoundSum,
                            TotalSum = (double)data.TotalSum,
                            TradeTime = data.TradeTime,
                            VipNo = data.VipNo,
                            VipTotalDot = data.VipTotalDot,
                            VipVoidDot = data.VipVoidDot
                        };
                        context.Total.InsertOnSubmit(total);
                    }

                    // SubmitChanges writes the single pending insert. The duplicate branch has
                    // already returned before this line.
                    context.SubmitChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = new ReceiveTradeException(this.DBType + "Save Data Error", ErrorCodeEnum.SaveError, ex);
                return false;
            }
        }



        /// <summary>
        /// Points at Trade.sdf in a Database folder under the application base directory. Every
        /// operation opens its own connection with this string.
        /// </summary>
        private string GetConnectionString()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Database");
            string connectionString = "Data Source = " + path + "\\Trade.sdf";
            return connectionString;
        }


        /// <summary>
        /// Background purge loop started by Init. Each pass deletes the rows of all three tables
        /// whose TradeTime is older than DataSaveDays before the current time. Because each wait is
        /// ten minutes plus the time the work takes, the minute a pass lands on drifts: a wake at
        /// 01:04 qualifies, while the next at about 01:14 does not.
        /// </summary>
        private void TimeDeleteTrades()
        {
            while (true)
            {
                // 10分钟执行一次
                System.Threading.Thread.Sleep(10 * 60 * 1000);
                // 仅在凌晨3点前每小时的前10分钟内执行
                if (DateTime.Now.Hour < 3 && DateTime.Now.Minute < 10)
                {
                    try
                    {
                        // The purge waits for the same gate as saves and outputs, so it never
                        // deletes rows while another operation is reading or writing them.
                        this._waitHandle.WaitOne();

                        // The configuration is reread on every pass, so a change to DataSaveDays
                        // applies from the next run.
                        var setting = ConfigManager.ReadConfig<SqlCeSettings>(this.ConfigFile);

                        using (SqlCeConnection conn = new SqlCeConnection(GetConnectionString()))
                        {
                            conn.Close();
                            conn.Open();

                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = conn;


                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete From Total Where TradeTime < @TradeTime";
                            // The cutoff is now minus DataSaveDays. With 30 days, rows traded
                            // earlier than the same clock time thirty days ago are removed, and
                            // the same cutoff is computed for each table.
                            cmd.Parameters.Add("TradeTime", DateTime.Now.AddDays(-setting.DataSaveDays));
                            cmd.ExecuteNonQuery();


                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete From NoCashDetails Where TradeTime < @TradeTime";
                            cmd.Parameters.Add("TradeTime", DateTime.Now.AddDays(-setting.DataSaveDays));
                            cmd.ExecuteNonQuery();


                            cmd.Parameters.Clear();
                            cmd.CommandText = "Delete From Details Where TradeTime < @TradeTime";
                            cmd.Parameters.Add("TradeTime", DateTime.Now.AddDays(-setting.DataSaveDays));
                            cmd.ExecuteNonQuery();


                            conn.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Any error in the pass is discarded above. The gate is still released
                        // here, and the loop goes on to its next ten-minute wait.
                        this._waitHandle.Set();
                    }
                }
            }
        }
    }
}
