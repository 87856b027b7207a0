/*
 * Acts as the main shell of a handheld terminal app. The constructor initializes the device and
 * audio, makes sure a local config file exists, and loads settings into the static TLocal state.
 * It then either re-checks a stored verification through ErpService.Login or falls back to the
 * LoginForm dialog. After a successful login, LoadModuleByPos adds a grid of navButtons, and
 * double-clicking one opens the matching work form modally. Logout clears the stored credentials
 * and returns to the login dialog. Closing asks for confirmation before calling Device.SysExit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace TalnoVan
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuRootMenu;
        private System.Windows.Forms.MenuItem mnuPkbar;
        private System.Windows.Forms.MenuItem mnuAboutMe;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.StatusBar sbarMainForm;
        private System.Windows.Forms.MenuItem mnuLogOut;
        private System.Windows.Forms.MenuItem mnuSetting;
        private System.Windows.Forms.MenuItem mnuLocal;
        private System.Windows.Forms.MenuItem mnuPdbar;

        private System.Windows.Forms.MenuItem mnuVerify;

        /// <summary>
        /// Set true at the end of the first LoadModuleByPos call, so the navigation buttons are
        /// added only once per form, even though showLogin can run again after a logout.
        /// </summary>
        private bool isModuleLoaded = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not during finalization;
            // the base form is disposed in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuRootMenu = new System.Windows.Forms.MenuItem();
            this.mnuLocal = new System.Windows.Forms.MenuItem();
            this.mnuPdbar = new System.Windows.Forms.MenuItem();
            this.mnuPkbar = new System.Windows.Forms.MenuItem();
            this.mnuSetting = new System.Windows.Forms.MenuItem();
            this.mnuAboutMe = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuLogOut = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.sbarMainForm = new System.Windows.Forms.StatusBar();
            this.mnuVerify = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuRootMenu);
            // 
            // mnuRootMenu
            // 
            this.mnuRootMenu.MenuItems.Add(this.mnuLocal);
            this.mnuRootMenu.MenuItems.Add(this.mnuPdbar);
            this.mnuRootMenu.MenuItems.Add(this.mnuPkbar);
            this.mnuRootMenu.MenuItems.Add(this.mnuVerify);
            this.mnuRootMenu.MenuItems.Add(this.mnuSetting);
            this.mnuRootMenu.MenuItems.Add(this.mnuAboutMe);
            this.mnuRootMenu.MenuItems.Add(this.menuItem7);
            this.mnuRootMenu.MenuItems.Add(this.mnuLogOut);
            this.mnuRootMenu.MenuItems.Add(this.mnuExit);
            this.mnuRootMenu.Text = "菜单";
            // 
            // mnuLocal
            // 
            this.mnuLocal.Text = "信息查询";
            this.mnuLocal.Click += new System.EventHandler(this.mnuLocal_Click);
            // 
            // mnuPdbar
            // 
            this.mnuPdbar.Text = "条码补齐";
            this.mnuPdbar.Click += new System.EventHandler(this.mnuPdbar_Click);
            // 
            // mnuPkbar
            // 
            this.mnuPkbar.Text = "箱码采集";
            this.mnuPkbar.Click += new System.EventHandler(this.mnuPkbar_Click);
            // 
            // mnuSetting
            // 
            this.mnuSetting.Text = "选项";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // mnuAboutMe
            // 
            this.mnuAboutMe.Text = "关于";
            this.mnuAboutMe.Click += new System.EventHandler(this.mnuAboutMe_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // mnuLogOut
            // 
            this.mnuLogOut.Text = "注销";
            this.mnuLogOut.Click += new System.EventHandler(this.mnuLogOut_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // sbarMainForm
            // 
            this.sbarMainForm.Location = new System.Drawing.Point(0, 245);
            this.sbarMainForm.Name = "sbarMainForm";
            this.sbarMainForm.Size = new System.Drawing.Size(238, 24);
            this.sbarMainForm.Text = "当前用户：";
            // 
            // mnuVerify
            // 
            this.mnuVerify.Text = "标签校验";
            this.mnuVerify.Click += new System.EventHandler(this.mnuVerify_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(238, 269);
            this.Controls.Add(this.sbarMainForm);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "云岭科技智能终端";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        public MainForm()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            //Init System
            Device.SysInit();
            ToolBeep.initAudio();
            //Load Setting
            try
            {
                // The wait dialog is disposed on the success path and also in the catch block, so
                // it never stays on screen after this step.
                frmWaittingHelp.Show("正在读取本地配置...");

                string cfile = TLocal.P_ConfigFullPath;
                // On first run no config file exists yet, so the embedded
                // TalnoVan.Resource.sys.xml is copied byte for byte to TLocal.P_ConfigFullPath
                // before settings are read. Any exception here lands in the catch below and exits
                // the app.
                if (!File.Exists(cfile))
                {
                    Stream stream = this.GetType().Assembly.GetManifestResourceStream("TalnoVan.Resource.sys.xml");
                    BinaryReader binReader = new BinaryReader(stream);
                    FileStream fileStream = File.Create(cfile);
                    // The whole resource is read as one byte array, and its length is cast to int
                    // for both the read and the write.
                    fileStream.Write(binReader.ReadBytes((int)stream.Length), 0, (int)stream.Length);
                    binReader.Close();
                    stream.Close();
                    fileStream.Close();
                }


                // Fills the TLocal static fields, including Verify and AppName, which the code
                // below reads.
                TLocal.ReadSettings();
             
                frmWaittingHelp.Dispose();
                
                this.Text = TLocal.AppName;
                
            }
            catch
            {
                // Any failure while creating or reading the config shows a message for five
                // seconds and then exits. The return skips the login step entirely.
                frmWaittingHelp.Show("读取配置文件失败，请重新配置参数！");
                Thread.Sleep(5000);

                frmWaittingHelp.Dispose();
              
                Application.Exit();
                return;
            }

            
            // A non-empty stored Verify means an earlier session exists, so the server is asked to
            // confirm it instead of prompting the user.
            if (!TLocal.Verify.Equals(string.Empty))
            {
                frmWaittingHelp.Show("正在验证身份...");

                //从网上验证身份
                //用户信息保存在 TLocal 的静态变量中
                ErpService s = new ErpService();
                try
                {
                    // Return codes: 1 means accepted and -1 means rejected. Any other value is
                    // treated as a network failure by throwing into the catch below.
                    int state = s.Login();
              
                    s = null;
                  
                    frmWaittingHelp.Dispose();

                    if (state == 1)
                    {
                        LoadModuleByPos(2, 30);

                        this.sbarMainForm.Text = string.Format("姓名:{0} 登录时间:{1}", TLocal.RealName, TLocal.LoginTime.ToString("yyyy-MM-dd HH:mm"));

                        
                    }
                    else if (state == -1)
                    {
                        MessageBox.Show("身份验证失败，需要重新登陆！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                        showLogin();
                    }
                    else
                    {
                        throw new Exception("网络连接失败！");
                    }
                }
                catch
                {
                    // Any exception in the try block, including the one thrown for an unknown
                    // state, shows a five-second network message and falls back to the login
                    // dialog.
                    s = null;
                    frmWaittingHelp.Show("连接网络失败，不能验证身份！");
                    Thread.Sleep(5000);
                    frmWaittingHelp.Dispose();

                    showLogin();
                }
            }
            else
            {
                showLogin();
            }
        }

        /// <summary>
        /// While LoginForm is open, the main form stays hidden. OK restores the title, shows the
        /// form, adds the buttons once and fills the status bar. Any other result exits the
        /// application. This method is also used after a logout.
        /// </summary>
        private void showLogin()
        {
            LoginForm login = new LoginForm();
            this.Hide();
            if (login.ShowDialog() == DialogResult.OK)
            {
                this.Text = TLocal.AppName;

              
                this.Show();

                // Buttons start at (2, 30), below the form's top edge; the isModuleLoaded guard
                // skips this on a repeat login after logout.
                LoadModuleByPos(2, 30);
                this.sbarMainForm.Text = string.Format("姓名:{0} 登录时间:{1}", TLocal.RealName, TLocal.LoginTime.ToString("yyyy-MM-dd HH:mm"));
          

            }
            else
            {
                Application.Exit();
            }

        }

        /// <summary>
        /// Only a Yes answer runs Device.SysExit and lets the close proceed; No cancels the close
        /// and keeps the app running.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MessageBox.Show("您确定要退出本系统吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Device.SysExit();
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This handler and the other modal work-form handlers hide the main form while the child
        /// form is open, then show it again when the child returns.
        /// </summary>
        private void mnuLocal_Click(object sender, System.EventArgs e)
        {
            LocalForm frm = new LocalForm();
            this.Hide();
            frm.ShowDialog();
            this.Show();
        }

        private void mnuPdbar_Click(object sender, System.EventArgs e)
        {
            PdCustomForm frm = new PdCustomForm();
            this.Hide();
            frm.ShowDialog();
            this.Show();
        }

        private void mnuVerify_Click(object sender, System.EventArgs e)
        {
            VerifyForm frm = new VerifyForm();
            this.Hide();
            frm.ShowDialog();
            this.Show();
        }

        private void mnuAboutMe_Click(object sender, System.EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        /// <summary>
        /// The settings form opens only when SuperPass returns OK and TLocal.IsSuper is set. OK
        /// without super rights shows an error, and any other result does nothing.
        /// </summary>
        private void mnuSetting_Click(object sender, System.EventArgs e)
        {
            SuperPass frmSuperPass = new SuperPass();

            DialogResult dlret = frmSuperPass.ShowDialog();

            if (dlret == DialogResult.OK && TLocal.IsSuper)
            {
                frmSetting frm = new frmSetting();
                frm.ShowDialog();
                frm.Dispose();
            }
            else if (dlret == DialogResult.OK)
            {
                MessageBox.Show("超级密码错误，无权进行设置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On a server state of 1, RealName and Verify are cleared and the config is saved, so the
        /// next start prompts for login; then the login dialog is shown. Any other state or
        /// exception shows a network message, and the user stays logged in.
        /// </summary>
        private void mnuLogOut_Click(object sender, System.EventArgs e)
        {
            ErpService s = new ErpService();
            try
            {

                int state = s.Logout();
           
                s = null;

                if (state == 1)
                {
                    TLocal.RealName = null;
                    TLocal.Verify = "";
                    TLocal.saveConfig();

                    showLogin();

                }
                else
                {
                    throw new Exception("网络连接失败！");
                }
            }
            catch
            {
                s = null;
                MessageBox.Show("网张连接失败，请检查网络或服务器配置。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            }

        }

        /// <summary>
        /// Unlike the other work forms, the main form stays visible behind this dialog.
        /// </summary>
        private void mnuPkbar_Click(object sender, EventArgs e)
        {
            PkCustomForm frm = new PkCustomForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// Builds one button per row of the table and lays them out in two columns. An odd tabindex
        /// moves x to 121; an even one resets x to 2 and adds 55 to y. Starting from (2,30), the
        /// buttons land at (2,30), (121,30), (2,85), (121,85), and so on down to (121,195). Because
        /// the second column and later rows use fixed x values, startx affects only the first
        /// button.
        /// </summary>
        private void LoadModuleByPos(int startx, int starty)
        {
            if (isModuleLoaded) { return; }

            frmWaittingHelp.Show("正在加载模块，请稍候...");

            int tabindex = 1;


            // Each row holds a caption, a control name and an image resource name. Dispatch in
            // btnNav_OnButtonDoubleClicked matches on the caption text, so a caption changed here
            // must also be changed there.
            string[,] btns = { { "点数操作", "CountForm" ,"count.jpg"},
                               { "入库作业", "Inbound","location.jpg"},
                                 { "拣货出库", "Outbound","outbound.jpg" },
                               { "装箱扫描", "Pack","pack.jpg"},
                               { "库存盘点", "Checkbound","check.jpg" },
                                 { "移库扫描", "Move","move.jpg" },
                               { "反出库", "DeoutForm","deout.jpg"},
                               { "信息查询", "LocalForm","info.jpg"}
                           };

            for (int i = 0; i < btns.GetLength(0); i++)
            {
                navButton btn = new navButton();
                btn.BackColor = System.Drawing.SystemColors.Window;
                btn.Location = new System.Drawing.Point(startx, starty);
                btn.P_Caption = btns[i, 0];
                btn.Name = btns[i, 1];

                // The image name must exist as an embedded resource under TalnoVan.Resource,
                // otherwise the Bitmap constructor fails.
                Stream stream = this.GetType().Assembly.GetManifestResourceStream(string.Format("TalnoVan.Resource.{0}", btns[i, 2]));
                // If the image named in the table is not embedded under TalnoVan.Resource, no
                // stream is found and the Bitmap cannot be built.
                Image logoImg = new Bitmap(stream);

                btn.P_Image = logoImg;

                // A width of 116 keeps both columns, at x=2 and x=121, inside the 238-pixel client
                // width.
                btn.Size = new System.Drawing.Size(116, 50);
                btn.TabIndex = tabindex;
                // Only the first button starts in the selected state.
                btn.P_Selected = tabindex == 1;
                btn.OnButtonDoubleClicked += new EventHandler(btnNav_OnButtonDoubleClicked);
                this.Controls.Add(btn);

                if (tabindex % 2 == 1)
                {
                    startx = 121;
                }
                else
                {
                    startx = 2;
                    starty = starty + 55;
                }

                tabindex++;
            }
            frmWaittingHelp.Dispose();

            isModuleLoaded = true;
        }

        /// <summary>
        /// The main form is hidden, then each caption check runs in turn. Since the captions are
        /// distinct, at most one form opens. A caption with no matching branch just hides and
        /// re-shows the main form.
        /// </summary>
        private void btnNav_OnButtonDoubleClicked(object sender, System.EventArgs e)
        {
            navButton btn = (navButton)sender;
            this.Hide();
            if (btn.P_Caption == "点数操作")
            {
                CountForm frm = new CountForm();
                frm.ShowDialog();
            }

        

            if (btn.P_Caption == "入库作业")
            {
                InForm frm = new InForm();
                frm.ShowDialog();
             
            }

            
            if (btn.P_Caption == "拣货出库")
            {
                

                // An OutMode of 1 opens OutcuForm; any other value opens OutboundForm.
                if (TLocal.S_General.OutMode == 1)
                {
                    OutcuForm frm = new OutcuForm();
                    frm.ShowDialog();
                }
                else
                {
                    OutboundForm frm = new OutboundForm();
                    frm.ShowDialog();
                }
                
            }

            if (btn.P_Caption == "库存盘点")
            {
                CheckForm frm = new CheckForm();
                frm.ShowDialog();
            }

            if (btn.P_Caption == "移库扫描")
            {
                MoveForm frm = new MoveForm();
                frm.ShowDialog();
            }

            if (btn.P_Caption == "装箱扫描")
            {
                PackForm frm = new PackForm();
                frm.ShowDialog();
            }

            if (btn.P_Caption == "反出库")
            {
                DeoutForm frm = new DeoutForm();
                frm.ShowDialog();
            }

            if (btn.P_Caption == "信息查询")
            {
                LocalForm frm = new LocalForm();
                frm.ShowDialog();
            }

            // Runs after whichever modal form was opened has returned, or right away if no caption
            // matched.
            this.Show();
        }
    }
}
