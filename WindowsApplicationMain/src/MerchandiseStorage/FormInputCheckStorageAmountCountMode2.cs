/*
 * An empty dialog: construction only creates a component container and sets font scaling and the
 * title, and Dispose releases that container before the base cleanup.
 */
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.MerchandiseStorage
{
	/// <summary>
	/// FormInputCheckStorageAmountCountMode2 的摘要说明。
	/// </summary>
	public class FormInputCheckStorageAmountCountMode2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public FormInputCheckStorageAmountCountMode2()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on explicit disposal; when disposing is false, only
			// the base class cleanup runs.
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FormInputCheckStorageAmountCountMode2";
		}
		#endregion
	}
}
