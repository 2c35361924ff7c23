/*
 * Part of the MDI main form: it replays navigation history, handles the help, about and
 * initialization menu items, and keeps two toolbar buttons in step with their menu items.
 * OpenWindow takes the handler name stored at CurrentWindowID in OpenedWindowsList and calls the
 * matching click handler while BrowsingWindow is set. The handler then reopens or activates its
 * child form without registering a new history entry, and OpenWindow sets the Back and Forward
 * commands from the position in the list. Child-form handlers look for an existing MDI child by
 * Name before creating one, and call RegistWindow with their own name only when BrowsingWindow is
 * false. The web help items start an external browser process, and the toolbar buttons forward to
 * menu handlers and copy those items' Enabled state when they paint.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
	public partial class FormMain : Form
	{	
		/// <summary>
		/// 调用子FORM的统一接口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenWindow(object sender, EventArgs e)
		{
			// A negative CurrentWindowID means there is no history entry to show, so the whole
			// method does nothing, including the Back/Forward update at the end. The method reads
			// CurrentWindowID but never changes it, so the position must already be moved before
			// it is called. The sender and e are passed unchanged to whichever handler is chosen.
			if(CurrentWindowID >= 0)
			{
				// The flag stays true for the whole dispatch, so the invoked handler sees it and
				// skips RegistWindow. Without it, replaying an entry would call RegistWindow again
				// for that same window, as the stock-initialization handler further down shows.
				BrowsingWindow = true;
				// The stored entry is turned into a string and compared with each case label by an
				// exact, case-sensitive match. The label must equal the registered handler name
				// character for character. An entry that matches no label opens nothing, but the
				// Back/Forward update below still runs. For example, the stock-initialization
				// handler below registers "商品库存初始化ToolStripMenuItem1_Click", which selects the
				// case that calls that same method.
				switch(OpenedWindowsList[CurrentWindowID].ToString())
				{
					// Each case calls the method whose name equals its label. A window can be
					// replayed only if its handler calls RegistWindow with that name and a
					// matching case exists here.
					case "员工基本信息ToolStripMenuItem_Click":
						员工基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "商品基本信息ToolStripMenuItem_Click":
						商品基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "商品计量单位ToolStripMenuItem_Click":
						商品计量单位ToolStripMenuItem_Click(sender,e);
						break;
					case "商品尺码ToolStripMenuItem_Click":
						商品尺码ToolStripMenuItem_Click(sender,e);
						break;					
					case "商品颜色ToolStripMenuItem_Click":
						商品颜色ToolStripMenuItem_Click(sender,e);
						break;					
					case "商品规格ToolStripMenuItem_Click":
						商品规格ToolStripMenuItem_Click(sender,e);
						break;					
					case "商品型号ToolStripMenuItem_Click":
						商品型号ToolStripMenuItem_Click(sender,e);
						break;	
					case "生产厂商ToolStripMenuItem_Click":
						生产厂商ToolStripMenuItem_Click(sender,e);
						break;
					case "品牌ToolStripMenuItem_Click":
						品牌ToolStripMenuItem_Click(sender,e);
						break;
					case "商品盈亏原因ToolStripMenuItem_Click":
						商品盈亏原因ToolStripMenuItem_Click(sender,e);
						break;
					case "店铺基本信息ToolStripMenuItem_Click":
						店铺基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "仓库基本信息ToolStripMenuItem_Click":
						仓库基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "收款机基本信息ToolStripMenuItem_Click":
						收款机基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "资金账户基本信息ToolStripMenuItem_Click":
						资金账户基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "金融机构信息ToolStripMenuItem_Click":
						金融机构信息ToolStripMenuItem_Click(sender,e);
						break;
					case "收入分类信息ToolStripMenuItem_Click":
						收入分类信息ToolStripMenuItem_Click(sender,e);
						break;
					case "支出分类信息ToolStripMenuItem_Click":
						支出分类信息ToolStripMenuItem_Click(sender,e);
						break;
					case "商品进货ToolStripMenuItem_Click":
						商品进货ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销售ToolStripMenuItem_Click":
						商品销售ToolStripMenuItem_Click(sender,e);
						break;
					case "库存明细账ToolStripMenuItem_Click":
						库存明细账ToolStripMenuItem_Click(sender,e);
						break;
					case "商品库存IToolStripMenuItem_Click":
						商品库存IToolStripMenuItem_Click(sender,e);
						break;
					case "商品调拨ToolStripMenuItem_Click":
						商品调拨ToolStripMenuItem_Click(sender,e);
						break;					
					case "商品变幻ToolStripMenuItem_Click":
						商品变幻ToolStripMenuItem_Click(sender,e);
						break;
					case "商品借入ToolStripMenuItem_Click":
						商品借入ToolStripMenuItem_Click(sender,e);
						break;
					case "商品还出ToolStripMenuItem_Click":
						商品还出ToolStripMenuItem_Click(sender,e);
						break;
					case "商品借出ToolStripMenuItem_Click":
						商品借出ToolStripMenuItem_Click(sender,e);
						break;
					case "商品还入ToolStripMenuItem_Click":
						商品还入ToolStripMenuItem_Click(sender,e);
						break;
					case "库存商品盈亏ToolStripMenuItem_Click":
						库存商品盈亏ToolStripMenuItem_Click(sender,e);
						break;
					case "非经营性收入ToolStripMenuItem_Click":
						非经营性收入ToolStripMenuItem_Click(sender,e);
						break;
					case "应收款收款ToolStripMenuItem_Click":
						应收款收款ToolStripMenuItem_Click(sender,e);
						break;
					case "支付应付款ToolStripMenuItem_Click":
						支付应付款ToolStripMenuItem_Click(sender,e);
						break;
					case "整理POS销售数据ToolStripMenuItem_Click":
						整理POS销售数据ToolStripMenuItem_Click(sender,e);
						break;
					case "商品盘点开门盘点ToolStripMenuItem_Click":
						商品盘点开门盘点ToolStripMenuItem_Click(sender,e);
						break;
					case "商品盘点关门盘点ToolStripMenuItem_Click":
						商品盘点关门盘点ToolStripMenuItem_Click(sender,e);
						break;
					case "资金账户明细账ToolStripMenuItem_Click":
						资金账户明细账ToolStripMenuItem_Click(sender,e);
						break;					
					// Designer-style names such as toolStripMenuItem2 are used as they stand. The
					// label still has to match the method name exactly.
					case "toolStripMenuItem2_Click":
						toolStripMenuItem2_Click(sender,e);
						break;
					case "toolStripMenuItem1_Click":
						toolStripMenuItem1_Click(sender,e);
						break;
					case "toolStripMenuItem3_Click":
						toolStripMenuItem3_Click(sender,e);
						break;
					case "toolStripMenuItem4_Click":
						toolStripMenuItem4_Click(sender,e);
						break;					
					case "赠送积分ToolStripMenuItem_Click":
						赠送积分ToolStripMenuItem_Click(sender,e);
						break;
					case "扣除积分ToolStripMenuItem_Click":
						扣除积分ToolStripMenuItem_Click(sender,e);
						break;
					case "按商品汇总ToolStripMenuItem_Click":
						按商品汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "按销售单汇总ToolStripMenuItem_Click":
						按销售单汇总ToolStripMenuItem_Click(sender,e);
						break;
					// Labels that differ only by a numeric suffix are separate cases calling
					// separate methods. Examples are 按商品汇总ToolStripMenuItem_Click and its 1, 2 and
					// 3 variants, so the suffix must be kept when registering.
					case "按商品汇总ToolStripMenuItem1_Click":
						按商品汇总ToolStripMenuItem1_Click(sender,e);
						break;
					case "按销售单汇总ToolStripMenuItem1_Click":
						按销售单汇总ToolStripMenuItem1_Click(sender,e);
						break;
					case "单品利润ToolStripMenuItem_Click":
						单品利润ToolStripMenuItem_Click(sender,e);
						break;
					case "进货信息自定义汇总ToolStripMenuItem_Click":
						进货信息自定义汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "供货商供货汇总及明细表ToolStripMenuItem_Click":
						供货商供货汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品类别进货汇总表ToolStripMenuItem_Click":
						商品类别进货汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品进货汇总及明细表ToolStripMenuItem_Click":
						商品进货汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "未付款进货单列表ToolStripMenuItem_Click":
						未付款进货单列表ToolStripMenuItem_Click(sender,e);
						break;
					case "店铺仓库进货汇总表ToolStripMenuItem_Click":
						店铺仓库进货汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "资金收入明细表ToolStripMenuItem_Click":
						资金收入明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "资金往来明细账ToolStripMenuItem_Click":
						资金往来明细账ToolStripMenuItem_Click(sender,e);
						break;
					case "客户销售汇总及明细表ToolStripMenuItem_Click":
						客户销售汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品类别销售汇总表ToolStripMenuItem_Click":
						商品类别销售汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销售汇总及明细ToolStripMenuItem_Click":
						商品销售汇总及明细ToolStripMenuItem_Click(sender,e);
						break;
					case "销售员销售汇总及明细表ToolStripMenuItem_Click":
						销售员销售汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "店铺仓库销售汇总及明细表ToolStripMenuItem_Click":
						店铺仓库销售汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售毛利汇总及明细表ToolStripMenuItem_Click":
						销售毛利汇总及明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售单毛利表ToolStripMenuItem_Click":
						销售单毛利表ToolStripMenuItem_Click(sender,e);
						break;
					case "未收款销售单列表ToolStripMenuItem_Click":
						未收款销售单列表ToolStripMenuItem_Click(sender,e);
						break;
					case "在线销售数量排行榜ToolStripMenuItem_Click":
						在线销售数量排行榜ToolStripMenuItem_Click(sender,e);
						break;
					case "toolStripMenuItem13_Click":
						toolStripMenuItem13_Click(sender,e);
						break;
					case "toolStripMenuItem16_Click":
						toolStripMenuItem16_Click(sender,e);
						break;
					case "toolStripMenuItem15_Click":
						toolStripMenuItem15_Click(sender,e);
						break;
					case "根据供货商查看ToolStripMenuItem1_Click":
						根据供货商查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "一般付款ToolStripMenuItem_Click":
						一般付款ToolStripMenuItem_Click(sender,e);
						break;
					case "摊销付款ToolStripMenuItem_Click":
						摊销付款ToolStripMenuItem_Click(sender,e);
						break;
					case "借入资金ToolStripMenuItem1_Click":
						借入资金ToolStripMenuItem1_Click(sender,e);
						break;
					case "还出资金ToolStripMenuItem1_Click":
						还出资金ToolStripMenuItem1_Click(sender,e);
						break;
					case "借出资金ToolStripMenuItem1_Click":
						借出资金ToolStripMenuItem1_Click(sender,e);
						break;
					case "还入资金ToolStripMenuItem1_Click":
						还入资金ToolStripMenuItem1_Click(sender,e);
						break;
					// The 根据…查看 labels come in several suffixed variants, and each one maps to its
					// own handler rather than to a shared one.
					case "根据供货商查看ToolStripMenuItem_Click":
						根据供货商查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem_Click":
						根据商品查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据商品类别查看ToolStripMenuItem_Click":
						根据商品类别查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据店铺仓库查看ToolStripMenuItem_Click":
						根据店铺仓库查看ToolStripMenuItem_Click(sender,e);
						break;
					case "Report进货单据列表ToolStripMenuItem_Click":
						Report进货单据列表ToolStripMenuItem_Click(sender,e);
						break;
					case "根据客户查看ToolStripMenuItem_Click":
						根据客户查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem1_Click":
						根据商品查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "根据商品类别查看ToolStripMenuItem1_Click":
						根据商品类别查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "根据店铺仓库查看ToolStripMenuItem1_Click":
						根据店铺仓库查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "未收款销售单明细ToolStripMenuItem_Click":
						未收款销售单明细ToolStripMenuItem_Click(sender,e);
						break;
					case "收款机POS销售未收款明细ToolStripMenuItem_Click":
						收款机POS销售未收款明细ToolStripMenuItem_Click(sender,e);
						break;
					case "收款机POS免收汇总及明细ToolStripMenuItem_Click":
						收款机POS免收汇总及明细ToolStripMenuItem_Click(sender,e);
						break;
					case "toolStripMenuItem14_Click":
						toolStripMenuItem14_Click(sender,e);
						break;
					case "根据客户查看ToolStripMenuItem1_Click":
						根据客户查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem2_Click":
						根据商品查看ToolStripMenuItem2_Click(sender,e);
						break;
					case "根据商品类别查看ToolStripMenuItem2_Click":
						根据商品类别查看ToolStripMenuItem2_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem3_Click":
						根据商品查看ToolStripMenuItem3_Click(sender,e);
						break;
					case "根据店铺仓库查看ToolStripMenuItem3_Click":
						根据店铺仓库查看ToolStripMenuItem3_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem4_Click":
						根据商品查看ToolStripMenuItem4_Click(sender,e);
						break;
					case "按商品汇总ToolStripMenuItem2_Click":
						按商品汇总ToolStripMenuItem2_Click(sender,e);
						break;
					case "按销售单汇总ToolStripMenuItem2_Click":
						按销售单汇总ToolStripMenuItem2_Click(sender,e);
						break;
					case "按商品汇总ToolStripMenuItem3_Click":
						按商品汇总ToolStripMenuItem3_Click(sender,e);
						break;
					case "按销售单汇总ToolStripMenuItem3_Click":
						按销售单汇总ToolStripMenuItem3_Click(sender,e);
						break;
					case "销售利润汇总ToolStripMenuItem_Click":
						销售利润汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "进货信息自定义汇总ToolStripMenuItem1_Click":
						进货信息自定义汇总ToolStripMenuItem1_Click(sender,e);
						break;
					case "根据支出分类查看ToolStripMenuItem_Click":
						根据支出分类查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据收款单位查看ToolStripMenuItem_Click":
						根据收款单位查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据资金账户查看ToolStripMenuItem_Click":
						根据资金账户查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据收入分类查看ToolStripMenuItem_Click":
						根据收入分类查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据交款单位查看ToolStripMenuItem_Click":
						根据交款单位查看ToolStripMenuItem_Click(sender,e);
						break;
					case "根据资金账户查看ToolStripMenuItem1_Click":
						根据资金账户查看ToolStripMenuItem1_Click(sender,e);
						break;
					case "自选商品进货汇总ToolStripMenuItem_Click":
						自选商品进货汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "根据店铺仓库查看ToolStripMenuItem2_Click":
						根据店铺仓库查看ToolStripMenuItem2_Click(sender,e);
						break;
					case "根据商品查看ToolStripMenuItem5_Click":
						根据商品查看ToolStripMenuItem5_Click(sender,e);
						break;
					case "商品进销存汇总ToolStripMenuItem_Click":
						商品进销存汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "商品利润汇总ToolStripMenuItem_Click":
						商品利润汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "商品创利排行榜ToolStripMenuItem1_Click":
						商品创利排行榜ToolStripMenuItem1_Click(sender,e);
						break;
					case "商品销售额排行榜ToolStripMenuItem_Click":
						商品销售额排行榜ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销量排行榜ToolStripMenuItem_Click":
						商品销量排行榜ToolStripMenuItem_Click(sender,e);
						break;
					case "员工销售额汇总ToolStripMenuItem1_Click":
						员工销售额汇总ToolStripMenuItem1_Click(sender,e);
						break;
					case "员工销量汇总ToolStripMenuItem_Click":
						员工销量汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "员工创利汇总ToolStripMenuItem1_Click":
						员工创利汇总ToolStripMenuItem1_Click(sender,e);
						break;
					case "资金收支汇总ToolStripMenuItem_Click":
						资金收支汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "各账户资金汇总ToolStripMenuItem_Click":
						各账户资金汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "债务汇总ToolStripMenuItem_Click":
						债务汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "会员消费明细表ToolStripMenuItem_Click":
						会员消费明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "会员消费汇总表ToolStripMenuItem_Click":
						会员消费汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "会员赠品明细表ToolStripMenuItem_Click":
						会员赠品明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "根据小票查看销售汇总ToolStripMenuItem_Click":
						根据小票查看销售汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "根据客户查看销售汇总ToolStripMenuItem_Click":
						根据客户查看销售汇总ToolStripMenuItem_Click(sender,e);
						break;
					// This entry and the later one without the 1 suffix call two different
					// stock-initialization handlers. The handler in this file registers the
					// 1-suffixed name.
					case "商品库存初始化ToolStripMenuItem1_Click":
						商品库存初始化ToolStripMenuItem1_Click(sender,e);
						break;
					case "会员等级ToolStripMenuItem_Click":
						会员等级ToolStripMenuItem_Click(sender,e);
						break;
					case "设置会员等级ToolStripMenuItem_Click":
						设置会员等级ToolStripMenuItem_Click(sender,e);
						break;
					case "视频监控参数设置ToolStripMenuItem_Click":
						视频监控参数设置ToolStripMenuItem_Click(sender,e);
						break;
					case "设置商品会员价ToolStripMenuItem_Click":
						设置商品会员价ToolStripMenuItem_Click(sender,e);
						break;
					// Chat_Click does not follow the ToolStripMenuItem naming but is dispatched
					// the same way.
					case "Chat_Click":
						Chat_Click(sender,e);
						break;
					case "供货商供货汇总表ToolStripMenuItem_Click":
						供货商供货汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "供货商供货明细表ToolStripMenuItem_Click":
						供货商供货明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品进货汇总表ToolStripMenuItem_Click":
						商品进货汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品进货明细表ToolStripMenuItem_Click":
						商品进货明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品类别进货表ToolStripMenuItem_Click":
						商品类别进货表ToolStripMenuItem_Click(sender,e);
						break;
					case "员工进货汇总表ToolStripMenuItem_Click":
						员工进货汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "员工进货明细表ToolStripMenuItem_Click":
						员工进货明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "进货年报表ToolStripMenuItem_Click":
						进货年报表ToolStripMenuItem_Click(sender,e);
						break;
					case "Report销售单列表ToolStripMenuItem_Click":
						Report销售单列表ToolStripMenuItem_Click(sender,e);
						break;
					case "仓库销售汇总表ToolStripMenuItem_Click":
						仓库销售汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "仓库销售明细表ToolStripMenuItem_Click":
						仓库销售明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "客户销售汇总表ToolStripMenuItem_Click":
						客户销售汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "客户销售明细表ToolStripMenuItem_Click":
						客户销售明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品类别销售表ToolStripMenuItem_Click":
						商品类别销售表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销售汇总表ToolStripMenuItem_Click":
						商品销售汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销售明细表ToolStripMenuItem_Click":
						商品销售明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售年报表ToolStripMenuItem_Click":
						销售年报表ToolStripMenuItem_Click(sender,e);
						break;
					// Case matters here: this label starts with lowercase pOS, while the POS销售明细表
					// label further down starts with uppercase. Each matches only its exact
					// spelling.
					case "pOS销售排行表ToolStripMenuItem_Click":
						pOS销售排行表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售按单毛利表ToolStripMenuItem_Click":
						销售按单毛利表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售毛利汇总表ToolStripMenuItem_Click":
						销售毛利汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售毛利明细表ToolStripMenuItem_Click":
						销售毛利明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "客户销售分析ToolStripMenuItem_Click":
						客户销售分析ToolStripMenuItem_Click(sender,e);
						break;
					case "商品销售分析ToolStripMenuItem_Click":
						商品销售分析ToolStripMenuItem_Click(sender,e);
						break;
					// The label includes the _Click_1 ending of the method name, so the registered
					// string must carry it too.
					case "店面视频监视ToolStripMenuItem_Click_1":
						店面视频监视ToolStripMenuItem_Click_1(sender,e);
						break;
					case "摄像机购买及安装方法ToolStripMenuItem_Click":
						摄像机购买及安装方法ToolStripMenuItem_Click(sender,e);
						break;
					case "商品库存初始化ToolStripMenuItem_Click":
						商品库存初始化ToolStripMenuItem_Click(sender,e);
						break;
					case "设置赠品ToolStripMenuItem_Click":
						设置赠品ToolStripMenuItem_Click(sender,e);
						break;
					case "派发赠品ToolStripMenuItem_Click":
						派发赠品ToolStripMenuItem_Click(sender,e);
						break;
					case "会员手机短信群发ToolStripMenuItem_Click":
						会员手机短信群发ToolStripMenuItem_Click(sender,e);
						break;
					case "会员积分明细账ToolStripMenuItem_Click":
						会员积分明细账ToolStripMenuItem_Click(sender,e);
						break;
					case "销售货品折扣汇总表ToolStripMenuItem_Click":
						销售货品折扣汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "销售货品折扣明细表ToolStripMenuItem_Click":
						销售货品折扣明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "会员基本信息ToolStripMenuItem_Click" :
						会员基本信息ToolStripMenuItem_Click(sender,e);
						break;
					case "会员积分汇总表ToolStripMenuItem_Click" :
						会员积分汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "历史视频录像查阅ToolStripMenuItem_Click" :
						历史视频录像查阅ToolStripMenuItem_Click(sender,e);
						break;
					case "仓库调拨汇总表ToolStripMenuItem_Click" :
						仓库调拨汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "仓库调拨明细表ToolStripMenuItem_Click" :
						仓库调拨明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品货位报表ToolStripMenuItem_Click" :
						商品货位报表ToolStripMenuItem_Click(sender,e);
						break;
					case "分仓库存报表ToolStripMenuItem_Click" :
						分仓库存报表ToolStripMenuItem_Click(sender,e);
						break;
					case "库存汇总表ToolStripMenuItem_Click" :
						库存汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "库存明细表ToolStripMenuItem_Click" :
						库存明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "库存数量分类表ToolStripMenuItem_Click" :
						库存数量分类表ToolStripMenuItem_Click(sender,e);
						break;
					case "商品类别库存表ToolStripMenuItem_Click" :
						商品类别库存表ToolStripMenuItem_Click(sender,e);
						break;
					case "短信费用对账单ToolStripMenuItem_Click" :
						短信费用对账单ToolStripMenuItem_Click(sender,e);
						break;
					case "考勤短信ToolStripMenuItem_Click" :
						考勤短信ToolStripMenuItem_Click(sender,e);
						break;
					case "库存数量汇总表ToolStripMenuItem_Click":
						库存数量汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "库存数量明细表ToolStripMenuItem_Click":
						库存数量明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "会员赠品汇总表ToolStripMenuItem_Click":
						会员赠品汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "会员赠品明细表ToolStripMenuItem1_Click":
						会员赠品明细表ToolStripMenuItem1_Click(sender,e);
						break;
					case "pOS营业日报表汇总ToolStripMenuItem_Click":
						pOS营业日报表汇总ToolStripMenuItem_Click(sender,e);
						break;
					case "POS销售明细表ToolStripMenuItem_Click":
						POS销售明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "员工业绩汇总表ToolStripMenuItem_Click":
						员工业绩汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "员工业绩明细表ToolStripMenuItem_Click":
						员工业绩明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "应收应付汇总表ToolStripMenuItem_Click" :
						应收应付汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "应收应付明细表ToolStripMenuItem_Click" :
						应收应付明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "应收应付对账单ToolStripMenuItem_Click" :
						应收应付对账单ToolStripMenuItem_Click(sender,e);
						break;
					case "现金流汇总表ToolStripMenuItem_Click" :
						现金流汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "净利润汇总表ToolStripMenuItem_Click" :
						净利润汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "库存预警表ToolStripMenuItem_Click" :
						库存预警表ToolStripMenuItem_Click(sender,e);
						break;
					case "资金账户汇总表ToolStripMenuItem_Click" :
						资金账户汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "资金账户明细表ToolStripMenuItem_Click" :
						资金账户明细表ToolStripMenuItem_Click(sender,e);
						break;
					case "经营状况流水账ToolStripMenuItem_Click":
						经营状况流水账ToolStripMenuItem_Click(sender,e);
						break;
					case "库存账汇总表ToolStripMenuItem_Click" :
						库存账汇总表ToolStripMenuItem_Click(sender,e);
						break;
					case "Report库存账明细表ToolStripMenuItem_Click" :
						Report库存账明细表ToolStripMenuItem_Click(sender,e);
						break;
					// Last case. Any new entry follows the same pattern of label equal to method
					// name.
					case "收款机POS顾客结算方式ToolStripMenuItem_Click":
						收款机POS顾客结算方式ToolStripMenuItem_Click(sender,e);
						break;

				}
				// Cleared as soon as the dispatch returns, so an ordinary menu click afterwards
				// registers itself again.
				BrowsingWindow = false;
				// Back is disabled only at index 0 and enabled at any positive index. The menu
				// item and the toolbar button are always set together.
				if(CurrentWindowID == 0)
				{
					this.后退ToolStripMenuItem.Enabled = false;
					this.toolStripButtonBack.Enabled = false;
				}
				else
				{
					this.后退ToolStripMenuItem.Enabled = true;
					this.toolStripButtonBack.Enabled = true;
				}
				// Forward is disabled only at the last entry. For example, with 5 entries and
				// CurrentWindowID 2, Forward stays enabled because 2 is not 4. With a single
				// entry, index 0 disables both Back and Forward.
				if(CurrentWindowID == OpenedWindowsList.Count -1)
				{
					this.前进ToolStripMenuItem.Enabled = false;
					this.toolStripButtonForward.Enabled = false;
				}
				else
				{
					this.前进ToolStripMenuItem.Enabled = true;
					this.toolStripButtonForward.Enabled = true;
				}
			}				
		}

		/// <summary>
		/// Toolbar shortcut that reuses the homepage menu handler, so both start the same browser
		/// process.
		/// </summary>
		private void toolStripButtonCalnetraHomePage_Click(object sender, EventArgs e)
		{
			访问浩莲主页ToolStripMenuItem_Click(sender,e);
		}

		private void 帮助ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// A new Process is created on every click and started with iexplore.exe and a fixed
			// page address as its argument. Process.Start throws if the executable cannot be found
			// or started, and nothing here catches that.
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process(); 
			myProcess.StartInfo.FileName = "iexplore.exe"; 
			myProcess.StartInfo.Arguments = "http://www.vendor-site.example/7menu_1.htm";
			myProcess.Start();
		}

		private void 用户反馈意见ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same launch pattern as the help item, with a different fixed address as the
			// argument.
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process(); 
			myProcess.StartInfo.FileName = "iexplore.exe"; 
			myProcess.StartInfo.Arguments = "http://www.vendor-site.example/discuz/index.php";
			myProcess.Start();
		}

		private void 访问浩莲主页ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same browser launch as the other two web items. It is also reached from
			// toolStripButtonCalnetraHomePage_Click.
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process(); 
			myProcess.StartInfo.FileName = "iexplore.exe"; 
			myProcess.StartInfo.Arguments = "http://www.vendor-site.example";
			myProcess.Start();
		}

		private void 关于生财宝ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new instance is shown modally with this form as owner, so the main form stays
			// blocked until the dialog closes.
			FormAbout FormA = new FormAbout();
			FormA.ShowDialog(this);
		}

		private void 商品库存初始化ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			WindowsApplicationMain.MerchandiseStorage.FormInitWarehouseStorageBalance FormInitWarehouseStorageBalance;
			// Set when a child with the expected Name is already open, so that instance is
			// activated instead of a second one being created.
			bool Openming = false;
			// Linear scan of the current MDI children that matches only on the Name property. A
			// child whose Name is not exactly "FormInitWarehouseStorageBalance" is not recognised
			// here.
			for(int m=0; m< this.MdiChildren.Length; m++)
			{
				if(MdiChildren[m].Name == "FormInitWarehouseStorageBalance")
				{
					Openming = true;
					// The first match wins: it is brought to the front and the scan stops.
					MdiChildren[m].Activate();
					break;
				}
			}
			if(Openming == false)
			{		
				// Built with the argument 1, attached to this form as an MDI child and shown
				// non-modally, so the main form stays usable.
				FormInitWarehouseStorageBalance = new WindowsApplicationMain.MerchandiseStorage.FormInitWarehouseStorageBalance(1);
				FormInitWarehouseStorageBalance.MdiParent = this;
				FormInitWarehouseStorageBalance.Show();
			}				
			// Registration happens whether the window was just created or only activated. It is
			// skipped while OpenWindow is replaying history, so going Back or Forward adds no
			// entries. The string equals the OpenWindow case label that calls this same method.
			if(BrowsingWindow == false)
			{
				RegistWindow("商品库存初始化ToolStripMenuItem1_Click");
			}
		}

		private void 往来账务初始化ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WindowsApplicationMain.BargainerInfo.FormChooseInitBook FormChooseInitBook;
			// Same reuse check as the stock-initialization handler: an open MDI child with the
			// matching Name is activated instead of a new chooser being shown.
			bool Openming = false;
			for(int m=0; m< this.MdiChildren.Length; m++)
			{
				if(MdiChildren[m].Name == "FormChooseInitBook")
				{
					Openming = true;
					MdiChildren[m].Activate();
					break;
				}
			}
			if(Openming == false)
			{		
				// When no such child exists, the chooser is shown as a modal dialog owned by this
				// form, not as an MDI child. This handler never calls RegistWindow and has no case
				// in OpenWindow, so it never appears in Back/Forward history.
				FormChooseInitBook = new WindowsApplicationMain.BargainerInfo.FormChooseInitBook();
				FormChooseInitBook.ShowDialog(this);
			}		
		}

		private void SetToolBarState()
		{
			// Refresh forces an immediate repaint of the tool strip. That raises the Paint
			// handlers of its buttons, such as toolStripButton3_Paint and toolStripButton6_Paint,
			// so each button re-reads its menu item's Enabled state.
			this.toolStrip.Refresh();
		}

		private void toolStripButton3_Click(object sender, EventArgs e)
		{
			// The button runs the purchase menu handler directly, so it behaves exactly like
			// choosing that menu item.
			商品进货ToolStripMenuItem_Click(sender,e);
		}

		private void toolStripButton3_Paint(object sender, PaintEventArgs e)
		{
			// Copies the menu item's Enabled state each time the button paints. Disabling the menu
			// item elsewhere therefore disables the button on its next repaint, which
			// SetToolBarState can force.
			toolStripButton3.Enabled = 商品进货ToolStripMenuItem.Enabled;
		}

		private void toolStripButton6_Click(object sender, EventArgs e)
		{
			// Opens the sales summary report through its menu handler, so the button and the menu
			// item share one code path.
			商品销售汇总表ToolStripMenuItem_Click(sender,e);
		}

		/// <summary>
		/// Like toolStripButton3_Paint: the button follows 商品销售汇总表ToolStripMenuItem's Enabled state.
		/// </summary>
		private void toolStripButton6_Paint(object sender, PaintEventArgs e)
		{
			toolStripButton6.Enabled = 商品销售汇总表ToolStripMenuItem.Enabled;
		}


	}

}
