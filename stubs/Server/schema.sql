-- Stand-in server (stubs/Server): the tables of one merchant's database (one SQLite file per 商户名称).
CREATE TABLE 商户信息 (用户编号 TEXT PRIMARY KEY, 用户名称 TEXT, 电话 TEXT, Email TEXT, 注册时间 DATETIME);
CREATE TABLE 员工基本信息 (用户编号 TEXT, 员工姓名 TEXT PRIMARY KEY, 登录名称 TEXT, 登录密码 TEXT, 允许修改单据 TEXT, 允许选择经手人 TEXT, 允许修改票据时间 TEXT,
    岗位 TEXT, 身份证号 TEXT, 性别 TEXT, 生日 DATETIME, 住址 TEXT, 电话 TEXT, 是否在职 TEXT, 备注 TEXT);
CREATE TABLE 员工功能权限 (用户编号 TEXT, 员工姓名 TEXT, 登录名称 TEXT, 功能名称 TEXT, PRIMARY KEY (员工姓名, 功能名称));
CREATE TABLE 系统参数信息 (用户编号 TEXT, 参数名称 TEXT PRIMARY KEY, 参数值 TEXT);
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
CREATE TABLE 进货单基本信息 (用户编号 TEXT, 进货单编号 TEXT PRIMARY KEY, 进货日期 DATETIME, 业务类型 TEXT, 供货商 TEXT, 总金额 DECIMAL, 结算状态 TEXT,
  付款金额 DECIMAL, 货款支出账户 TEXT, 经手人 TEXT, 备注 TEXT);
CREATE TABLE 进货单详细信息 (用户编号 TEXT, 进货单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 进货单价 DECIMAL,
  进货数量 DECIMAL, 金额 DECIMAL, 仓库 TEXT, 备注 TEXT, PRIMARY KEY (进货单编号, 单内序号));
CREATE TABLE 销售单基本信息 (用户编号 TEXT, 销售单编号 TEXT PRIMARY KEY, 销售日期 DATETIME, 业务类型 TEXT, 顾客 TEXT, 仓库 TEXT, 总金额 DECIMAL,
  结算状态 TEXT, 收款金额 DECIMAL, 货款收款账户 TEXT, 收款员 TEXT, 备注 TEXT);
CREATE TABLE 销售单详细信息 (用户编号 TEXT, 销售单编号 TEXT, 单内序号 INTEGER, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT, 零售价 DECIMAL,
  销售单价 DECIMAL, 销售数量 DECIMAL, 金额 DECIMAL, 备注 TEXT, PRIMARY KEY (销售单编号, 单内序号));
CREATE TABLE POS自定义付款方式 (用户编号 TEXT, 结算方式 TEXT PRIMARY KEY, 收款账户 TEXT, 说明 TEXT);
