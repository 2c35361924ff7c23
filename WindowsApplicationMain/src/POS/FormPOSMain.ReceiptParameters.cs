/*
 * Builds the parameter sets for the two printed POS receipt layouts, and holds the terminal's
 * configuration and per-session state. Both generate methods fill a 21-slot ReportParameter array
 * in the same fixed order. The values come from form controls, POSParameters, POSRunningState and
 * lookups in FormMain's shared bargainer and member lists. Each method then hands the array and
 * the sale DataSet to a new print form kept in a field. getSaveMoneyString and getAccountInfo
 * supply the savings text and the per-account payment summary, and the change-user handler reopens
 * login and resets the sale screen.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Properties;
namespace WindowsApplicationMain.POS
{
	/// <summary>
	/// POS销售商品销售的解决 方式是非常简单的。当售货员开机时，输入自己的权限、进行登录，
	/// 完 成登录动作后，POS操作员可进行销售操作，由操作员手工输入条形码和销售数量，完成单
	/// 笔商品 的销售，点击收款完成对顾客的收款动作，由钱箱进行自动收款的动作，所有的商品
	/// 的销售 情况，在账户、仓库、往来单位都发生应收相关的账户资料，和仓库出库的仓库库
	/// 存资料 ，并包括POS销售记录需要扣减当前商品的库存情况，并像电脑节省的那样会形成相应的
	/// 流水账，包括仓库的出库，往来单位账户的供货等等； 一天营业完毕后，需要会计那边
	/// 做一个核查客户流水账和仓库流水账即可。
	/// </summary>
	public partial class FormPOSMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Per-terminal settings read by the receipt builders: POSBillHeader1 is printed as the
		/// merchant name, POSBillHeader2 as the address, POSBillHeader3 as the phone and
		/// POSBillTail1 as the footer. Warehouse and POSID fill their own slots; the string fields
		/// start as empty strings rather than null.
		/// </summary>
		public class POSParametersClass
		{
			public string POSID="";
			public string Warehouse="";
			public string POSSellToAccount="";
			public bool AutoPrintList ;
			public bool AllowOnCredit ;
			/// <summary>
			/// 是否允许开单修改价格，不允许任何的价格修改
			/// </summary>
			public bool AllowModifyPrice ;
			/// <summary>
			/// 是否使用在线POS
			/// </summary>
			public Boolean POSOnline;
			/// <summary>
			/// 低于成本价的密码
			/// </summary>
			public string lowPricePassword="";
			/// <summary>
			/// Defaults to the text "POS" until a setting overrides it.
			/// </summary>
			public string POSBillMode="POS";
			public bool POSShowSummary;
			public string printerMode="";
			public string printerPort="";
			/// <summary>
			/// 顾客显示器通讯端口
			/// </summary>
			public string CustomMonitorPort="";
			/// <summary>
			/// 是否POS回车后自动跳转到最后一行
			/// </summary>
			public bool POSNotChangeFocus ;
			/// <summary>
			/// 是否合计整单商品的数量和金额
			/// </summary>
			public bool SumAmount;
			public string openCommandString="";
			/// <summary>
			/// 分割字符串使用的符号
			/// </summary>
			public char[] splictChar={',' };
			/// <summary>
			/// 小票头一
			/// </summary>
			public  string POSBillHeader1="";
			/// <summary>
			/// 小票头二
			/// </summary>
			public  string POSBillHeader2="";
			/// <summary>
			/// 小票头三
			/// </summary>
			public  string POSBillHeader3="";
			/// <summary>
			/// 小票头四
			/// </summary>
			public  string POSBillHeader4="";
			/// <summary>
			/// 小票尾一
			/// </summary>
			public  string POSBillTail1="";
			/// <summary>
			/// 小票尾二
			/// </summary>
			public  string POSBillTail2="";
		}
		/// <summary>
		/// Session values for the logged-in operator: StaffName is printed as the receipt's maker,
		/// and UserID scopes the payment-record query in getAccountInfo.
		/// </summary>
		public class POSRunningStateClass
		{
			public bool lowPricePasswordInputted;
			public string SavedPOSID="";
			public string UserID="";
			public string UserName="";
			public string StaffName="";
			public string StaffPassword="";
			/// <summary>
			/// Default name of the local model database file; LocalDatabaseFileName starts empty.
			/// </summary>
			public string ModelFileName = "LocalBackupModel.MDB";
			public string LocalDatabaseFileName="";
		}

		/// <summary>
		/// Form-level DataSet; getAccountInfo clears it before each query even though it fills its
		/// own local DataSet.
		/// </summary>
		private System.Data.DataSet DS;
		public static string NonLinkPage="http://www.calnetra.example";
		/// <summary>
		/// Starts out equal to NonLinkPage.
		/// </summary>
		public static string CurrentLink=NonLinkPage;
		public POSParametersClass POSParameters;
		public POSRunningStateClass POSRunningState;
		#region 生成打印小票的相关报表参数
		/// <summary>
		/// Builds the parameters for the receipt without retail-price savings, where fkMoney is the
		/// amount paid and returnMoney the change. Every slot 0 to 20 is assigned on every path,
		/// and the names must match the report's parameter names. The result goes to
		/// frmNewPOSBillPrint and replaces any earlier instance.
		/// </summary>
		private void generateNoRetailPriceReportParas(System.Data.DataSet paraDS,decimal fkMoney,decimal returnMoney)
		{
			ReportParameter[] paraList=new ReportParameter[21];
		paraList[0]=new ReportParameter ("商户名", POSParameters.POSBillHeader1);
		// A visible labelReturn marks the bill as a return, so bill type, number prefix, stock
		// direction and account direction switch to their return wording.
		if(labelReturn.Visible==true)
		{
			paraList[1]=new ReportParameter("单类型","(退货)");
			paraList[2]=new ReportParameter("单号类型","退货");
			paraList[4]=new ReportParameter("仓库类型","入库");
			paraList[5]=new ReportParameter("账户类型","付款");
		}
		else
		{
			paraList[1]=new ReportParameter("单类型","");
			paraList[2]=new ReportParameter("单号类型","销售");
			paraList[4]=new ReportParameter("仓库类型","出库");
			paraList[5]=new ReportParameter("账户类型","收款");
		}
		paraList[3]=new ReportParameter("单号",this.textBoxSellID.Text.Trim());
		paraList[6]=new ReportParameter("出货仓库",POSParameters.Warehouse);
		// Bill date is the print-time clock in the current culture's default format, not a stored
		// sale time.
		paraList[7]=new ReportParameter("开单日期",System.DateTime.Now.ToString ());

			string memberInfo="";
				if(IsMemberBuying==true)
				{
					memberInfo =GetMemberInfo();
				}

				string customInfo="";
				// Extra customer details are fetched only for a named customer (not the default
				// retail customer) and only when the print button does not have focus.
				if(textBoxCustom.Text.Trim()!="POS零售客户")
				{
					if(!this.buttonPrint .Focused)
					{
						customInfo=GetCustomInfo();
					}
				}
			string employee=textBoxCustom.Text.Trim();
			// For members the label text up to its first "[" is appended, so customer "A" with
			// label "Gold[12]" gives "A-Gold".
			if(IsMemberBuying==true&&this.labelMemberInfo .Text!="")
			{
				employee=textBoxCustom.Text.Trim()+"-"+this.labelMemberInfo.Text.Substring(0,this.labelMemberInfo.Text.IndexOf("["));
			}

			// Member details have their newlines replaced by three spaces and, together with
			// customInfo, are appended only here and only when the print button lacks focus.
			if(memberInfo!="")
			{
				if(!this.buttonPrint .Focused)
				{
					employee=  employee+"   "+ memberInfo.Replace("\n","   ")+"   "+ customInfo;
				}
			}
		paraList[8]=new ReportParameter("顾客信息",employee); 
		
		// Amount in words is taken from the first row's 总金额 column, so the sale DataSet must hold
		// at least one row.
		paraList[9]=new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(paraDS.Tables[0].Rows[0]["总金额"].ToString() ));
		// Both amounts use two decimals, e.g. paid 100 and change 12.5 give "付款金额: 100.00  找零金额:
		// 12.50".
		paraList[10]=new ReportParameter("付款找零信息","付款金额: "+fkMoney.ToString("0.00")+"  找零金额: "+returnMoney.ToString("0.00"));
		// Settlement status is printed only when the system setting asks for it; a visible
		// labelOnCer means the sale is on credit.
		if(FormMain.SystemParameter.SellBillPrintPayState==true)
		{
			if(labelOnCer.Visible==true)
			{
				paraList[11]=new ReportParameter("结算状态", "赊账");
			}
			else
			{
				paraList[11]=new ReportParameter("结算状态", "已结清");
			}
		}
		else
		{
			paraList[11]=new ReportParameter("结算状态", "");
		}

		string accountInfo=this.getAccountInfo(this.textBoxSellID.Text.Trim());
		paraList[12]=new ReportParameter("收款账户", accountInfo);
		paraList[13]=new ReportParameter("电话",POSParameters.POSBillHeader3 );
		paraList[14]=new ReportParameter("地址",POSParameters.POSBillHeader2);
		paraList[15]=new ReportParameter("制单人",POSRunningState.StaffName);
		paraList[16]=new ReportParameter("经手人","");
		paraList[17]=new ReportParameter("表尾",POSParameters.POSBillTail1);

			string _strProgress="";
			// Customer phone and address come from the shared lists only if both loads succeed;
			// otherwise slots 18 and 19 are blank. Non-members are looked up in the bargainer list
			// and members in the member list, both by exact name.
			if(FormMain.Bargainer.Load("%","是","%","%",ref _strProgress)==true&&FormMain.MemberBaseInfo.Load(ref _strProgress)==true)
			{
				System.Data.DataRow[] _drs= null ;
				if(IsMemberBuying==false)
				{
					_drs =FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='"+this.textBoxCustom .Text +"'");
				}
				else
				{
					_drs =FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='"+this.textBoxCustom .Text +"'");
				}
				// Only the first matching row is used.
				if(_drs.Length>0)
				{
					if(IsMemberBuying==true)
					{
						string memberPhone="";
						// Member phone joins landline and mobile with a space, e.g. both present
						// gives "landline mobile", only a mobile gives just the mobile.
						if(_drs[0]["联系电话"]!=System.DBNull.Value)
						{
							memberPhone=memberPhone+_drs[0]["联系电话"].ToString()+" ";
						}
						if(_drs[0]["手机电话"]!=System.DBNull.Value)
						{
							memberPhone=memberPhone+_drs[0]["手机电话"].ToString();
						}
						paraList[18]=new ReportParameter("顾客电话",memberPhone);
					}
					else
					{
						if(_drs[0]["联系电话"]== System.DBNull.Value)
						{
							paraList[18]=new ReportParameter("顾客电话","");
						}
						else
						{
							paraList[18]=new ReportParameter("顾客电话",_drs[0]["联系电话"].ToString() );
						}
					}
					if(_drs[0]["邮政地址"]== System.DBNull.Value)
					{
						paraList[19]=new ReportParameter("顾客地址","");
					}
					else
					{
						paraList[19]=new ReportParameter("顾客地址",_drs[0]["邮政地址"].ToString() );
					}
				}
				else
				{
					paraList[18]=new ReportParameter("顾客电话","");
					paraList[19]=new ReportParameter("顾客地址","");
				}

			}
			else
			{
				paraList[18]=new ReportParameter("顾客电话","");
				paraList[19]=new ReportParameter("顾客地址","");
			}

		paraList[20]=new ReportParameter("POS机编号",POSParameters.POSID);
		

		// The print form receives the finished array together with the same DataSet used for the
		// amount in words.
		this.frmNewPOSBillPrint=new WindowsApplicationMain.POS.FrmNewPOSBillPrint(paraList,paraDS) ;
		}

		/// <summary>
		/// Same parameter layout as the no-retail-price builder, except that slot 11 combines
		/// settlement status with the savings text; the result goes to frmNewPOSBillWithPricePrint.
		/// </summary>
		private void generateWithRetailPriceReportParas(System.Data.DataSet paraDS,decimal fkMoney,decimal returnMoney)
		{
			ReportParameter[] paraList=new ReportParameter[21];
			paraList[0]=new ReportParameter ("商户名", POSParameters.POSBillHeader1);
			if(labelReturn.Visible==true)
			{
				paraList[1]=new ReportParameter("单类型","(退货)");
				paraList[2]=new ReportParameter("单号类型","退货");
				paraList[4]=new ReportParameter("仓库类型","入库");
				paraList[5]=new ReportParameter("账户类型","付款");
			}
			else
			{
				paraList[1]=new ReportParameter("单类型","");
				paraList[2]=new ReportParameter("单号类型","销售");
				paraList[4]=new ReportParameter("仓库类型","出库");
				paraList[5]=new ReportParameter("账户类型","收款");
			}
			paraList[3]=new ReportParameter("单号",this.textBoxSellID.Text.Trim());
			paraList[6]=new ReportParameter("出货仓库",POSParameters.Warehouse);
			paraList[7]=new ReportParameter("开单日期",System.DateTime.Now.ToString ());

			string memberInfo="";
			if(IsMemberBuying==true)
			{
				memberInfo =GetMemberInfo();
			}

			string customInfo="";
			if(textBoxCustom.Text.Trim()!="POS零售客户")
			{
				if(!this.buttonPrint .Focused)
				{
					customInfo=GetCustomInfo();
				}
			}
			string employee=textBoxCustom.Text.Trim();
			if(IsMemberBuying==true&&this.labelMemberInfo .Text!="")
			{
				employee=textBoxCustom.Text.Trim()+"-"+this.labelMemberInfo.Text.Substring(0,this.labelMemberInfo.Text.IndexOf("["));
			}

			if(memberInfo!="")
			{
				if(!this.buttonPrint .Focused)
				{
					employee=  employee+"  "+ memberInfo.Replace("\n","   ")+"   "+ customInfo;
				}
			}
			paraList[8]=new ReportParameter("顾客信息",employee); 
		
			paraList[9]=new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(paraDS.Tables[0].Rows[0]["总金额"].ToString() ));
			paraList[10]=new ReportParameter("付款找零信息","付款金额: "+fkMoney.ToString("0.00")+"  找零金额: "+returnMoney.ToString("0.00"));
			// Savings text is computed first because every branch below may include it.
			string saveMoneyString=this.getSaveMoneyString(paraDS);
			string saveMoneyandPayInfo="";
			// With the status setting on, returns print status only and sales print status, two
			// spaces and savings; with it off, only the savings text is printed, which may be
			// empty.
			if(FormMain.SystemParameter.SellBillPrintPayState==true)
			{
				if(this.labelReturn .Visible==true)
				{
					if(labelOnCer.Visible==true)
					{
						saveMoneyandPayInfo= "赊账";
					}
					else
					{
						saveMoneyandPayInfo= "已结清";
					}
				}
				else
				{
					if(labelOnCer.Visible==true)
					{
						saveMoneyandPayInfo= "赊账  "+saveMoneyString;
					}
					else
					{
						saveMoneyandPayInfo= "已结清  "+saveMoneyString;
					}
				}
			}
			else
			{
				saveMoneyandPayInfo=saveMoneyString;
			}
			paraList[11]=new ReportParameter("结算状态", saveMoneyandPayInfo);

			string accountInfo=this.getAccountInfo(this.textBoxSellID.Text.Trim());
			paraList[12]=new ReportParameter("收款账户", accountInfo);
			paraList[13]=new ReportParameter("电话",POSParameters.POSBillHeader3 );
			paraList[14]=new ReportParameter("地址",POSParameters.POSBillHeader2);
			paraList[15]=new ReportParameter("制单人",POSRunningState.StaffName);
			paraList[16]=new ReportParameter("经手人","");
			paraList[17]=new ReportParameter("表尾",POSParameters.POSBillTail1);

			string _strProgress="";
			if(FormMain.Bargainer.Load("%","是","%","%",ref _strProgress)==true&&FormMain.MemberBaseInfo.Load(ref _strProgress)==true)
			{
				System.Data.DataRow[] _drs= null ;
				if(IsMemberBuying==false)
				{
					_drs =FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='"+this.textBoxCustom .Text +"'");
				}
				else
				{
					_drs =FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='"+this.textBoxCustom .Text +"'");
				}
				if(_drs.Length>0)
				{
					if(IsMemberBuying==true)
					{
						string memberPhone="";
						if(_drs[0]["联系电话"]!=System.DBNull.Value)
						{
							memberPhone=memberPhone+_drs[0]["联系电话"].ToString()+" ";
						}
						if(_drs[0]["手机电话"]!=System.DBNull.Value)
						{
							memberPhone=memberPhone+_drs[0]["手机电话"].ToString();
						}
						paraList[18]=new ReportParameter("顾客电话",memberPhone);
					}
					else
					{
						if(_drs[0]["联系电话"]== System.DBNull.Value)
						{
							paraList[18]=new ReportParameter("顾客电话","");
						}
						else
						{
							paraList[18]=new ReportParameter("顾客电话",_drs[0]["联系电话"].ToString() );
						}
					}
					if(_drs[0]["邮政地址"]== System.DBNull.Value)
					{
						paraList[19]=new ReportParameter("顾客地址","");
					}
					else
					{
						paraList[19]=new ReportParameter("顾客地址",_drs[0]["邮政地址"].ToString() );
					}
				}
				else
				{
					paraList[18]=new ReportParameter("顾客电话","");
					paraList[19]=new ReportParameter("顾客地址","");
				}

			}
			else
			{
				paraList[18]=new ReportParameter("顾客电话","");
				paraList[19]=new ReportParameter("顾客地址","");
			}

			paraList[20]=new ReportParameter("POS机编号",POSParameters.POSID);
		

			this.frmNewPOSBillWithPricePrint=new WindowsApplicationMain.POS.FrmNewPOSBillWithPricePrint(paraList,paraDS) ;
		}
		/// <summary>
		/// 获得该笔交易节省的金额的字符串
		/// </summary>
		/// <param name="POSSellDS"></param>
		/// <returns></returns>
		private string getSaveMoneyString(System.Data.DataSet POSSellDS)
		{
			// Returns an empty string when the system setting hides retail prices.
			string sReturn="";
			if(FormMain.SystemParameter.NotShowRetailPrice==false)
			{
				decimal totalRetailPrice=new decimal (0);
				decimal totalDTprice=new decimal (0);
				// Sums retail price times quantity against the actual line amounts; e.g. retail
				// 10, quantity 3, amount 27 gives a saving of 3.00.
				for(int i=0;i<POSSellDS.Tables[0].Rows.Count;i++)
				{
					string tmpMerchandiseName=POSSellDS.Tables[0].Rows[i]["商品名称"].ToString  ();
					// Each of these columns must hold a parseable number; decimal.Parse throws on
					// empty or non-numeric text and nothing here catches it.
					decimal tmpRetailPrice=decimal.Parse (POSSellDS.Tables[0].Rows[i]["零售价"].ToString  ());
					decimal tmpSellPrice=decimal.Parse (POSSellDS.Tables[0].Rows[i]["销售单价"].ToString  ());
					decimal tmpSellAmount=decimal.Parse (POSSellDS.Tables[0].Rows[i]["销售数量"].ToString  ());
					decimal tmpAmount=decimal.Parse (POSSellDS.Tables[0].Rows[i]["金额"].ToString  ());
					// In return mode quantity and amount are negated, though the text is
					// suppressed for returns below anyway.
					if(this.labelReturn .Visible==true)
					{
						tmpSellAmount=-tmpSellAmount;
						tmpAmount=-tmpAmount;
					}
					totalRetailPrice=totalRetailPrice+ tmpRetailPrice*tmpSellAmount;
					totalDTprice=totalDTprice+ tmpAmount;
				}
				decimal xj=totalRetailPrice-totalDTprice;
				string temp_xj=xj.ToString("0.00");
				// Any non-zero difference is reported for sales, including a negative one: retail
				// 10, quantity 1, amount 12 reads "-2.00".
				if(xj!=new decimal(0)&&this.labelReturn.Visible==false)
				{
					sReturn="此次消费您节省了"+temp_xj+"元。";
				}
			}
			return sReturn;
		}

		/// <summary>
		/// Lists how each payment account settled the bill, in 序号 order, as "account:￥net" with net
		/// = customer payment minus change, joined by three spaces; e.g. paid 100 with change 12.5
		/// gives "A:￥87.50".
		/// </summary>
		private string getAccountInfo(string BillID)
		{
			string accountStr="";
		
			decimal tmp=new decimal(0);
			System.Data.DataSet _DS=new System.Data.DataSet();
			System.Data.OleDb.OleDbConnection MyConn=new OleDbConnection(FormMain.LocalConnectionString );

			// OleDb binds "?" placeholders by position, so the parameters must be added in the
			// same order: user first, then bill number.
			System.Data.OleDb.OleDbDataAdapter MyCommand=new OleDbDataAdapter ("SELECT * FROM POS销售单付款信息 WHERE 用户编号=? AND 销售单编号=? ORDER BY 序号",MyConn);
			MyCommand.SelectCommand.Parameters.AddWithValue("@UserID",this.POSRunningState.UserID);
			MyCommand.SelectCommand.Parameters.AddWithValue("@BillID",BillID);
			try
			{
				DS.Clear();
				MyCommand.Fill (_DS);
				if(_DS.Tables.Count>0)
				{
					for(int i=0;i<_DS.Tables[0].Rows.Count;i++)
					{
						accountStr=accountStr+_DS.Tables[0].Rows[i]["收款账户"].ToString()+":";
						tmp=decimal.Parse (_DS.Tables[0].Rows[i]["顾客付款"].ToString())-decimal.Parse (_DS.Tables[0].Rows[i]["找零金额"].ToString());
						accountStr=accountStr+tmp.ToString("￥0.00")+"";
						if(i<_DS.Tables[0].Rows.Count-1)
						{
							accountStr=accountStr+"   ";
						}
					}
				}

			}
			catch (System.Data.OleDb.OleDbException eOleDb) 
			{
				// On a database error every OleDb error's message and source is listed with a
				// fixed error code and shown to the operator. The method then returns whatever
				// text was built, which is empty if the fill failed; other exception types are not
				// caught here.
				string SqlWrongString="";
				for(int i=0; i < eOleDb.Errors.Count; i++ ) 
				{
					SqlWrongString = SqlWrongString  + "Index #" + i + "\n" +
						"Message: " + eOleDb.Errors[i].Message + "\n" +
						"Source: " + eOleDb.Errors[i].Source + "\n";
				}
				SqlWrongString=SqlWrongString+"错误代码：0801191525。本地数据库操作失败。无法获得收款账户信息。\n";
				MessageBox.Show(this, SqlWrongString, "提示",MessageBoxButtons.OK,MessageBoxIcon.Information);

			}

			
			return accountStr;
		
		}

		#endregion
		/// <summary>
		/// Acts only when the button itself has focus. After the modal login dialog closes, the
		/// title is rebuilt from the possibly new user and staff, the sale is reset through
		/// NewCustom, and the cursor returns to an empty merchandise-code box for the next scan.
		/// </summary>
		private void buttonChangeUser_Click(object sender, System.EventArgs e)
		{
			if(this.buttonChangeUser .Focused)
			{
				FormPOSUserLogin frmUserLogin=new FormPOSUserLogin(this);
				frmUserLogin.ShowDialog();
				this.Text="浩莲生财宝 - E00 - V2008 - POS销售 - "+this.POSRunningState.UserID+"/"+POSRunningState.UserName+"（"+POSRunningState.StaffName+"）";
				NewCustom();
				textBoxMerchandiseCode.Text="";
				textBoxMerchandiseCode.Focus ();
			}
		}
	}
}
