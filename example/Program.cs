// Does the host service's part, and no more, so that each job of the plug-in can be run by hand:
// loads the plug-in with MEF, calls Init(CONFIG_FILE) and then runs one command per line of
// standard input (see the README).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using MimeMex.ReceiveTradeTask.Interface;
using MimeMex.ReceiveTradeTask.Interface.DBComponent;
using MimeMex.ReceiveTradeTask.Interface.SettingComponent;
using MT.Common.AgentParams;
using MTStdDataExchange.Entity;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// One serializer reads the command files and writes the results, so every file must hold
        /// an MT_CMD_Data of MT_CMD_A046 in XmlSerializer's layout.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(MT_CMD_Data<MT_CMD_A046>));

        /// <summary>
        /// Windows Forms expects a single-threaded apartment, and the settings command shows its
        /// dialog on this thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The exit codes are 2 for wrong arguments, 1 when the plug-in reports itself unused,
            // and 0 once standard input ends.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe CONFIG_FILE");
                return 2;
            }
            string configFile = Path.GetFullPath(args[0]);
            var plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MimeMex.ReceiveTradeTask.Sqlce.dll");
            var container = new CompositionContainer(new AssemblyCatalog(plugin));
            // GetExportedValue throws unless the catalog holds exactly one IDBComponent export;
            // that exception ends the process before any command is read.
            IDBComponent db = container.GetExportedValue<IDBComponent>();
            // Used is checked only after Init has read the config file, which the tests show
            // decides it.
            db.Init(configFile);
            if (!db.Used)
            {
                Console.Error.WriteLine("The database component is not used by " + configFile + ".");
                return 1;
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Spaces and tabs both separate words, and a run of them counts as one, so "save
                // 3\tf.xml" gives three words; a blank line is skipped.
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // Any exception from one command, such as a missing file or a scale id that isn't
                // a number, is printed with its line, and the loop goes on.
                try
                {
                    Run(db, container, configFile, words);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(line + ": " + ex.Message);
                }
            }
            return 0;
        }

        private static void Run(IDBComponent db, CompositionContainer container, string configFile, string[] words)
        {
            ReceiveTradeException error;
            MT_CMD_Data<MT_CMD_A046> trades;
            // Each command needs exactly its word count; any other count falls through to the
            // usage message.
            if (words[0] == "save" && words.Length == 3)
            {
                // A file whose Items is null saves nothing; each trade is saved on its own, so
                // after a failure is reported the rest are still tried.
                foreach (MT_CMD_A046 trade in Read(words[2]).Items ?? new MT_CMD_A046[0])
                {
                    if (db.SaveData(Scale(words[1]), trade, out error))
                        Console.WriteLine("saved ticket {0}: {1} items, {2} payments, {3}", trade.TicketNo,
                            trade.Details == null ? 0 : trade.Details.Length, trade.NoCashDetails == null ? 0 : trade.NoCashDetails.Length,
                            trade.Total == null ? "no total" : "total " + trade.Total.TotalSum);
                    else
                        Report(error);
                }
            }
            else if (words[0] == "output" && words.Length == 2)
            {
                // On failure nothing is serialized and only the error is printed; the WriteLine
                // after it ends the output with a line break either way.
                if (db.OutputData(Scale(words[1]), out trades, out error))
                    Serializer.Serialize(Console.Out, trades);
                else
                    Report(error);
                Console.WriteLine();
            }
            else if (words[0] == "delete" && words.Length == 3)
            {
                if (db.DeleteData(Scale(words[1]), Read(words[2]), out error))
                    Console.WriteLine("deleted");
                else
                    Report(error);
            }
            else if (words[0] == "export" && words.Length > 1)
            {
                Dictionary<string, MT_CMD_Data<MT_CMD_A046>> byDevice;
                // All listed scales are read in one call; if it fails, the command returns before
                // DeleteData, so nothing is deleted.
                if (!db.OutputData(words.Skip(1).Select(Scale).ToList(), out byDevice, out error))
                {
                    Report(error);
                    return;
                }
                foreach (var device in byDevice)
                {
                    Console.WriteLine("DeviceID " + device.Key + ":");
                    Serializer.Serialize(Console.Out, device.Value);
                    Console.WriteLine();
                }
                if (db.DeleteData(byDevice.Values.ToList(), out error))
                    Console.WriteLine("deleted");
                else
                    Report(error);
            }
            else if (words[0] == "settings" && words.Length == 1)
            {
                ShowSettings(container.GetExportedValue<ReceiveTradeSettings>(), configFile);
            }
            else
            {
                Console.Error.WriteLine("commands: save SCALE_ID FILE | output SCALE_ID | delete SCALE_ID FILE | export SCALE_ID ... | settings");
            }
        }

        /// <summary>
        /// The one id fills both fields: "3" gives ScaleID 3 and DeviceID "3"; an id that isn't an
        /// integer throws FormatException, which Main reports for that line.
        /// </summary>
        private static MTStdScaleInfo Scale(string id)
        {
            return new MTStdScaleInfo { ScaleID = int.Parse(id), DeviceID = id };
        }

        private static MT_CMD_Data<MT_CMD_A046> Read(string file)
        {
            using (var stream = File.OpenRead(file))
                return (MT_CMD_Data<MT_CMD_A046>)Serializer.Deserialize(stream);
        }

        private static void Report(ReceiveTradeException error)
        {
            Console.WriteLine("error {0}: {1}{2}", error.ErrorCode, error.Message,
                error.InnerException == null ? "" : " (" + error.InnerException.Message + ")");
        }

        private static void ShowSettings(ReceiveTradeSettings page, string configFile)
        {
            page.Init(configFile);
            page.LoadSettings();
            using (var form = new Form())
            {
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
                // Settings are saved only through OK, or Enter, since OK is the AcceptButton;
                // closing the window any other way drops the changes.
                ok.Click += (sender, e) => { page.SaveSettings(); form.Close(); };
                page.Dock = DockStyle.Fill;
                form.Text = page.PreviousMenu + " - " + page.MenuName;
                form.ClientSize = new System.Drawing.Size(page.Width, page.Height + ok.Height);
                form.Controls.Add(page);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog();
                // Taking the page off the form before the using block disposes the form keeps the
                // page from being disposed along with the form's child controls.
                form.Controls.Remove(page);
            }
        }
    }
}
