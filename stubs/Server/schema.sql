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
    说明 TEXT, 当前余额 NUMERIC, 有效 TEXT);
INSERT INTO 资金账户信息 VALUES ('', '现金', '现金', '2000-01-01', 0, '', '', '', '', '系统保留的资金账户', 0, '是');
CREATE TABLE 金融机构信息 (用户编号 TEXT, 金融机构名称 TEXT PRIMARY KEY, 说明 TEXT);
CREATE TABLE 核算类别信息 (类型 TEXT, 核算类别 TEXT, 说明 TEXT, PRIMARY KEY (类型, 核算类别));
INSERT INTO 核算类别信息 VALUES ('收入', '主营业务收入', '销售商品、提供劳务等日常经营的收入'), ('收入', '其他业务收入', '出租、转让等主营业务以外的收入'),
    ('收入', '营业外收入', '与经营无直接关系的收入，如罚款、捐赠收入'), ('支出', '营业费用', '销售商品过程中发生的费用，如运输、广告、店铺租金'),
    ('支出', '管理费用', '管理经营活动发生的费用，如工资、办公、水电'), ('支出', '财务费用', '筹集资金发生的费用，如利息、手续费'),
    ('支出', '其他业务支出', '其他业务收入对应的支出'), ('支出', '营业外支出', '与经营无直接关系的支出，如罚款、捐赠');
CREATE TABLE 收入分类信息 (用户编号 TEXT, 收入分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
CREATE TABLE 支出分类信息 (用户编号 TEXT, 支出分类 TEXT PRIMARY KEY, 核算类别 TEXT, 状态 TEXT, 说明 TEXT);
