using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace ObvoVio.Tests
{
    [Collection("forms")]
    public class DeviceTests
    {
        [Fact]
        public void DriveMasksTurnIntoLettersInBothPrograms()
        {
            Assert.Equal(new[] { 'C', 'E' }, ObvoVio.GetVolumes(0x14));
            Assert.Equal(new[] { 'C', 'E' }, FrmDownLoadDEMO.GetVolumes(0x14));
            Assert.Empty(ObvoVio.GetVolumes(0));
        }

        [Fact]
        public void RemovedVolumeClearsTheDeviceState()
        {
            ObvoVio.strUserName = "";
            ObvoVio.strDrive = "E";
            ObvoVio.strMsg = "磁盘符号：(E:\\)";
            using (ObvoVio main = new ObvoVio())
            {
                main.Show();
                // DBT_DEVICEREMOVECOMPLETE for a volume with unit mask E
                Ui.Volume(main, 0x8004, 0x10);
                Assert.Equal("", ObvoVio.strDrive);
                Assert.Equal("", ObvoVio.strMsg);
                Assert.Equal("设备未连接", Ui.Get<Label>(main, "lblVersion").Text);
                Assert.False(Ui.Get<Button>(main, "btnUpdate").Enabled);
            }
        }

        [Fact]
        public void DevicePageListsDisksAndDrawsTheChosenOne()
        {
            using (ObvoVio main = new ObvoVio())
            {
                Timer answer = Ui.Answer(DialogResult.OK);
                main.Show();
                Ui.Click(main, "btnDeviceManage_Click");
                FrmDeviceManage page = Ui.Get<Panel>(main, "panelShow").Controls.OfType<FrmDeviceManage>().Single();
                ComboBox disks = Ui.Get<ComboBox>(page, "comboBox1");
                Assert.Contains("/", disks.Items.Cast<string>());
                disks.Text = "/";
                Ui.Click(page, "button1_Click");
                answer.Stop();
                Assert.Empty(Ui.Boxes);
            }
        }

        [Fact]
        public void DevicePageResumesAnInterruptedDownload()
        {
            Ui.NewFolder();
            byte[] served = new WebClient().DownloadData("http://www.XXX.com/20120920172200024.flv");
            File.WriteAllBytes("D:\\aa1.flv" + FrmDeviceManage.PERSIST_EXP, served.Take(1000).ToArray());
            using (FrmDeviceManage page = new FrmDeviceManage())
            {
                page.Show();
                Ui.Click(page, "button2_Click");
                Assert.Equal(served, File.ReadAllBytes("D:\\aa1.flv"));
                Assert.False(File.Exists("D:\\aa1.flv" + FrmDeviceManage.PERSIST_EXP));
                Assert.Equal(served.Length + "/" + served.Length + "__" + 1.0.ToString("0.00 %"), Ui.Get<Label>(typeof(FrmDeviceManage), "lblText").Text);
            }
        }
    }
}
