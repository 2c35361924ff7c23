-- Stand-in server (stubs/Server): the tables of one merchant's database (one SQLite file per 商户名称).
CREATE TABLE 商户信息 (用户编号 TEXT PRIMARY KEY, 用户名称 TEXT, 电话 TEXT, Email TEXT, 注册时间 DATETIME);
CREATE TABLE 员工基本信息 (用户编号 TEXT, 员工姓名 TEXT PRIMARY KEY, 登录名称 TEXT, 登录密码 TEXT, 允许修改单据 TEXT, 允许选择经手人 TEXT, 允许修改票据时间 TEXT,
    岗位 TEXT, 身份证号 TEXT, 性别 TEXT, 生日 DATETIME, 住址 TEXT, 电话 TEXT, 是否在职 TEXT, 备注 TEXT);
CREATE TABLE 员工功能权限 (用户编号 TEXT, 员工姓名 TEXT, 登录名称 TEXT, 功能名称 TEXT, PRIMARY KEY (员工姓名, 功能名称));
CREATE TABLE 系统参数信息 (用户编号 TEXT, 参数名称 TEXT PRIMARY KEY, 参数值 TEXT);
CREATE TABLE 仓库信息 (用户编号 TEXT, 仓库简称 TEXT PRIMARY KEY, 仓库全称 TEXT, 类别 TEXT, 联系电话 TEXT, 负责人 TEXT, 地址 TEXT, 说明 TEXT, 有效 TEXT);
CREATE TABLE POS机信息 (用户编号 TEXT, POS机编号 TEXT PRIMARY KEY, 仓库 TEXT, 允许赊账 TEXT, 允许修改零售价 TEXT, 自动打印小票 TEXT, 在线模式 TEXT, 允许显示销售汇总 TEXT,
    对应资金账户 TEXT, 不转焦点 TEXT, 合并数量 TEXT, 负责人 TEXT, 打印机型号 TEXT, 打印机端口 TEXT, 顾显端口 TEXT, 说明 TEXT, H1 TEXT, H2 TEXT, H3 TEXT, H4 TEXT, T1 TEXT, T2 TEXT,
    低价密码 TEXT, 票据格式 TEXT, 计算机编号 TEXT, 有效 TEXT);
CREATE TABLE 资金账户信息 (用户编号 TEXT, 账户名称 TEXT PRIMARY KEY, 资金账户全称 TEXT, 开户日期 DATETIME, 开户余额 NUMERIC, 开户行 TEXT, 账号 TEXT, 联系人 TEXT, 联系电话 TEXT,
    说明 TEXT, 有效 TEXT, 当前余额 NUMERIC DEFAULT 0);
INSERT INTO 资金账户信息 (用户编号, 账户名称, 资金账户全称, 开户日期, 开户余额, 开户行, 账号, 联系人, 联系电话, 说明, 有效) VALUES ('', '现金', '现金', '2000-01-01', 0, '', '', '', '', '系统保留的资金账户', '是');
CREATE TABLE 金融机构信息 (用户编号 TEXT, 金融机构名称 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 核算类别信息 (类型 TEXT, 核算类别 TEXT, 说明 TEXT, PRIMARY KEY (类型, 核算类别));
INSERT INTO 核算类别信息 VALUES ('收入', '主营业务收入', '销售商品、提供劳务等日常经营的收入'), ('收入', '其他业务收入', '出租、转让等主营业务以外的收入'),
    ('收入', '营业外收入', '与经营无直接关系的收入，如罚款、捐赠收入'), ('支出', '营业费用', '销售商品过程中发生的费用，如运输、广告、店铺租金'),
    ('支出', '管理费用', '管理经营活动发生的费用，如工资、办公、水电'), ('支出', '财务费用', '筹集资金发生的费用，如利息、手续费'),
    ('支出', '其他业务支出', '其他业务收入对应的支出'), ('支出', '营业外支出', '与经营无直接关系的支出，如罚款、捐赠');
CREATE TABLE 收入分类信息 (用户编号 TEXT, 收入分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
CREATE TABLE 支出分类信息 (用户编号 TEXT, 支出分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
CREATE TABLE 商品基本信息 (用户编号 TEXT, 商品内码 TEXT PRIMARY KEY, 商品编号 TEXT, 商品名称 TEXT, 简称 TEXT, 店内码 TEXT, 助记码 TEXT, 商品类别 TEXT,
    主子类别 TEXT DEFAULT '主', 计量单位 TEXT, 规格 TEXT, 型号 TEXT, 尺码 TEXT, 颜色 TEXT, 品牌 TEXT, 厂商 TEXT, 参考进价 DECIMAL DEFAULT 0, 零售价 DECIMAL DEFAULT 0,
    最低售价 DECIMAL DEFAULT 0, 是否为赠品 TEXT DEFAULT '否', 抵扣积分 DECIMAL DEFAULT 0, 是否积分 TEXT DEFAULT '是', 积分单价 DECIMAL DEFAULT 0,
    是否正在经营 TEXT DEFAULT '是', 说明 TEXT);
CREATE TABLE 商品类别 (用户编号 TEXT, 类别编号 TEXT PRIMARY KEY, 商品类别 TEXT, 分类全称 TEXT, 说明 TEXT);
CREATE TABLE 商品计量单位 (用户编号 TEXT, 商品计量单位 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品尺码 (用户编号 TEXT, 商品尺码 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品颜色 (用户编号 TEXT, 商品颜色 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品规格 (用户编号 TEXT, 商品规格 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品型号 (用户编号 TEXT, 商品型号 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品厂商 (用户编号 TEXT, 商品厂商 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 商品品牌 (用户编号 TEXT, 商品品牌 TEXT PRIMARY KEY, 说明 TEXT);
-- Ledgers shared by every bill (ServerDb.BookStock/BookBargainer/BookAccount/Unbook): + in, - out.
CREATE TABLE 商品出入库明细 (用户编号 TEXT, 单据类型 TEXT, 单据编号 TEXT, 日期 DATETIME, 仓库 TEXT, 商品内码 TEXT, 数量 DECIMAL, 金额 DECIMAL);
CREATE TABLE 往来账明细 (用户编号 TEXT, 单据类型 TEXT, 单据编号 TEXT, 日期 DATETIME, 往来单位名称 TEXT, 应收增加 DECIMAL, 应付增加 DECIMAL);
CREATE TABLE 资金账户明细 (用户编号 TEXT, 单据类型 TEXT, 单据编号 TEXT, 日期 DATETIME, 资金账户 TEXT, 收入 DECIMAL, 支出 DECIMAL);
CREATE TABLE 往来单位基本信息 (用户编号 TEXT, 往来单位名称 TEXT PRIMARY KEY, 往来单位简称 TEXT, 往来单位编号 TEXT, 往来单位助记码 TEXT,
    是否为供货商 TEXT DEFAULT '否', 应付账款初始化余额 DECIMAL DEFAULT 0, 是否为顾客 TEXT DEFAULT '否', 应收账款初始化余额 DECIMAL DEFAULT 0,
    是否有资金往来 TEXT DEFAULT '否', 资金往来初始化余额 DECIMAL DEFAULT 0, 是否有商品往来 TEXT DEFAULT '否', 商品往来初始化余额 DECIMAL DEFAULT 0,
    负责人 TEXT, 开户行 TEXT, 账号 TEXT, 税号 TEXT, 联系电话 TEXT, 手机电话 TEXT, 传真 TEXT, Email TEXT, 网址 TEXT, 邮政地址 TEXT,
    邮政编码 TEXT, 说明 TEXT, 姓名 TEXT, 密码 TEXT, 称谓 TEXT, 性别 TEXT, 入会日期 DATETIME, 生日 DATETIME, 身份证号 TEXT, MSN TEXT, QQ TEXT,
    当前总积分 DECIMAL DEFAULT 0, 当前可用积分 DECIMAL DEFAULT 0, 当前等级 TEXT, 是否为会员 TEXT DEFAULT '否', 有效 TEXT DEFAULT '是');
CREATE TABLE 其他往来单位 (用户编号 TEXT, 往来单位名称 TEXT PRIMARY KEY, 往来单位助记码 TEXT, 负责人 TEXT, 开户行 TEXT, 账号 TEXT, 税号 TEXT,
    联系电话 TEXT, 传真 TEXT, Email TEXT, MSN TEXT, QQ TEXT, 网址 TEXT, 邮政地址 TEXT, 邮政编码 TEXT, 说明 TEXT, 有效 TEXT DEFAULT '是');
CREATE TABLE 客户等级 (用户编号 TEXT, 等级 INTEGER, 等级名称 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 会员基本信息 (用户编号 TEXT, 往来单位名称 TEXT PRIMARY KEY, 往来单位助记码 TEXT, 姓名 TEXT, 密码 TEXT, 身份证号 TEXT, 性别 TEXT, 称谓 TEXT,
    入会日期 DATETIME, 生日 DATETIME, email TEXT, QQ TEXT, MSN TEXT, 联系电话 TEXT, 手机电话 TEXT, 邮政编码 TEXT, 邮政地址 TEXT,
    当前总积分 NUMERIC DEFAULT 0, 当前可用积分 NUMERIC DEFAULT 0, 当前等级 TEXT, 说明 TEXT, 有效 TEXT, 是否为会员 TEXT, 应收账款初始化余额 NUMERIC DEFAULT 0);
CREATE TABLE 会员积分规则 (用户编号 TEXT PRIMARY KEY, 积分方式 TEXT, 开始日期 DATETIME, 是否自动升级会员等级 TEXT, 积分比率 NUMERIC, 积分功能状态 TEXT);
CREATE TABLE 会员积分明细 (用户编号 TEXT, 往来单位名称 TEXT, 单据日期 DATETIME, 业务类别 TEXT, 单据编号 TEXT, 摘要 TEXT,
    增加总积分 NUMERIC, 减少总积分 NUMERIC, 增加可用积分 NUMERIC, 减少可用积分 NUMERIC);
CREATE TABLE 会员等级 (用户编号 TEXT, 序号 INTEGER, 等级名称 TEXT PRIMARY KEY, 积分线 NUMERIC, 积分比例 NUMERIC, 说明 TEXT);
CREATE TABLE 商品会员价格信息 (用户编号 TEXT, 商品内码 TEXT, 商品名称 TEXT, 会员等级 TEXT, 会员价 NUMERIC, PRIMARY KEY (商品内码, 会员等级));
CREATE TABLE POS打印机 (打印机型号 TEXT PRIMARY KEY, 开钱箱指令 TEXT);
INSERT INTO POS打印机 VALUES ('通用58毫米热敏小票打印机', '27,112,0,60,255'), ('通用76毫米针式小票打印机', '27,112,0,60,255'), ('通用80毫米热敏小票打印机', '27,112,0,60,255');
INSERT INTO 仓库信息 VALUES ('', '我的店铺', '我的店铺', '店铺', '', '', '', '系统保留项目', '是');
-- Stock bills (ServiceStorage.cs): header and detail tables; 库存初始化 is one bill per warehouse.
CREATE TABLE 库存初始化 (用户编号 TEXT, 仓库 TEXT PRIMARY KEY, 初始化日期 DATETIME, 经手人 TEXT);
CREATE TABLE 库存初始化明细 (用户编号 TEXT, 仓库 TEXT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 单价 DECIMAL, 数量 DECIMAL);
CREATE TABLE 盘点表 (用户编号 TEXT, 盘点表编号 TEXT PRIMARY KEY, 盘点日期 DATETIME, 业务类型 TEXT, 仓库 TEXT, 经手人 TEXT, 记账状态 TEXT DEFAULT '否');
CREATE TABLE 盘点表明细 (用户编号 TEXT, 盘点表编号 TEXT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 账面数量 DECIMAL, 盘点数量 DECIMAL, 盈亏数量 DECIMAL,
    盘点状态 TEXT DEFAULT '是', 记账状态 TEXT DEFAULT '否', 盈亏单编号 TEXT DEFAULT '', 单内序号 INTEGER DEFAULT 0);
CREATE TABLE 盈亏单 (用户编号 TEXT, 盈亏单编号 TEXT PRIMARY KEY, 日期 DATETIME, 仓库 TEXT, 经手人 TEXT, 说明 TEXT);
CREATE TABLE 盈亏单明细 (用户编号 TEXT, 盈亏单编号 TEXT, 单内序号 INTEGER, 盈亏种类 TEXT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 报盈数量 DECIMAL, 报亏数量 DECIMAL, 盈亏原因 TEXT);
CREATE TABLE 商品盈亏原因 (用户编号 TEXT, 盈亏原因 TEXT PRIMARY KEY, 说明 TEXT);
INSERT INTO 商品盈亏原因 VALUES ('', '盘点', '盘点差异'), ('', '损坏', ''), ('', '丢失', ''), ('', '赠送', ''), ('', '其他', '');
CREATE TABLE 调拨单 (用户编号 TEXT, 调拨单编号 TEXT PRIMARY KEY, 调拨日期 DATETIME, 调出仓库 TEXT, 调入仓库 TEXT, 调拨总金额 DECIMAL, 经手人 TEXT);
CREATE TABLE 调拨单明细 (用户编号 TEXT, 调拨单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 调拨单价 DECIMAL, 调拨数量 DECIMAL, 调拨金额 DECIMAL);
CREATE TABLE 商品变幻单 (用户编号 TEXT, 变幻单编号 TEXT PRIMARY KEY, 变幻日期 DATETIME, 仓库 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 商品变幻单明细 (用户编号 TEXT, 变幻单编号 TEXT, 单内序号 INTEGER, 变幻类型 TEXT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 单价 DECIMAL, 数量 DECIMAL, 金额 DECIMAL, 建议价 DECIMAL);
CREATE TABLE 商品变幻模板 (用户编号 TEXT, 模板名称 TEXT, 备注 TEXT, 单内序号 INTEGER, 变幻类型 TEXT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 单价 DECIMAL, 数量 DECIMAL, 金额 DECIMAL, 建议价 DECIMAL);
CREATE TABLE 进货单基本信息 (用户编号 TEXT, 进货单编号 TEXT PRIMARY KEY, 进货日期 DATETIME, 业务类型 TEXT, 供货商 TEXT, 总金额 DECIMAL, 结算状态 TEXT,
  付款金额 DECIMAL, 货款支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 进货单详细信息 (用户编号 TEXT, 进货单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 进货单价 DECIMAL,
  进货数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, 备注 TEXT, PRIMARY KEY (进货单编号, 单内序号));
CREATE TABLE 销售单基本信息 (用户编号 TEXT, 销售单编号 TEXT PRIMARY KEY, 销售日期 DATETIME, 业务类型 TEXT, 顾客 TEXT, 仓库 TEXT, 总金额 DECIMAL,
  结算状态 TEXT, 收款金额 DECIMAL, 货款收款账户 TEXT, 收款员 TEXT, 备注 TEXT);
CREATE TABLE 销售单详细信息 (用户编号 TEXT, 销售单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 零售价 DECIMAL,
  销售单价 DECIMAL, 销售数量 DECIMAL, 金额 DECIMAL, 备注 TEXT, PRIMARY KEY (销售单编号, 单内序号));
CREATE TABLE POS自定义付款方式 (用户编号 TEXT, 结算方式 TEXT PRIMARY KEY, 收款账户 TEXT, 说明 TEXT);
CREATE TABLE 其他收款单 (用户编号 TEXT, 收款单编号 TEXT PRIMARY KEY, 收款日期 DATETIME, 业务分类 TEXT, 交款单位 TEXT, 收入分类 TEXT, 核算类别 TEXT, 收款金额 DECIMAL, 摘要 TEXT, 收款账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 其他付款单 (用户编号 TEXT, 付款单编号 TEXT PRIMARY KEY, 付款日期 DATETIME, 业务分类 TEXT, 收款单位 TEXT, 支出分类 TEXT, 核算类别 TEXT, 付款金额 DECIMAL, 摘要 TEXT, 支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 应收账款收款单 (用户编号 TEXT, 应收账款收款单编号 TEXT PRIMARY KEY, 收款日期 DATETIME, 顾客 TEXT, 收款金额 DECIMAL, 摘要 TEXT, 收款账户名称 TEXT, 经手人 TEXT);
CREATE TABLE 应付账款付款单 (用户编号 TEXT, 应付账款付款单编号 TEXT PRIMARY KEY, 付款日期 DATETIME, 供货商简称 TEXT, 付款金额 DECIMAL, 摘要 TEXT, 支出账户名称 TEXT, 经手人 TEXT);
CREATE TABLE 借入资金单 (用户编号 TEXT, 借入资金单编号 TEXT PRIMARY KEY, 借款日期 DATETIME, 债权人 TEXT, 借款金额 DECIMAL, 摘要 TEXT, 收款账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 借入资金归还单 (用户编号 TEXT, 借入资金归还单编号 TEXT PRIMARY KEY, 归还日期 DATETIME, 债权人 TEXT, 归还金额 DECIMAL, 摘要 TEXT, 支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 借出资金单 (用户编号 TEXT, 借出资金单编号 TEXT PRIMARY KEY, 借款日期 DATETIME, 债务人 TEXT, 借款金额 DECIMAL, 摘要 TEXT, 支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 借出资金归还单 (用户编号 TEXT, 借出资金归还单编号 TEXT PRIMARY KEY, 归还日期 DATETIME, 债务人 TEXT, 归还金额 DECIMAL, 摘要 TEXT, 收款账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 转账单 (用户编号 TEXT, 转账单编号 TEXT PRIMARY KEY, 转账日期 DATETIME, 转出账户 TEXT, 转入账户 TEXT, 转账金额 DECIMAL, 摘要 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 摊销付款单 (用户编号 TEXT, 摊销付款单编号 TEXT PRIMARY KEY, 付款日期 DATETIME, 收款单位 TEXT, 支出分类 TEXT, 核算类别 TEXT, 付款金额 DECIMAL, 摘要 TEXT, 支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 摊销付款计划 (用户编号 TEXT, 摊销付款单编号 TEXT, 付款单编号 TEXT PRIMARY KEY, 付款日期 DATETIME, 业务分类 TEXT, 收款单位 TEXT, 支出分类 TEXT, 核算类别 TEXT, 付款金额 DECIMAL, 摘要 TEXT, 支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE POS销售单基本信息 (用户编号 TEXT, 销售单编号 TEXT PRIMARY KEY, 销售日期 DATETIME, 业务类型 TEXT, POS机编号 TEXT, 仓库 TEXT, 顾客 TEXT,
  总金额 DECIMAL DEFAULT 0, 结账状态 TEXT, 免收金额 DECIMAL DEFAULT 0, 销售收入 DECIMAL DEFAULT 0, 获得积分 DECIMAL DEFAULT 0, 收款员 TEXT,
  是否已交班 TEXT DEFAULT '否', 是否已日结账 TEXT DEFAULT '否', 是否已记账 TEXT DEFAULT '否', 备注 TEXT);
CREATE TABLE POS销售单详细信息 (用户编号 TEXT, 销售单编号 TEXT, 单内序号 INT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT,
  零售价 DECIMAL, 销售单价 DECIMAL, 销售数量 DECIMAL, 金额 DECIMAL, 是否已记账 TEXT DEFAULT '否', PRIMARY KEY (销售单编号, 单内序号));
CREATE TABLE POS销售单付款信息 (用户编号 TEXT, 销售单编号 TEXT, 序号 INT, 结算方式 TEXT, 交易编号 TEXT, 收款账户 TEXT,
  顾客付款 DECIMAL, 找零金额 DECIMAL, 是否已记账 TEXT DEFAULT '否', PRIMARY KEY (销售单编号, 序号));
CREATE TABLE POS日结账记录 (用户编号 TEXT, POS日结账单编号 TEXT PRIMARY KEY, POS机编号 TEXT, 日结账日期 DATETIME, 日结账员工 TEXT,
  总销售额 DECIMAL, 结账销售额 DECIMAL, 免收金额 DECIMAL, 赊账销售额 DECIMAL, 收应收款 DECIMAL, 退款额 DECIMAL, 实收总额 DECIMAL,
  备注 TEXT, 是否已记账 TEXT DEFAULT '否');
CREATE TABLE 摄像机信息 (用户编号 TEXT, 摄像机机身编号 TEXT PRIMARY KEY, 摄像机名称 TEXT, 设备类型 TEXT, 设备生产厂家 TEXT, 监控窗口号 INTEGER, 内网IP TEXT, 端口号 INTEGER,
    账户 TEXT, 密码 TEXT, 开机自动录像 TEXT, 录像模式 TEXT, 录像时间间隔 INTEGER, 录像维护方式 TEXT, 维护时间 INTEGER, 维护容量 INTEGER, 保存路径 TEXT,
    绑定的cpu号 TEXT, 翻转图像 TEXT, 摄像机描述 TEXT);
CREATE TABLE 会员赠送积分单 (用户编号 TEXT, 赠送积分单编号 TEXT PRIMARY KEY, 赠送日期 DATETIME, 会员编号 TEXT, 赠送积分 NUMERIC, 经手人 TEXT, 说明 TEXT);
CREATE TABLE 会员扣除积分单 (用户编号 TEXT, 扣除积分单编号 TEXT PRIMARY KEY, 扣除日期 DATETIME, 会员编号 TEXT, 扣除积分 NUMERIC, 经手人 TEXT, 说明 TEXT);
CREATE TABLE 会员赠品单 (用户编号 TEXT, 赠品单编号 TEXT PRIMARY KEY, 会员编号 TEXT, 赠送日期 DATETIME, 仓库 TEXT, 会员姓名 TEXT, 抵扣积分总数 NUMERIC, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 会员赠品单详细信息 (用户编号 TEXT, 赠品单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 单品抵扣积分 NUMERIC, 数量 NUMERIC,
    抵扣积分小计 NUMERIC, PRIMARY KEY (赠品单编号, 单内序号));
CREATE TABLE 短信发送记录 (用户编号 TEXT, 发送时间 DATETIME, 手机号码 TEXT, 接收人 TEXT, 短信内容 TEXT);
CREATE TABLE 短信参数 (用户编号 TEXT, 参数名称 TEXT PRIMARY KEY, 参数值 TEXT);
CREATE TABLE 考勤员工 (用户编号 TEXT, 员工姓名 TEXT PRIMARY KEY, 考勤手机 TEXT);
CREATE TABLE 借入单基本信息 (用户编号 TEXT, 借入单编号 TEXT PRIMARY KEY, 借入日期 DATETIME, 债务人 TEXT, 总金额 DECIMAL, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 借入单详细信息 (用户编号 TEXT, 借入单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 借入单价 DECIMAL, 借入数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, PRIMARY KEY (借入单编号, 单内序号));
CREATE TABLE 还出单基本信息 (用户编号 TEXT, 还出单编号 TEXT PRIMARY KEY, 还出日期 DATETIME, 债务人 TEXT, 总金额 DECIMAL, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 还出单详细信息 (用户编号 TEXT, 还出单编号 TEXT, 单内序号 INTEGER, 借入单编号 TEXT, 借入单单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 还出单价 DECIMAL, 还出数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, PRIMARY KEY (还出单编号, 单内序号));
CREATE TABLE 借出单基本信息 (用户编号 TEXT, 借出单编号 TEXT PRIMARY KEY, 借出日期 DATETIME, 债务人 TEXT, 总金额 DECIMAL, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 借出单详细信息 (用户编号 TEXT, 借出单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 借出单价 DECIMAL, 借出数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, PRIMARY KEY (借出单编号, 单内序号));
CREATE TABLE 还入单基本信息 (用户编号 TEXT, 还入单编号 TEXT PRIMARY KEY, 还入日期 DATETIME, 债务人 TEXT, 总金额 DECIMAL, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 还入单详细信息 (用户编号 TEXT, 还入单编号 TEXT, 单内序号 INTEGER, 借出单编号 TEXT, 借出单单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 还入单价 DECIMAL, 还入数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, PRIMARY KEY (还入单编号, 单内序号));
