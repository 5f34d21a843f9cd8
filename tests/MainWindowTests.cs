using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

namespace ObvoVio.Tests
{
    [Collection("forms")]
    public class MainWindowTests
    {
        /// <summary>
        /// Blanks the statics that other tests in the collection set, so the main window starts
        /// with no user, drive, message or tag.
        /// </summary>
        public MainWindowTests()
        {
            ObvoVio.strUserName = "";
            ObvoVio.strDrive = "";
            ObvoVio.strMsg = "";
            ObvoVio.strTag = "";
        }

        [Fact]
        public void SplashFillsTheBarChangesItsTextAndOpensTheMainWindow()
        {
            FrmLoading splash = new FrmLoading();
            ProgressBar bar = Ui.Get<ProgressBar>(splash, "progressBar1");
            Label message = Ui.Get<Label>(splash, "lblLoadMsg");
            Form mainOpened = null;
            // Every 100 ms, looks for the main window the splash opens and closes it so the test
            // is not left waiting on it.
            Timer watch = new Timer { Interval = 100 };
            watch.Tick += delegate
            {
                Form main = Application.OpenForms["ObvoVio"];
                if (main != null && main.Visible)
                {
                    mainOpened = main;
                    main.Close();
                }
            };
            watch.Start();
            splash.Show();
            // Once the bar passes 3, loading has begun and the label must no longer read "label1".
            Assert.True(Ui.PumpUntil(() => bar.Value > 3));
            Assert.NotEqual("label1", message.Text);
            // Loading may take up to 30 seconds.
            Assert.True(Ui.PumpUntil(() => mainOpened != null, 30000));
            watch.Stop();
            mainOpened.Dispose();
            Assert.Equal(bar.Maximum, bar.Value);
            Assert.Equal("加载完成", message.Text);
            Assert.False(splash.Visible);
            splash.Dispose();
        }

        [Fact]
        public void MainWindowShowsNetworkClockAndTheUsersNameAndFace()
        {
            byte[] face;
            using (Bitmap picture = new Bitmap(8, 8))
            using (MemoryStream png = new MemoryStream())
            {
                picture.Save(png, ImageFormat.Png);
                face = png.ToArray();
            }
            // Stores the user's 8×8 PNG face, which the main window loads for this name.
            using (MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand("REPLACE INTO tbUsers (userName, face) VALUES (@name, @face)", conn);
                cmd.Parameters.AddWithValue("@name", "测试用户");
                cmd.Parameters.AddWithValue("@face", face);
                cmd.ExecuteNonQuery();
            }
            ObvoVio.strUserName = "测试用户";
            using (ObvoVio main = new ObvoVio())
            {
                main.Show();
                Label time = Ui.Get<Label>(main, "lblCurTime");
                Assert.True(Ui.PumpUntil(() => time.Text.StartsWith("当前时间：")));
                Assert.Equal("网络连接成功！", Ui.Get<Label>(main, "lblWebLink").Text);
                Assert.Equal("欢迎测试用户成功登录", Ui.Get<Label>(main, "lblUserName").Text);
                // The face image is decoded from the stored bytes, so it keeps their 8×8 size.
                Assert.Equal(new Size(8, 8), main.pictureBoxFace.Image.Size);
                Assert.False(Ui.Get<Button>(main, "btnUpdate").Enabled);

                // closing asks first; "No" keeps the window open
                Timer answer = Ui.Answer(DialogResult.No);
                Ui.Click(main, "btnClose_Click");
                answer.Stop();
                Assert.Equal(new[] { "退出|你确定要退出么？" }, Ui.Boxes);
                Assert.True(main.Visible);
            }
        }

        [Fact]
        public void HomePageShowsTheDiskFactsAndEveryPageOpensAgainAfterItWasLeft()
        {
            using (ObvoVio main = new ObvoVio())
            {
                main.Show();
                Panel panel = Ui.Get<Panel>(main, "panelShow");
                FrmWelcome home = (FrmWelcome)panel.Controls[0];
                // The home page picks up strMsg while it is shown, so the test pumps until the
                // label matches.
                ObvoVio.strMsg = "欢迎成功登录\n\n磁盘符号：(E:\\)";
                Label text = Ui.Get<Label>(home, "lblMsg");
                Assert.True(Ui.PumpUntil(() => text.Text == ObvoVio.strMsg));
                Ui.Click(main, "btnHome_Click");
                // Clicking Home while already home keeps the same page and adds no second
                // FrmWelcome.
                Assert.Same(home, panel.Controls[0]);
                Assert.Single(panel.Controls.OfType<FrmWelcome>());

                // a page left for another one opens anew when its button is clicked again
                Timer answer = Ui.Answer(DialogResult.OK);
                // Down is clicked twice with other pages in between. A page that was left must
                // come back as a fresh form, never a disposed one.
                foreach (var step in new[] { Tuple.Create("btnDown_Click", typeof(FrmFtp)), Tuple.Create("btnHome_Click", typeof(FrmWelcome)),
                    Tuple.Create("btnDeviceManage_Click", typeof(FrmDeviceManage)), Tuple.Create("btnDown_Click", typeof(FrmFtp)),
                    Tuple.Create("btnUpdate_Click", typeof(FrmUpdate)), Tuple.Create("btnValidation_Click", typeof(FrmGenuineValidation)) })
                {
                    Ui.Click(main, step.Item1);
                    Assert.IsType(step.Item2, panel.Controls[0]);
                    Assert.False(((Form)panel.Controls[0]).IsDisposed);
                }
                answer.Stop();
                // None of these pages shows a box.
                Assert.Empty(Ui.Boxes);
            }
        }
    }
}
