/*
 * Covers MainForm's start and its menus: the login dialog or a saved login, the eight navigation
 * buttons, logout, exit, the about box and the settings screen behind the super password. Ui.Run
 * performs a step whose dialogs are handed to the onDialog callback, and it returns the messages
 * raised for comparison. Each test first calls Config to choose between a saved login and none,
 * and disposes the forms it leaves open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    [Collection("app")]
    public class MainTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public MainTests(Harness h)
        {
            this.h = h;
        }

        /// <summary>
        /// Answers the login dialog: a wrong password first, then the right one.
        /// </summary>
        private static void LogIn(Form f)
        {
            Ui.Get<TextBox>(f, "txtUser").Text = "admin";
            Ui.Get<TextBox>(f, "txtPass").Text = "bad";
            // The wrong password leaves the dialog open, which allows a second attempt on the same
            // form.
            Ui.Click(f, "btnLogin");
            Assert.True(f.Visible);
            Ui.Get<TextBox>(f, "txtPass").Text = "123456";
            Ui.Click(f, "btnLogin");
        }

        private static string Status(MainForm main)
        {
            return Ui.Get<StatusBar>(main, "sbarMainForm").Text;
        }

        [Fact]
        public void LoginRefusesAWrongPasswordThenShowsTheNavigation()
        {
            // With no saved login, constructing MainForm opens the login dialog.
            h.Config(false);
            MainForm main = null;
            var texts = Ui.Run(() => main = new MainForm(), onDialog: LogIn);
            // Only the failed attempt raises a message; the successful one closes the dialog
            // without one.
            Assert.Equal(new[] { "用户名或密码错误！" }, texts);
            Assert.Equal(8, main.Controls.OfType<navButton>().Count());
            Assert.StartsWith("姓名:张三 登录时间:", Status(main));
            // A successful login writes the password into sys.xml.
            Assert.Contains("<item key=\"Verify\">123456</item>", File.ReadAllText(TLocal.P_ConfigFullPath));
            main.Dispose();
        }

        [Fact]
        public void ASavedLoginIsCheckedWithoutTheDialog()
        {
            h.Config(true);
            MainForm main = null;
            bool asked = false;
            // Any dialog would be recorded and cancelled. The saved login is checked against the
            // server with none shown.
            Ui.Run(() => main = new MainForm(), onDialog: f => { asked = true; f.DialogResult = DialogResult.Cancel; });
            Assert.False(asked);
            Assert.StartsWith("姓名:张三", Status(main));
            // After the saved login, SuperPass holds 8888, the value the settings test types.
            Assert.Equal("8888", TLocal.SuperPass);
            main.Dispose();
        }

        [Fact]
        public void LogoutForgetsTheLoginAndAsksAgain()
        {
            h.Config(true);
            MainForm main = null;
            Ui.Run(() => main = new MainForm());
            main.Show();
            bool asked = false;
            // Verify is already empty when the login dialog opens, so logout removes the saved
            // password before asking again.
            Ui.Run(() => Ui.Click(main, "mnuLogOut"), onDialog: f => { asked = true; Assert.Equal("", TLocal.Verify); LogIn(f); });
            Assert.True(asked);
            Assert.Equal(8, main.Controls.OfType<navButton>().Count());
            main.Dispose();
        }

        [Fact]
        public void ExitAsksFirst()
        {
            h.Config(true);
            MainForm main = null;
            Ui.Run(() => main = new MainForm());
            main.Show();
            // Answering No keeps the main form open; Yes closes and disposes it.
            Assert.Equal(new[] { "您确定要退出本系统吗？" }, Ui.Run(() => Ui.Click(main, "mnuExit"), DialogResult.No));
            Assert.True(main.Visible);
            Ui.Run(() => Ui.Click(main, "mnuExit"), DialogResult.Yes);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void AboutShowsVersionDeviceUserAndServer()
        {
            h.Config(true);
            // Logs in first so that the about box can show the user's real name.
            Ui.Run(() => new ErpService().Login());
            frmAbout about = new frmAbout();
            Assert.Equal("版本号：V1.0.0.0", Ui.Get<Label>(about, "lblVersion").Text);
            // The device number shown is the machine's host name.
            Assert.Equal("设备编号：" + System.Net.Dns.GetHostName(), Ui.Get<Label>(about, "lblSerialCode").Text);
            Assert.Equal("用户姓名：张三", Ui.Get<Label>(about, "lblRealName").Text);
            Assert.Equal("系统网址：" + TLocal.S_General.ServiceAddress, Ui.Get<Label>(about, "lblServer").Text);
            Assert.NotNull(Ui.Get<PictureBox>(about, "pictureBox1").Image);
            about.Dispose();
        }

        [Fact]
        public void SettingsNeedTheSuperPassword()
        {
            h.Config(true);
            MainForm main = null;
            Ui.Run(() => main = new MainForm());
            main.Show();
            var texts = Ui.Run(() => Ui.Click(main, "mnuSetting"), onDialog: f =>
            {
                // 0000 is refused, so the settings screen is not opened.
                Ui.Get<TextBox>(f, "txtPass").Text = "0000";
                Ui.Click(f, "btnOK");
            });
            Assert.Equal(new[] { "超级密码错误，无权进行设置！" }, texts);
            Form settings = null;
            texts = Ui.Run(() => Ui.Click(main, "mnuSetting"), onDialog: f =>
            {
                // The super-password dialog and then the settings screen both pass through this
                // callback, and its type tells the first one apart.
                if (f is SuperPass)
                {
                    Ui.Get<TextBox>(f, "txtPass").Text = "8888";
                    Ui.Click(f, "btnOK");
                    return;
                }
                settings = f;
                // Index 1 of the combo box is stored in sys.xml as IsManuMount 1.
                Ui.Get<ComboBox>(f, "cmbManuMount").SelectedIndex = 1;
                Ui.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "已保存并应用成功！" }, texts);
            Assert.Contains("<item key=\"IsManuMount\">1</item>", File.ReadAllText(TLocal.P_ConfigFullPath));
            // left to its finalizer, the screen lays out text boxes whose fonts may be finalized: Mono ends the process
            Assert.True(settings.IsDisposed);
            settings = null;
            // With the last reference dropped, pending finalizers run now, inside this test,
            // before main is checked and disposed.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            Assert.True(main.Visible);
            main.Dispose();
        }
    }
}
