-- Local database schema: stands in for the Access template LocalBackupModel.MDB (the tables and columns the local-database code uses).
-- The OleDb stand-in (stubs/OleDb) builds a SQLite file from it; the build also ships it as LocalBackupModel.MDB.
CREATE TABLE 本地参数 (参数名称 TEXT, 参数值 TEXT);
CREATE TABLE 备份模式 (备份模式 INT);
CREATE TABLE 系统参数信息 (用户编号 TEXT, 参数名称 TEXT, 参数值 TEXT);
CREATE TABLE POS机基本信息 (用户编号 TEXT, POS机编号 TEXT, 仓库 TEXT, 负责人 TEXT, 打印机型号 TEXT, 打印机端口 TEXT, 顾显端口 TEXT,
  说明 TEXT, H1 TEXT, H2 TEXT, H3 TEXT, H4 TEXT, T1 TEXT, T2 TEXT, 允许赊账 TEXT, 允许修改零售价 TEXT, 自动打印小票 TEXT, 在线模式 TEXT,
  允许显示销售汇总 TEXT, 对应资金账户 TEXT, 不转焦点 TEXT, 合并数量 TEXT, 低价密码 TEXT, 票据格式 TEXT, 有效 TEXT);
CREATE TABLE 往来单位基本信息 (用户编号 TEXT, 往来单位名称 TEXT, 往来单位简称 TEXT, 往来单位编号 TEXT, 往来单位助记码 TEXT,
  是否为供货商 TEXT, 应付账款初始化余额 DECIMAL DEFAULT 0, 是否为顾客 TEXT, 应收账款初始化余额 DECIMAL DEFAULT 0,
  是否有资金往来 TEXT, 资金往来初始化余额 DECIMAL DEFAULT 0, 是否有商品往来 TEXT, 商品往来初始化余额 DECIMAL DEFAULT 0,
  负责人 TEXT, 开户行 TEXT, 账号 TEXT, 税号 TEXT, 联系电话 TEXT, 手机电话 TEXT, 传真 TEXT, Email TEXT, 网址 TEXT, 邮政地址 TEXT,
  邮政编码 TEXT, 说明 TEXT, 姓名 TEXT, 密码 TEXT, 称谓 TEXT, 性别 TEXT, 入会日期 DATETIME, 生日 DATETIME, 身份证号 TEXT, MSN TEXT, QQ TEXT,
  当前总积分 DECIMAL DEFAULT 0, 当前可用积分 DECIMAL DEFAULT 0, 当前等级 TEXT, 是否为会员 TEXT DEFAULT '否', 有效 TEXT DEFAULT '是');
CREATE TABLE 商品基本信息 (用户编号 TEXT, 商品内码 TEXT, 商品编号 TEXT, 商品名称 TEXT, 简称 TEXT, 店内码 TEXT, 助记码 TEXT, 商品类别 TEXT, 主子类别 TEXT, 计量单位 TEXT,
  规格 TEXT, 型号 TEXT, 尺码 TEXT, 颜色 TEXT, 品牌 TEXT, 厂商 TEXT, 参考进价 DECIMAL DEFAULT 0, 零售价 DECIMAL DEFAULT 0, 最低售价 DECIMAL DEFAULT 0,
  是否为赠品 TEXT, 抵扣积分 DECIMAL DEFAULT 0, 是否积分 TEXT, 积分单价 DECIMAL DEFAULT 0, 是否正在经营 TEXT, 说明 TEXT);
CREATE TABLE 商品类别 (用户编号 TEXT, 类别编号 TEXT, 商品类别 TEXT, 分类全称 TEXT, 说明 TEXT);
CREATE TABLE 商品会员价格信息 (用户编号 TEXT, 商品内码 TEXT, 会员等级 TEXT, 会员价 DECIMAL);
CREATE TABLE POS销售单基本信息 (用户编号 TEXT, 销售单编号 TEXT, 销售日期 DATETIME, 业务类型 TEXT, POS机编号 TEXT, 仓库 TEXT, 顾客 TEXT,
  总金额 DECIMAL DEFAULT 0, 结账状态 TEXT, 免收金额 DECIMAL DEFAULT 0, 销售收入 DECIMAL DEFAULT 0, 获得积分 DECIMAL DEFAULT 0, 收款员 TEXT,
  是否已交班 TEXT DEFAULT '否', 是否已日结账 TEXT DEFAULT '否', 是否已记账 TEXT DEFAULT '否', 备注 TEXT);
CREATE TABLE POS销售单详细信息 (用户编号 TEXT, 销售单编号 TEXT, 单内序号 INT, 商品内码 TEXT, 商品名称 TEXT, 计量单位 TEXT,
  零售价 DECIMAL, 销售单价 DECIMAL, 销售数量 DECIMAL, 金额 DECIMAL, 是否已记账 TEXT DEFAULT '否');
CREATE TABLE POS销售单付款信息 (用户编号 TEXT, 销售单编号 TEXT, 序号 INT, 结算方式 TEXT, 交易编号 TEXT, 收款账户 TEXT,
  顾客付款 DECIMAL, 找零金额 DECIMAL, 是否已记账 TEXT DEFAULT '否');
CREATE TABLE POS交班记录 (用户编号 TEXT, POS交班单编号 TEXT, POS机编号 TEXT, 交班日期 DATETIME, 交班收款员 TEXT, 接班员工 TEXT,
  总销售额 DECIMAL, 结账销售额 DECIMAL, 赊账销售额 DECIMAL, 备注 TEXT, 是否已记账 TEXT DEFAULT '否');
CREATE TABLE POS日结账记录 (用户编号 TEXT, POS日结账单编号 TEXT, POS机编号 TEXT, 日结账日期 DATETIME, 日结账员工 TEXT,
  总销售额 DECIMAL, 结账销售额 DECIMAL, 免收金额 DECIMAL, 赊账销售额 DECIMAL, 收应收款 DECIMAL, 退款额 DECIMAL, 实收总额 DECIMAL,
  备注 TEXT, 是否已记账 TEXT DEFAULT '否');
-- The sale lines as the receipt printing reads them.
CREATE VIEW POS销售信息 AS SELECT * FROM POS销售单详细信息;
