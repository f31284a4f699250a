/*
 * Shows a fixed-size, always-on-top window that reports file details and hashes in one multiline
 * text box. Files come in by the browse dialog, by drag-and-drop, or by the context menu's folder
 * batch. Each path goes through ShowText, which asks FileManager for the data and appends only the
 * fields whose checkboxes are ticked. The text box's TextChanged event enables or disables the
 * clear, copy and save buttons, and the context menu items call the button handlers. Drag-and-drop
 * depends on DragEnter storing the first dropped path in a field that DragDrop then reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Get_Hash
{
    /// <summary>
    /// 主窗体类
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Owns CMUse, because the menu is created with this container, and Dispose releases it.
        /// </summary>
        private IContainer components = null;

        private CheckBox cbVersion;
        private CheckBox cbMD5;
        private CheckBox cbSHA1;
        private CheckBox cbCRC32;
        private TextBox txtResult;
        private Button btnClearText;
        private Button btnCopyText;
        private Button btnSaveText;
        private ContextMenuStrip CMUse;
        private ToolStripMenuItem ClearText;
        private ToolStripMenuItem CopyText;
        private ToolStripMenuItem SaveText;
        private Button btnLL;
        private PictureBox pcbClock;
        private CheckBox cbFilePs;
        private CheckBox cbFileSize;
        private CheckBox cbModifyTime;
        private CheckBox cbCreateTime;
        /// <summary>
        /// One instance serves both reading file info in ShowText and writing saved text in
        /// btnSaveText_Click.
        /// </summary>
        private FileManager fileManager = new FileManager();
        private ToolStripMenuItem BatGetHash;
        /// <summary>
        /// Set by txtResult_DragEnter and read by txtResult_DragDrop, so the drop always shows the
        /// path recorded by the latest accepted DragEnter.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
        {
            //加载组件
            InitializeComponent();
            //Mono 的 TextBox 自带右键菜单，会盖过 CMUse；Windows 上本来就是 null
            txtResult.ContextMenu = null;

            //获取焦点
            txtResult.Focus();

            //将这些复选按钮全部选上
            cbCreateTime.Checked = true;
            // Every field starts out included, so a fresh window reports everything until the user
            // unticks boxes.
            cbModifyTime.Checked = true;
            cbFileSize.Checked = true;
            cbFilePs.Checked = true;
            cbVersion.Checked = true;
            cbMD5.Checked = true;
            cbSHA1.Checked = true;
            cbCRC32.Checked = true;

            //设置按钮禁用
            btnClearText.Enabled = false;
            // The text box starts empty, so these stay disabled until TextChanged sees text.
            btnCopyText.Enabled = false;
            btnSaveText.Enabled = false;

        }

        #region 组件事件

        /// <summary>
        /// 清空文本框内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing non-empty text raises TextChanged, which disables all three buttons as
            // well.
            txtResult.Clear();
            btnClearText.Enabled = false;
        }

        /// <summary>
        /// 文本变更方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResult_TextChanged(object sender, EventArgs e)
        {
            // Keeps the three buttons in step with whether there is any output to clear, copy or
            // save.
            if (txtResult.Text.Length > 0)
            {
                //设置按钮可用
                btnClearText.Enabled = true;
                btnCopyText.Enabled = true;
                btnSaveText.Enabled = true;
            }
            else
            {
                //设置按钮禁用
                btnClearText.Enabled = false;
                btnCopyText.Enabled = false;
                btnSaveText.Enabled = false;
            }
        }


        /// <summary>
        /// 复制文本框内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyText_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so copying is skipped when there is
            // nothing to copy.
            if (txtResult.Text.Length > 0)
                Clipboard.SetText(txtResult.Text);
        }

        /// <summary>
        /// 保存文本框内容到文本文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveText_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "文本文件|*.txt";
            //设置保存文件的默认目录
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.FileName = "HASH_TEXT";
            saveFileDialog.Title = "保存文本内容";
            // If the dialog is cancelled, nothing is written and no message appears.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any exception from the write is caught below and shown as its message, so a
                    // failed save does not end the program.
                    fileManager.WriteText(saveFileDialog.FileName, txtResult.Text);
                    MessageBox.Show("导出成功，路径为：" + saveFileDialog.FileName, "提示");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 获取选中的文件的HASH信息并显示
        /// </summary>
        /// <param name="fileName"></param>
        private void ShowText(string fileName)
        {
            // Builds one file's whole block first, so a failure part way through appends nothing
            // for that file.
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                var fileInfo = fileManager.GetFileInfo(fileName);

                // The path line is always written, whatever the checkboxes say.
                stringBuilder.AppendLine("文件路径：" + fileInfo[0].FileName);
                if (cbCreateTime.Checked)
                    stringBuilder.AppendLine("创建时间：" + fileInfo[0].CreateTime);
                if (cbModifyTime.Checked)
                    stringBuilder.AppendLine("修改时间：" + fileInfo[0].ModifyTime);
                // Length and CRC32 are compared as the string "0", so a zero value leaves out that
                // line even when its box is ticked.
                if (cbFileSize.Checked && fileInfo[0].Length != "0")
                    stringBuilder.AppendLine("文件大小：" + fileInfo[0].Length + " 字节");
                // A null description or version leaves out its line.
                if (cbFilePs.Checked && fileInfo[0].FileDescription != null)
                    stringBuilder.AppendLine("文件说明：" + fileInfo[0].FileDescription);
                if (cbVersion.Checked && fileInfo[0].FileVersion != null)
                    stringBuilder.AppendLine("文件版本：" + fileInfo[0].FileVersion);
                if (cbMD5.Checked)
                    stringBuilder.AppendLine("MD5：" + fileInfo[0].MD5);
                if (cbSHA1.Checked)
                    stringBuilder.AppendLine("SHA1：" + fileInfo[0].SHA1);
                if (cbCRC32.Checked && fileInfo[0].CRC32 != "0")
                    stringBuilder.AppendLine("CRC32：" + fileInfo[0].CRC32);

                // The blank line separates one file's block from the next when several are
                // appended.
                stringBuilder.AppendLine();
                // Appends rather than replaces, so results pile up until cleared, and the change
                // raises TextChanged, which enables the buttons.
                txtResult.AppendText(stringBuilder.ToString());
            }
            catch (Exception exp)
            {
                // The error is caught here per file, so in the batch loop a failing file shows a
                // message and the loop goes on to the next.
                MessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// 浏览按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLL_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Multiselect = false;
            openFile.Title = "选择文件";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // One file per browse, because Multiselect is off.
                ShowText(openFile.FileName);
            }
        }

        /// <summary>
        /// 右键菜单：清空内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearText_Click(object sender, EventArgs e)
        {
            // The null sender and args are fine, since the shared handlers never read them.
            btnClear_Click(null, null);
        }

        /// <summary>
        /// 右键菜单：复制内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyText_Click(object sender, EventArgs e)
        {
            btnCopyText_Click(null, null);
        }

        /// <summary>
        /// 右键菜单：保存内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveText_Click(object sender, EventArgs e)
        {
            btnSaveText_Click(null, null);
        }

        /// <summary>
        /// 右键菜单：批量获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatGetHash_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "选择文件夹获取所有文件HASH信息";
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Directory.GetFiles with only a path lists the folder's own files, without
                // subfolders.
                var files = Directory.GetFiles(folderBrowserDialog.SelectedPath);
                foreach (string file in files)
                {
                    // Each file gets its own block, appended in the order GetFiles returned them.
                    ShowText(file);
                }
            }
        }

        /// <summary>
        ///拖入文件获取文件路径并获得HASH信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResult_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; setting None for anything else means DragDrop is not
            // raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // When several files are dragged, only the first path is kept.
                e.Effect = DragDropEffects.Link;
                //文件名=第一个文件名
                fileName = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            }
            else e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// 拽放事件，调用获取文件信息方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResult_DragDrop(object sender, DragEventArgs e)
        {
            // Uses the path stored during DragEnter, as the drop event args are not read here.
            ShowText(fileName);
        }

        #endregion

        #region 自动生成方法

        /// <summary>
        /// Disposing the components container also releases the context menu it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires every event handler, so it must run before the
        /// constructor touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.cbVersion = new System.Windows.Forms.CheckBox();
            this.cbMD5 = new System.Windows.Forms.CheckBox();
            this.cbSHA1 = new System.Windows.Forms.CheckBox();
            this.cbCRC32 = new System.Windows.Forms.CheckBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.CMUse = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ClearText = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyText = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveText = new System.Windows.Forms.ToolStripMenuItem();
            this.BatGetHash = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClearText = new System.Windows.Forms.Button();
            this.btnCopyText = new System.Windows.Forms.Button();
            this.btnSaveText = new System.Windows.Forms.Button();
            this.btnLL = new System.Windows.Forms.Button();
            this.pcbClock = new System.Windows.Forms.PictureBox();
            this.cbFilePs = new System.Windows.Forms.CheckBox();
            this.cbFileSize = new System.Windows.Forms.CheckBox();
            this.cbModifyTime = new System.Windows.Forms.CheckBox();
            this.cbCreateTime = new System.Windows.Forms.CheckBox();
            this.CMUse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbClock)).BeginInit();
            this.SuspendLayout();
            // 
            // cbVersion
            // 
            this.cbVersion.AutoSize = true;
            this.cbVersion.Location = new System.Drawing.Point(432, 212);
            this.cbVersion.Name = "cbVersion";
            this.cbVersion.Size = new System.Drawing.Size(48, 16);
            this.cbVersion.TabIndex = 1;
            this.cbVersion.Text = "版本";
            this.cbVersion.UseVisualStyleBackColor = true;
            // 
            // cbMD5
            // 
            this.cbMD5.AutoSize = true;
            this.cbMD5.Location = new System.Drawing.Point(432, 232);
            this.cbMD5.Name = "cbMD5";
            this.cbMD5.Size = new System.Drawing.Size(42, 16);
            this.cbMD5.TabIndex = 1;
            this.cbMD5.Text = "MD5";
            this.cbMD5.UseVisualStyleBackColor = true;
            // 
            // cbSHA1
            // 
            this.cbSHA1.AutoSize = true;
            this.cbSHA1.Location = new System.Drawing.Point(432, 252);
            this.cbSHA1.Name = "cbSHA1";
            this.cbSHA1.Size = new System.Drawing.Size(48, 16);
            this.cbSHA1.TabIndex = 1;
            this.cbSHA1.Text = "SHA1";
            this.cbSHA1.UseVisualStyleBackColor = true;
            // 
            // cbCRC32
            // 
            this.cbCRC32.AutoSize = true;
            this.cbCRC32.Location = new System.Drawing.Point(432, 272);
            this.cbCRC32.Name = "cbCRC32";
            this.cbCRC32.Size = new System.Drawing.Size(54, 16);
            this.cbCRC32.TabIndex = 1;
            this.cbCRC32.Text = "CRC32";
            this.cbCRC32.UseVisualStyleBackColor = true;
            // 
            // txtResult
            // 
            this.txtResult.AllowDrop = true;
            this.txtResult.ContextMenuStrip = this.CMUse;
            this.txtResult.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtResult.Location = new System.Drawing.Point(12, 12);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResult.Size = new System.Drawing.Size(460, 195);
            this.txtResult.TabIndex = 2;
            this.txtResult.WordWrap = false;
            this.txtResult.TextChanged += new System.EventHandler(this.txtResult_TextChanged);
            this.txtResult.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtResult_DragEnter);
            this.txtResult.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtResult_DragDrop);
            // 
            // CMUse
            // 
            this.CMUse.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearText,
            this.CopyText,
            this.SaveText,
            this.BatGetHash});
            this.CMUse.Name = "CMUse";
            this.CMUse.Size = new System.Drawing.Size(125, 92);
            // 
            // ClearText
            // 
            this.ClearText.Name = "ClearText";
            this.ClearText.Size = new System.Drawing.Size(124, 22);
            this.ClearText.Text = "清空内容";
            this.ClearText.Click += new System.EventHandler(this.ClearText_Click);
            // 
            // CopyText
            // 
            this.CopyText.Name = "CopyText";
            this.CopyText.Size = new System.Drawing.Size(124, 22);
            this.CopyText.Text = "复制内容";
            this.CopyText.Click += new System.EventHandler(this.CopyText_Click);
            // 
            // SaveText
            // 
            this.SaveText.Name = "SaveText";
            this.SaveText.Size = new System.Drawing.Size(124, 22);
            this.SaveText.Text = "保存内容";
            this.SaveText.Click += new System.EventHandler(this.SaveText_Click);
            // 
            // BatGetHash
            // 
            this.BatGetHash.Name = "BatGetHash";
            this.BatGetHash.Size = new System.Drawing.Size(124, 22);
            this.BatGetHash.Text = "批量获取";
            this.BatGetHash.Click += new System.EventHandler(this.BatGetHash_Click);
            // 
            // btnClearText
            // 
            this.btnClearText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearText.Location = new System.Drawing.Point(13, 212);
            this.btnClearText.Name = "btnClearText";
            this.btnClearText.Size = new System.Drawing.Size(65, 23);
            this.btnClearText.TabIndex = 3;
            this.btnClearText.Text = "清空内容";
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCopyText
            // 
            this.btnCopyText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyText.Location = new System.Drawing.Point(96, 212);
            this.btnCopyText.Name = "btnCopyText";
            this.btnCopyText.Size = new System.Drawing.Size(65, 23);
            this.btnCopyText.TabIndex = 3;
            this.btnCopyText.Text = "复制内容";
            this.btnCopyText.UseVisualStyleBackColor = true;
            this.btnCopyText.Click += new System.EventHandler(this.btnCopyText_Click);
            // 
            // btnSaveText
            // 
            this.btnSaveText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveText.Location = new System.Drawing.Point(179, 211);
            this.btnSaveText.Name = "btnSaveText";
            this.btnSaveText.Size = new System.Drawing.Size(65, 23);
            this.btnSaveText.TabIndex = 3;
            this.btnSaveText.Text = "保存内容";
            this.btnSaveText.UseVisualStyleBackColor = true;
            this.btnSaveText.Click += new System.EventHandler(this.btnSaveText_Click);
            // 
            // btnLL
            // 
            this.btnLL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLL.Location = new System.Drawing.Point(262, 212);
            this.btnLL.Name = "btnLL";
            this.btnLL.Size = new System.Drawing.Size(65, 23);
            this.btnLL.TabIndex = 3;
            this.btnLL.Text = "浏览";
            this.btnLL.UseVisualStyleBackColor = true;
            this.btnLL.Click += new System.EventHandler(this.btnLL_Click);
            // 
            // pcbClock
            // 
            this.pcbClock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pcbClock.BackgroundImage")));
            this.pcbClock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pcbClock.Location = new System.Drawing.Point(12, 243);
            this.pcbClock.Name = "pcbClock";
            this.pcbClock.Size = new System.Drawing.Size(315, 45);
            this.pcbClock.TabIndex = 4;
            this.pcbClock.TabStop = false;
            // 
            // cbFilePs
            // 
            this.cbFilePs.AutoSize = true;
            this.cbFilePs.Location = new System.Drawing.Point(340, 272);
            this.cbFilePs.Name = "cbFilePs";
            this.cbFilePs.Size = new System.Drawing.Size(72, 16);
            this.cbFilePs.TabIndex = 1;
            this.cbFilePs.Text = "文件说明";
            this.cbFilePs.UseVisualStyleBackColor = true;
            // 
            // cbFileSize
            // 
            this.cbFileSize.AutoSize = true;
            this.cbFileSize.Location = new System.Drawing.Point(340, 252);
            this.cbFileSize.Name = "cbFileSize";
            this.cbFileSize.Size = new System.Drawing.Size(72, 16);
            this.cbFileSize.TabIndex = 1;
            this.cbFileSize.Text = "文件大小";
            this.cbFileSize.UseVisualStyleBackColor = true;
            // 
            // cbModifyTime
            // 
            this.cbModifyTime.AutoSize = true;
            this.cbModifyTime.Location = new System.Drawing.Point(340, 232);
            this.cbModifyTime.Name = "cbModifyTime";
            this.cbModifyTime.Size = new System.Drawing.Size(72, 16);
            this.cbModifyTime.TabIndex = 1;
            this.cbModifyTime.Text = "修改日期";
            this.cbModifyTime.UseVisualStyleBackColor = true;
            // 
            // cbCreateTime
            // 
            this.cbCreateTime.AutoSize = true;
            this.cbCreateTime.Location = new System.Drawing.Point(340, 212);
            this.cbCreateTime.Name = "cbCreateTime";
            this.cbCreateTime.Size = new System.Drawing.Size(72, 16);
            this.cbCreateTime.TabIndex = 1;
            this.cbCreateTime.Text = "创建日期";
            this.cbCreateTime.UseVisualStyleBackColor = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 291);
            this.Controls.Add(this.pcbClock);
            this.Controls.Add(this.btnLL);
            this.Controls.Add(this.btnSaveText);
            this.Controls.Add(this.btnCopyText);
            this.Controls.Add(this.btnClearText);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.cbCRC32);
            this.Controls.Add(this.cbSHA1);
            this.Controls.Add(this.cbMD5);
            this.Controls.Add(this.cbCreateTime);
            this.Controls.Add(this.cbModifyTime);
            this.Controls.Add(this.cbFileSize);
            this.Controls.Add(this.cbFilePs);
            this.Controls.Add(this.cbVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 330);
            this.MinimumSize = new System.Drawing.Size(500, 330);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Get Hash   Tool@Dev";
            this.TopMost = true;
            this.CMUse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbClock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
