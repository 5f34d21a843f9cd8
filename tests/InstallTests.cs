using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LibUtil;
using Microsoft.Win32;
using Xunit;

namespace ObvoVio.Tests
{
    /// <summary>
    /// Shares the "forms" collection with the other form tests, so xUnit never runs them in
    /// parallel; they all set the same static fields on ObvoVio.
    /// </summary>
    [Collection("forms")]
    public class InstallTests
    {
        /// <summary>
        /// Each test starts with a device, the full tag and a signed-in user. Tests that need
        /// something else overwrite these statics before creating a form.
        /// </summary>
        public InstallTests()
        {
            ObvoVio.strDrive = Ui.Device();
            ObvoVio.strTag = "BDB MDB SOFT ";
            ObvoVio.strUserName = "测试用户";
        }

        /// <summary>
        /// Lists the file names in E:/FenleRex, sorted ordinally so the expected arrays compare in
        /// a fixed order whatever order the file system returns.
        /// </summary>
        static string[] Unpacked()
        {
            return Directory.GetFiles("E:/FenleRex").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Each row holds a tag, a user name and the space-separated names of the tab pages left
        /// once the form is shown. Without a user or without a tag, only tabPage1 is left.
        /// </summary>
        [Theory]
        [InlineData("BDB MDB SOFT ", "", "tabPage1")]
        [InlineData("BDB MDB SOFT ", "测试用户", "tabPage1 tabPage2 tabPage3")]
        [InlineData("MDB ", "测试用户", "tabPage1 tabPage4")]
        [InlineData("", "测试用户", "tabPage1")]
        public void UpdatePageOffersTabsForWhatNeedsUpdating(string tag, string user, string tabs)
        {
            ObvoVio.strTag = tag;
            ObvoVio.strUserName = user;
            using (FrmUpdate page = new FrmUpdate())
            {
                page.Show();
                TabControl tabControl = Ui.Get<TabControl>(page, "tabControl1");
                Assert.Equal(tabs, string.Join(" ", tabControl.TabPages.Cast<TabPage>().Select(t => t.Name)));
            }
        }

        [Fact]
        public void ManualInstallUnpacksAndActivatesAndValidationChecksTheDevice()
        {
            string package = Path.Combine(Environment.CurrentDirectory, "pkg");
            string ignored = "";
            // Fetches the package from the FTP server on local port 2121. Every later step needs
            // this archive. The ref message is not inspected.
            Assert.True(new FtpUpDown("127.0.0.1:2121", "obvovio", "obvovio").Download(package, "FenleRex/soft/RT-H1A03-17AW-K.rar", ref ignored));
            using (ObvoVio main = new ObvoVio())
            using (FrmUpdate page = new FrmUpdate())
            {
                main.Show();
                page.Show();
                Ui.Get<TextBox>(page, "txtChoiceFile").Text = package + "/RT-H1A03-17AW-K.rar";
                // Answers each message box with OK until it is stopped. It must run before the
                // click, because the click does not return while a box is open.
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(page, "btnSetup_Click");
                answer.Stop();
                // Ui.Boxes records every box as "caption|text".
                Assert.Equal(new[] { "道道通提示：|安装成功！" }, Ui.Boxes);
                // A manual install leaves SerialID.txt and cda.dat beside the unpacked file. The
                // validation steps below depend on cda.dat.
                Assert.Equal(new[] { "RT-H1A03-17AW-K.txt", "SerialID.txt", "cda.dat" }, Unpacked());

                // Each step removes more than the last: cda.dat overwritten with zeros, then
                // deleted, then the whole folder. Each gives its own result, so the order matters.
                Assert.Equal("验证通过，你的导航软件是正版软件！", Validate(main));
                File.WriteAllText("E:/FenleRex/cda.dat", "0000000000000000");
                Assert.Equal("验证失败，你的导航软件不是正版软件！", Validate(main));
                File.Delete("E:/FenleRex/cda.dat");
                Assert.Equal("你的导航软件还未激活！", Validate(main));
                Directory.Delete("E:/FenleRex", true);
                Assert.Equal("你还未安装道道通导航软件！", Validate(main));
            }
        }

        /// <summary>
        /// Reads lblResult from the page that the validation click puts first in panelShow.
        /// </summary>
        static string Validate(ObvoVio main)
        {
            // leaving the page through the home page makes the next click check anew
            Ui.Click(main, "btnHome_Click");
            Ui.Click(main, "btnValidation_Click");
            return Ui.Get<Label>(Ui.Get<Panel>(main, "panelShow").Controls[0], "lblResult").Text;
        }

        [Fact]
        public void AutoInstallUnpacksTheRecordedDownloads()
        {
            // With no download records left from earlier runs, auto install has nothing to install
            // and says so.
            foreach (string record in new[] { "SoftDownPath.txt", "DataDownPath.txt", "MdbDownPath.txt" })
            {
                File.Delete(Path.Combine(Application.StartupPath, record));
            }
            ObvoVio.strTag = "SOFT ";
            using (FrmUpdate page = new FrmUpdate())
            {
                page.Show();
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(page, "btnAutoSetup_Click");
                Assert.Equal(new[] { "道道通助手：|您还没有下载软件和数据！" }, Ui.Boxes);

                // saved in a folder as Mono's dialogs give it
                string downloads = Environment.CurrentDirectory + "/dl";
                // A download of type "soft" through FrmProgressBar writes the record that the next
                // auto install reads.
                new FrmProgressBar("RT-H1A03-17AW-K.rar", downloads, "FenleRex/soft/RT-H1A03-17AW-K.rar", "soft", "").ShowDialog();
                // Only the boxes from the next click are compared.
                Ui.Boxes.Clear();
                Ui.Click(page, "btnAutoSetup_Click");
                // A confirmation comes before the install. Unlike a manual install, only the
                // archive's own file is unpacked, without SerialID.txt or cda.dat.
                Assert.Equal(new[] { "道道通助手：|确定要安装升级吗？", "道道通助手：|安装成功！" }, Ui.Boxes);
                Assert.Equal(new[] { "RT-H1A03-17AW-K.txt" }, Unpacked());

                // a later install that fails is not reported as the earlier success
                File.WriteAllText(downloads + "/RT-H1A03-17AW-K.rar", "not an archive");
                Ui.Boxes.Clear();
                Ui.Click(page, "btnAutoSetup_Click");
                answer.Stop();
                Assert.Equal(new[] { "道道通助手：|确定要安装升级吗？", "道道通助手：|安装失败，请检查软件数据是否正确！" }, Ui.Boxes);
            }
        }

        [Fact]
        public void OneClickUpgradeUnpacksTheChosenSoftwareAndTheMapData()
        {
            using (FrmUpdate page = new FrmUpdate())
            {
                page.Show();
                // Clicking the label fills cboCompany. The editions are compared sorted because
                // their order is not checked.
                Ui.Click(page, "lblChoiceCompany_Click");
                ComboBox company = Ui.Get<ComboBox>(page, "cboCompany");
                Assert.Equal(new[] { "定制版", "标准版" }, company.Items.Cast<string>().OrderBy(n => n).ToArray());
                company.SelectedItem = "标准版";
                // Selecting the third tab lists the chosen edition's software in lstView.
                Ui.Get<TabControl>(page, "tabControl1").SelectedIndex = 2;
                ListView list = Ui.Get<ListView>(page, "lstView");
                Assert.Equal("RT-H1A03-17AW-K.rar", list.Items.Cast<ListViewItem>().Single().Text);
                Assert.Equal("293KB", Ui.Size(list, "RT-H1A03-17AW-K.rar"));
                list.Items[0].Selected = true;
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(page, "btnAutoUpdate_Click");
                answer.Stop();
                Assert.Equal(new[] { "道道通助手：|确认要升级吗？", "道道通助手：|RT-H1A03-17AW-K.rar安装成功！" }, Ui.Boxes);
                // Besides the chosen software, the upgrade unpacks 17版 and FenleRex into the
                // device folder and keeps 17版.rar under D:/Downloads.
                Assert.Equal(new[] { "17版.txt", "FenleRex.txt", "RT-H1A03-17AW-K.txt" }, Unpacked());
                Assert.True(File.Exists("D:/Downloads/17版.rar"));
            }
        }

        [Fact]
        public void OneClickUpgradeReportsAFailedStepAndClosesAfterAnError()
        {
            string downloads = Environment.CurrentDirectory + "/dl";
            Timer answer = Ui.Answer(DialogResult.OK);
            // the server lacks the map data
            FrmProgressBar upgrade = new FrmProgressBar("RT-H1A03-17AW-K.rar", downloads, "FenleRex/soft/RT-H1A03-17AW-K.rar", "", "YJSJ");
            // Points the data folder at a path the server lacks. The failed data step is then
            // reported as a failed install.
            Ui.Set(upgrade, "remotingFolderData", "FenleRex/none");
            upgrade.ShowDialog();
            Assert.Equal(new[] { "道道通助手：|RT-H1A03-17AW-K.rar安装失败！" }, Ui.Boxes);

            // the device's install folder is a file: the error is shown and the window closes
            ObvoVio.strDrive = Environment.CurrentDirectory + "/F";
            File.WriteAllText("F:\\FenleRex", "");
            Ui.Boxes.Clear();
            upgrade = new FrmProgressBar("RT-H1A03-17AW-K.rar", downloads, "FenleRex/soft/RT-H1A03-17AW-K.rar", "", "YJSJ");
            // Show instead of ShowDialog, so the test can pump messages until the form disposes
            // itself after the error box.
            upgrade.Show();
            Assert.True(Ui.PumpUntil(() => upgrade.IsDisposed));
            answer.Stop();
            // Only the start of the text is fixed.
            Assert.StartsWith("道道通助手：|RT-H1A03-17AW-K.rar下载失败，请检查网络连接！", Ui.Boxes[0]);
        }

        [Fact]
        public void IncrementalUpdateUnpacksEveryFile()
        {
            using (FrmUpdate page = new FrmUpdate())
            {
                page.Show();
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(page, "btnUpdateData_Click");
                answer.Stop();
                // The boxes are sorted because the order of the two reports is not checked.
                Assert.Equal(new[] { "道道通助手：|17版.rar安装成功！", "道道通助手：|18.rar安装成功！" }, Ui.Boxes.OrderBy(b => b));
                Assert.Equal(new[] { "17版.txt", "18.txt" }, Unpacked());
            }
        }

        [Fact]
        public void DetectVersionAndDownloadRarReadAndFetchFiles()
        {
            Directory.CreateDirectory("D:");
            // Lines of the form "name:version". Detecting shows the BDB version in a box with an
            // empty caption.
            File.WriteAllText("D:/VersionInfo.dat", "BDB:2026.12\nMDB:2026.11\n");
            using (FrmUpdate page = new FrmUpdate())
            {
                page.Show();
                Timer answer = Ui.Answer(DialogResult.OK);
                Ui.Click(page, "btnDetectingSys_Click");
                Ui.Click(page, "button1_Click");
                answer.Stop();
                Assert.Equal(new[] { "|2026.12" }, Ui.Boxes);
                Assert.True(File.Exists("C:/RT-H1A03-17AW-K.rar"));
            }
        }

        [Fact]
        public void ArchivesArePackedAndUnpackedThroughWinRAR()
        {
            Assert.True(WinRARCSharp.Exists());
            // The App Paths key's default value is WinRAR's install path, so this test needs
            // WinRAR installed.
            string winrar = (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe").GetValue("");
            Timer answer = Ui.Answer(DialogResult.OK);
            Directory.CreateDirectory("C:/my src/sub");
            File.WriteAllText("C:/my src/a.txt", "a");
            File.WriteAllText("C:/my src/sub/b.txt", "b");
            // Mono starts C:\tmp\...\tools\WinRAR64.exe as /tmp/.../tools/WinRAR64.exe
            Directory.CreateDirectory("tools");
            // The name follows the process bitness: IntPtr.Size 8 gives WinRAR64.exe, and 4 gives
            // WinRAR32.exe.
            Ui.Link("tools/WinRAR" + IntPtr.Size * 8 + ".exe", winrar);
            // Turns the current directory into a C: path, e.g. "/tmp/x" becomes "C:\tmp\x\tools\".
            string tools = "C:" + Environment.CurrentDirectory.Replace('/', '\\') + "\\tools\\";

            // names with spaces stay whole
            Winrar rar = new Winrar(tools);
            rar.Compress("C:\\my src\\", "C:\\my all.rar", false);
            Assert.True(rar.Decompress("C:\\my all.rar", "C:\\my out\\", false));
            Assert.Equal("b", File.ReadAllText("C:/my out/sub/b.txt"));
            // Files passed one by one are stored without their folders, so b.txt ends up directly
            // in C:/one.
            rar.Compress("C:\\one.rar", false, "C:\\my src\\a.txt", "C:\\my src\\sub\\b.txt");
            // The arguments are the target folder, the folder holding the archive and the archive
            // name.
            Assert.True(WinRARCSharp.unCompressRAR(Environment.CurrentDirectory + "/C:/one", "C:", "one.rar"));
            Assert.Equal("b", File.ReadAllText("C:/one/b.txt"));
            Assert.True(File.Exists("C:/one/a.txt"));
            // The arguments are the source folder, the output folder and the archive name.
            Assert.True(WinRARCSharp.RAR(Environment.CurrentDirectory + "/C:/my src", Environment.CurrentDirectory + "/C:", "my src.rar"));
            Assert.True(File.Exists("C:/my src.rar"));
            // the progress-bar form is given the archive's own path
            Assert.True(WinRARCSharp.unCompressRAR(Environment.CurrentDirectory + "/C:/bar", Environment.CurrentDirectory + "/C:/one.rar", "one.rar", new ProgressBar()));
            Assert.True(File.Exists("C:/bar/a.txt"));

            // WinRAR fails (an archive name taken by a folder, a corrupt archive): nothing is deleted.
            // As on Windows, C:\my src\a.txt and C:\bad.rar name the files WinRAR was given.
            Directory.CreateDirectory("C:/taken.rar");
            Ui.Link("C:\\my src\\a.txt", Environment.CurrentDirectory + "/C:/my src/a.txt");
            rar.Compress("C:\\my src\\", "C:\\taken.rar", true);
            rar.Compress("C:\\taken.rar", true, "C:\\my src\\a.txt");
            Assert.True(File.Exists("C:\\my src\\a.txt"));
            Assert.True(File.Exists("C:/my src/sub/b.txt"));
            Assert.False(WinRARCSharp.RAR(Environment.CurrentDirectory + "/C:/my src", Environment.CurrentDirectory + "/C:", "taken.rar"));
            File.WriteAllText("C:/bad.rar", "not an archive");
            Ui.Link("C:\\bad.rar", Environment.CurrentDirectory + "/C:/bad.rar");
            Assert.False(rar.Decompress("C:\\bad.rar", "C:\\out\\", true));
            Assert.True(File.Exists("C:\\bad.rar"));
            answer.Stop();

            // C:\all.zip was never created. Decompress returns false instead of throwing.
            Assert.False(rar.Decompress("C:\\all.zip", "C:\\out\\", false));
            // A tools folder without a drive letter is rejected when the Winrar is constructed.
            Assert.ThrowsAny<Exception>(() => new Winrar("/usr/bin/"));
        }
    }
}
