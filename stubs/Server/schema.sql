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
    说明 TEXT, 有效 TEXT);
INSERT INTO 资金账户信息 VALUES ('', '现金', '现金', '2000-01-01', 0, '', '', '', '', '系统保留的资金账户', '是');
CREATE TABLE 金融机构信息 (用户编号 TEXT, 金融机构名称 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 核算类别信息 (类型 TEXT, 核算类别 TEXT, 说明 TEXT, PRIMARY KEY (类型, 核算类别));
INSERT INTO 核算类别信息 VALUES ('收入', '主营业务收入', '销售商品、提供劳务等日常经营的收入'), ('收入', '其他业务收入', '出租、转让等主营业务以外的收入'),
    ('收入', '营业外收入', '与经营无直接关系的收入，如罚款、捐赠收入'), ('支出', '营业费用', '销售商品过程中发生的费用，如运输、广告、店铺租金'),
    ('支出', '管理费用', '管理经营活动发生的费用，如工资、办公、水电'), ('支出', '财务费用', '筹集资金发生的费用，如利息、手续费'),
    ('支出', '其他业务支出', '其他业务收入对应的支出'), ('支出', '营业外支出', '与经营无直接关系的支出，如罚款、捐赠');
CREATE TABLE 收入分类信息 (用户编号 TEXT, 收入分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
CREATE TABLE 支出分类信息 (用户编号 TEXT, 支出分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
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
