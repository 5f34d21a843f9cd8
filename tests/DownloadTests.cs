using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using LibUtil;
using Xunit;

namespace ObvoVio.Tests
{
    [Collection("forms")]
    public class DownloadTests
    {
        public DownloadTests()
        {
            ObvoVio.strDrive = "";
            ObvoVio.strTag = "";
        }

        static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void DownloadCentreListsSoftwareDataIncrementsAndCustomerVersionsAndDownloads()
        {
            string dir = Ui.NewFolder();
            Timer answer = Ui.Answer(DialogResult.OK);
            using (ObvoVio main = new ObvoVio())
            {
                main.Show();
                Ui.Click(main, "btnDown_Click");
                FrmFtp page = Ui.Get<Panel>(main, "panelShow").Controls.OfType<FrmFtp>().Single();
                ListView list = Ui.Get<ListView>(page, "lstView");
                Ui.Click(page, "btnShow_Click");
                Assert.Equal(new[] { "RT-H1A03-17AW-K.rar" }, Names(list));
                ListViewItem soft = list.Items[0];
                Assert.EndsWith("KB", soft.SubItems[1].Text);
                Assert.Equal(DateTime.Now.Year.ToString(), soft.SubItems[2].Text.Substring(0, 4));

                // a name without a dot is listed too; sizes in whole KB, or MB with hundredths
                Ui.Click(page, "btnLookData_Click");
                Assert.Equal(new[] { "FenleRex.rar", "更新说明" }, Names(list));
                Assert.Equal("293KB", Ui.Size(list, "FenleRex.rar"));
                Ui.Click(page, "btnIncrementalData_Click");
                Assert.Equal(new[] { "17版.rar", "18.rar" }, Names(list));
                Assert.Equal("1.43MB", Ui.Size(list, "18.rar"));

                // every customer version is offered, the last one too
                Ui.Click(page, "lblChoiceCompany_Click");
                ComboBox company = Ui.Get<ComboBox>(page, "cboCompany");
                Assert.Equal(new[] { "定制版", "标准版" }, company.Items.Cast<string>().OrderBy(n => n).ToArray());
                company.Text = "定制版";
                Ui.Click(page, "btnShow_Click");
                Assert.Equal(new[] { "RT-H1A03-17AW-D.rar" }, Names(list));

                // 下载: saved where the save dialog says, as Mono's dialogs give it
                list.Items[0].Selected = true;
                SaveFileDialog save = Ui.Get<SaveFileDialog>(page, "DownSaveFileDialog");
                Timer choose = new Timer { Interval = 200 };
                choose.Tick += delegate
                {
                    if (!Ui.Get<Form>(save, "form").Visible) return;
                    choose.Stop();
                    Ui.Get<ComboBox>(save, "fileNameComboBox").Text = dir + "/RT-H1A03-17AW-D.rar";
                    Ui.Get<Button>(save, "openSaveButton").PerformClick();
                };
                choose.Start();
                Ui.Click(page, "btnDown_Click");
                answer.Stop();
                Assert.Equal(new[] { "道道通助手：|确认要下载RT-H1A03-17AW-D.rar吗？", "道道通助手：|RT-H1A03-17AW-D.rar" }, Ui.Boxes);
                Assert.True(File.Exists(dir + "/RT-H1A03-17AW-D.rar"));
                Assert.Equal(dir + "/RT-H1A03-17AW-D.rar", File.ReadAllText(Path.Combine(Application.StartupPath, "SoftDownPath.txt")));
            }
        }

        [Theory]
        [InlineData("data", "FenleRex/data/FenleRex.rar", "DataDownPath.txt")]
        [InlineData("mdb", "FenleRex/mdb/18.rar", "MdbDownPath.txt")]
        public void DownloadRecordsWhereTheFileWasSaved(string sign, string remote, string record)
        {
            string dir = Ui.NewFolder();
            string name = Path.GetFileName(remote);
            Timer answer = Ui.Answer(DialogResult.OK);
            new FrmProgressBar(name, dir, remote, sign, "").ShowDialog();
            answer.Stop();
            Assert.Equal(new[] { "道道通助手：|" + name }, Ui.Boxes);
            Assert.True(File.Exists(Path.Combine(dir, name)));
            Assert.Equal(dir + "/" + name, File.ReadAllText(Path.Combine(Application.StartupPath, record)));
        }

        [Fact]
        public void MissingFileReportsAFailedDownload()
        {
            string dir = Ui.NewFolder();
            Timer answer = Ui.Answer(DialogResult.OK);
            new FrmProgressBar("无.rar", dir, "FenleRex/soft/无.rar", "soft", "").ShowDialog();
            answer.Stop();
            Assert.Equal(new[] { "道道通助手：|无.rar无.rar下载失败，请检查网络连接！" }, Ui.Boxes);
            Assert.False(File.Exists(Path.Combine(dir, "无.rar")));
        }

        [Fact]
        public void FtpClientReportsAServerThatIsDown()
        {
            FtpUpDown down = new FtpUpDown("127.0.0.1:1", "obvovio", "obvovio");
            string error = "";
            Assert.False(down.Download(Ui.NewFolder(), "FenleRex/ueconfig.dat", ref error));
            Assert.NotEqual("", error);
            Assert.Throws<WebException>(() => down.GetFileList("FenleRex/soft"));
        }

        static ObvoVio Device(string local)
        {
            Directory.CreateDirectory(Path.Combine(Ui.NewFolder(), "E:", "FenleRex"));
            ObvoVio.strDrive = Path.Combine(Environment.CurrentDirectory, "E");
            if (local != null)
            {
                File.WriteAllText("E:/FenleRex/ueconfig.dat", local);
            }
            ObvoVio main = new ObvoVio();
            Ui.Call(main, "Detecting");
            return main;
        }

        [Theory]
        [InlineData("BDB:2026.12\nMDB:2026.12\nSoft:3.2.0\n", "已是最新版本！", "")]
        [InlineData("BDB:2026.06\nMDB:2026.06\nSoft:3.2.0\n", "需要更新？", "BDB MDB ")]
        [InlineData("BDB:2026.12\nMDB:2026.12\nSoft:3.1.0\n", "需要更新？", "SOFT ")]
        [InlineData(null, "存在新版本", "BDB MDB SOFT ")]
        public void VersionCheckComparesTheDeviceWithTheServer(string local, string label, string tag)
        {
            using (ObvoVio main = Device(local))
            {
                Assert.Equal(label, Ui.Get<Label>(main, "lblVersion").Text);
                Assert.Equal(tag, ObvoVio.strTag);
            }
        }
    }
}
