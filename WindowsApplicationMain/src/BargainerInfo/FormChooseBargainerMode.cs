/*
 * Small modal dialog that asks the user to pick between two management modes and records the
 * choice in the shared static FormMain.ChoosedBargainerMode, but only if the matching FormMain
 * menu item is enabled. Each button either stores its mode string and closes, or shows an
 * access-denied message and closes without storing anything, so the caller reads that field after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// FormChooseBargainerMode 的摘要说明。
	/// </summary>
	public class FormChooseBargainerMode : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button buttonMember;
		private System.Windows.Forms.Button buttonCustom;
		private System.Windows.Forms.Label label1;

		public FormChooseBargainerMode()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// Builds the same dialog, then overwrites the designer texts of the prompt label and the
		/// left button; the bool argument is not read.
		/// </summary>
		public FormChooseBargainerMode(bool isTALREFEN)
		{
			InitializeComponent();
			label1.Text = "您需要选择往来单位还是会员？";
            buttonCustom.Text = "往来单位";
		}


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseBargainerMode));
            this.buttonMember = new System.Windows.Forms.Button();
            this.buttonCustom = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonMember
            // 
            this.buttonMember.Location = new System.Drawing.Point(145, 37);
            this.buttonMember.Name = "buttonMember";
            this.buttonMember.Size = new System.Drawing.Size(75, 23);
            this.buttonMember.TabIndex = 5;
            this.buttonMember.Text = "会员";
            this.buttonMember.Click += new System.EventHandler(this.buttonMember_Click);
            // 
            // buttonCustom
            // 
            this.buttonCustom.Location = new System.Drawing.Point(39, 37);
            this.buttonCustom.Name = "buttonCustom";
            this.buttonCustom.Size = new System.Drawing.Size(75, 23);
            this.buttonCustom.TabIndex = 4;
            this.buttonCustom.Text = "客户";
            this.buttonCustom.Click += new System.EventHandler(this.buttonCustom_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "您需要管理客户还是会员？";
            // 
            // FormChooseBargainerMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 71);
            this.Controls.Add(this.buttonMember);
            this.Controls.Add(this.buttonCustom);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseBargainerMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormChooseBargainerMode_KeyDown);
            this.Load += new System.EventHandler(this.FormChooseBargainerMode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		// 客户/会员窗体加载
		private void FormChooseBargainerMode_Load(object sender, System.EventArgs e)
		{	
			// Lets the form see key presses before the focused button does, so Escape closes the
			// dialog from anywhere.
			KeyPreview = true;
		}

		private void FormChooseBargainerMode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
		}
       // 选择往来单位按钮
		private void buttonCustom_Click(object sender, System.EventArgs e)
		{
			// The enabled state of the main form's menu item serves as the permission check for
			// this mode.
			if (FormMain.MenuBargainer.Enabled)
			{
				FormMain.ChoosedBargainerMode = "客户";           // 标明是往来单位
				Close();
			}
			else
			{
				// On refusal the mode field is left untouched, so it keeps whatever value it had
				// before the dialog opened.
				MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Close();
			}
		}
        // 选择会员按钮
		private void buttonMember_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuMemberInfo.Enabled)
			{
				FormMain.ChoosedBargainerMode = "会员";           // 标明是会员
				Close();
			}
			else
			{
				MessageBox.Show(this, "您没有使用会员基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Close();
			}
		}		
	}
}
