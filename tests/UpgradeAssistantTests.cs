using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ObvoVio.BRILEROUpdate;
using Xunit;

namespace ObvoVio.Tests
{
    [Collection("forms")]
    public class UpgradeAssistantTests
    {
        /// <summary>
        /// The service knows this serial: CheckVerInfo returns no error for it and gives back a map
        /// version.
        /// </summary>
        const string Serial = "A1B2C3D4E5F60718";

        public UpgradeAssistantTests()
        {
            // Settings are read from the entry program's config, which here is the test runner's:
            // take the service address from this test assembly's copy of App.config instead.
            ExeConfigurationFileMap config = new ExeConfigurationFileMap { ExeConfigFilename = GetType().Assembly.Location + ".config" };
            ClientSettingsSection settings = (ClientSettingsSection)ConfigurationManager.OpenMappedExeConfiguration(config, ConfigurationUserLevel.None)
                .GetSection("applicationSettings/ObvoVio.Properties.Settings");
            Properties.Settings.Default["ObvoVio_BRILEROUpdate_PndAutoUpdate"] = settings.Settings.Get("ObvoVio_BRILEROUpdate_PndAutoUpdate").Value.ValueXml.InnerText;
        }

        /// <summary>The test's own call to the billing stand-in: records an order's state.</summary>
        static void SetOrderState(string orderNo, string state)
        {
            // Posts a SOAP 1.1 request to the same URL the generated proxy uses. The SOAPAction
            // header must name the operation in its namespace.
            WebClient client = new WebClient { Encoding = Encoding.UTF8 };
            client.Headers["Content-Type"] = "text/xml; charset=utf-8";
            client.Headers["SOAPAction"] = "\"http://tempuri.org/SetOrderState\"";
            client.UploadString(new BRILEROUpdateService().Url,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<SetOrderState xmlns=\"http://tempuri.org/\"><orderNo>" + orderNo + "</orderNo><state>" + state + "</state></SetOrderState></soap:Body></soap:Envelope>");
        }

        [Fact]
        public void UpdateServiceAnswersVersionsAndOrders()
        {
            BRILEROUpdateService service = new BRILEROUpdateService();
            string mapVer = "";
            // An empty return means success, and the version comes back through the ref argument.
            Assert.Equal("", service.CheckVerInfo(Serial, ref mapVer));
            Assert.Equal("2026060100", mapVer);
            string unknown = "";
            // An unknown serial gets a message and leaves the version empty.
            Assert.NotEqual("", service.CheckVerInfo("0000000000000000", ref unknown));
            Assert.Equal("", unknown);

            // Returns "1", "0" or "-1" when the first version is newer, equal or older, e.g.
            // 2026060100 against 2026120100 gives "-1".
            Assert.Equal("0", service.GetNewCompareTwoMapVer("2026120100", "2026120100"));
            Assert.Equal("1", service.GetNewCompareTwoMapVer("2026120200", "2026120100"));
            Assert.Equal("-1", service.GetNewCompareTwoMapVer(mapVer, "2026120100"));

            // A fresh order number ensures no earlier run left a state. An unknown order answers
            // "".
            string order = Guid.NewGuid().ToString("N");
            Assert.Equal("", service.GetB2COfOrderStateForOrderId(order));
            SetOrderState(order, "未付款");
            Assert.Equal("未付款", service.GetB2COfOrderStateForOrderId(order));
        }

        [Fact]
        public void AssistantStartsWatchingAndReadsTheWebMapVersion()
        {
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                // timer1 may start only after Show, so the test waits up to 3 seconds.
                Assert.True(Ui.PumpUntil(() => Ui.Get<Timer>(assistant, "timer1").Enabled, 3000));
                Assert.True(assistant.Visible);
                Assert.True(Ui.Get<Panel>(assistant, "panel1").Visible);
                // Static method that takes an address, a node name and a field name.
                Assert.Equal("2026120100", Ui.Call(typeof(FrmDownLoadDEMO), "GetWebXmlValue", "http://www.mapupdate.example:722/", "MapInfo", "MapVer"));
                Assert.Equal("2026120110", Ui.Call(typeof(FrmDownLoadDEMO), "GetWebXmlValue", "http://www.mapupdate.example:722/", "MapInfo", "MapVer10"));
            }
        }

        [Fact]
        public void PaidOrderWritesTheActivationFileThatTheSerialIsReadFrom()
        {
            FrmDownLoadDEMO.strDrive = Ui.Device();
            FrmDownLoadDEMO.strOrderNo = Guid.NewGuid().ToString("N");
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                Ui.Set(assistant, "strSerial", Serial);
                Label status = Ui.Get<Label>(assistant, "lblVersion");
                // Calls the tick directly instead of waiting for the timer. No order asks to buy,
                // "未付款" asks to pay, and any other state is taken as the activation code.
                Ui.Click(assistant, "timer2_Tick");
                Assert.Equal("请购买激活码！", status.Text);
                SetOrderState(FrmDownLoadDEMO.strOrderNo, "未付款");
                Ui.Click(assistant, "timer2_Tick");
                Assert.Equal("您的订单还没有付款，请付款！", status.Text);
                SetOrderState(FrmDownLoadDEMO.strOrderNo, "Q1W2E3R4T5Y6U7I8");
                Ui.Click(assistant, "timer2_Tick");
                Assert.Equal("您的系统已经更新到最新版本！", status.Text);

                // Clearing strSerial shows that GetMapVer reads it back from cda.dat.
                Ui.Set(assistant, "strSerial", "");
                Ui.Call(assistant, "GetMapVer", FrmDownLoadDEMO.strDrive + ":\\FenleRex\\cda.dat");
                Assert.Equal(Serial, Ui.Get<string>(assistant, "strSerial"));
                Assert.Equal("Q1W2E3R4T5Y6U7I8", Ui.Get<string>(assistant, "strActive"));
            }
        }

        [Fact]
        public void OneClickUpgradeDownloadsTheMapAndRecordsIt()
        {
            string drive = Ui.Device();
            FrmDownLoadDEMO.strDrive = drive;
            File.Delete(Path.Combine(Application.StartupPath, "DataPath00.txt"));
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                // A version older than the web's forces the download.
                Ui.Set(assistant, "sMapVer", "2026060100");
                Ui.Set(assistant, "filepath", Environment.CurrentDirectory + "/");
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(assistant, "btnDownAndUpdate_Click");
                // the unpack step stops here: Winrar wants a drive-letter folder for its tools
                Assert.True(Ui.PumpUntil(() => Ui.Boxes.Count == 2, 30000));
                answer.Stop();
                Assert.StartsWith("道道通升级助手：|出错了！", Ui.Boxes[1]);
                // The error must not come from touching controls off the UI thread.
                Assert.DoesNotContain("|off the UI thread", Ui.Boxes[1]);
                string saved = Environment.CurrentDirectory + "/FenleRex.rar";
                Assert.Equal(new WebClient().DownloadData("http://www.mapupdate.example:722/DDTMAP/FenleRex.rar"), File.ReadAllBytes(saved));
                // The record is "path-version" in GB2312, e.g. ".../FenleRex.rar-2026120100".
                Assert.Equal(saved + "-2026120100", File.ReadAllText(Path.Combine(Application.StartupPath, "DataPath00.txt"), Encoding.GetEncoding("gb2312")));
            }
        }

        [Fact]
        public void AFailedDownloadIsNeitherRecordedNorInstalled()
        {
            FrmDownLoadDEMO.strDrive = Ui.Device();
            File.Delete(Path.Combine(Application.StartupPath, "DataPath00.txt"));
            // the map cannot be saved: a folder has its name
            Directory.CreateDirectory("FenleRex.rar");
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                Ui.Set(assistant, "sMapVer", "2026060100");
                Ui.Set(assistant, "filepath", Environment.CurrentDirectory + "/");
                Label status = Ui.Get<Label>(assistant, "lblVersion");
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(assistant, "btnDownAndUpdate_Click");
                Assert.True(Ui.PumpUntil(() => status.Text == "下载失败，请检查网络连接！", 30000));
                answer.Stop();
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "DataPath00.txt")));
                // After a failed download the button is enabled again.
                Assert.True(Ui.Get<Button>(assistant, "btnDownAndUpdate").Enabled);
            }
        }

        [Fact]
        public void ARemovedDeviceIsNotLookedForWhenAnotherArrives()
        {
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                // device E had been found
                Ui.Get<System.Collections.ArrayList>(assistant, "alist").Add("E");
                Ui.Set(assistant, "sUSB", "E");
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Volume(assistant, 0x8004, 0x10);
                Ui.Volume(assistant, 0x8000, 0x20);
                answer.Stop();
                // Once both messages are handled, neither alist nor sUSB still holds E.
                Assert.Empty(Ui.Get<System.Collections.ArrayList>(assistant, "alist"));
                Assert.Equal("", Ui.Get<string>(assistant, "sUSB"));
            }
        }

        [Fact]
        public void TheDownloadFolderCanBeChanged()
        {
            string dir = Ui.NewFolder();
            using (FrmDownLoadDEMO assistant = new FrmDownLoadDEMO())
            {
                assistant.Show();
                FolderBrowserDialog dialog = Ui.Get<FolderBrowserDialog>(assistant, "folderBrowserDialog1");
                dialog.SelectedPath = dir;
                // The folder dialog blocks, so a timer clicks its OK button every 200 ms until it
                // closes.
                Timer choose = new Timer { Interval = 200 };
                choose.Tick += delegate { Ui.Get<Button>(dialog, "okButton").PerformClick(); };
                choose.Start();
                Ui.Click(assistant, "button4_Click");
                choose.Stop();
                Assert.Equal(dir, Ui.Get<TextBox>(assistant, "textBox2").Text);
                // filepath keeps the chosen folder with a trailing backslash.
                Assert.Equal(dir + "\\", Ui.Get<string>(assistant, "filepath"));
            }
        }
    }
}
