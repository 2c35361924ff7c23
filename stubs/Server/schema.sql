-- Stand-in server (stubs/Server): the tables of one merchant's database (one SQLite file per 商户名称).
CREATE TABLE 商户信息 (用户编号 TEXT PRIMARY KEY, 用户名称 TEXT, 电话 TEXT, Email TEXT, 注册时间 DATETIME);
CREATE TABLE 员工基本信息 (用户编号 TEXT, 员工姓名 TEXT PRIMARY KEY, 登录名称 TEXT, 登录密码 TEXT, 允许修改单据 TEXT, 允许选择经手人 TEXT, 允许修改票据时间 TEXT,
    岗位 TEXT, 身份证号 TEXT, 性别 TEXT, 生日 DATETIME, 住址 TEXT, 电话 TEXT, 是否在职 TEXT, 备注 TEXT);
CREATE TABLE 员工功能权限 (用户编号 TEXT, 员工姓名 TEXT, 登录名称 TEXT, 功能名称 TEXT, PRIMARY KEY (员工姓名, 功能名称));
CREATE TABLE 系统参数信息 (用户编号 TEXT, 参数名称 TEXT PRIMARY KEY, 参数值 TEXT);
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
