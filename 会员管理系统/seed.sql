-- Seed rows of the main database `slhy`: only what the program needs to start and each module to run.
-- Goods, bills and everything else are entered through the program.

SET NAMES utf8mb4;

-- The operator who may log in (password 123, all 99 permissions) and one technician for Form预约.
INSERT INTO 员工信息(员工编号,姓名,性别,工作电话,家庭住址,家庭电话,聘用日期,出生日期,身份证号码,工作,状态,系统操作,登录密码,qx,提成系数,工资,备注) VALUES
('0000','管理员','男','','','','2026-01-01','1980-01-01','','经理','在职','是','123',REPEAT('1',99),0,0,''),
('0001','张师傅','男','','','','2026-01-01','1990-01-01','','美发师','在职','否','',REPEAT('0',99),10,0,'');

INSERT INTO 公司信息(公司名称,公司地址,联系电话,备注) VALUES ('会员管理系统','','','欢迎光临');

INSERT INTO 其它设置(打印票据,提成,自动抹零,抹零金额,密码设置,不记分,按次数记分,按金额记分,次数记分参数,金额记分参数) VALUES
('是','b','否',0,'是','否','否','是',1,10);

INSERT INTO 结帐方式(名称,备注) VALUES
('现金付款','1'),('储值卡付款','1'),('记帐消费','1'),('经理签单','1'),('现金券','1'),('信用卡','1'),('其它方式','1');

-- Tiers in ascending 卡级积分 (the code scans them in the order read); 折扣 is a percentage.
INSERT INTO 会员卡级(会员卡级,卡级积分,折扣) VALUES ('普通卡',0,100);
INSERT INTO 会员卡级(会员卡级,卡级积分,折扣) VALUES ('银卡',1000,95);
INSERT INTO 会员卡级(会员卡级,卡级积分,折扣) VALUES ('金卡',5000,90);

INSERT INTO 数量商品类别(商品类别名称,商品类别代号,分类) VALUES ('洗护用品','101','数量商品'),('美发项目','201','计时商品');

-- Each department has its stock column in 数量商品 (schema.sql).
INSERT INTO 部门(部门名称) VALUES ('美发部'),('美容部');

INSERT INTO 前台信息(编号,名称,状态) VALUES ('01','1号位','未使用'),('02','2号位','未使用'),('03','3号位','未使用');

-- A stored-value card (balance and password) and a count card (剩余次数 uses worth 对应金额).
INSERT INTO 会员信息(卡号,状态,卡类型,会员名,密码,地址,联系电话,证件号码,联系人,发卡日期,截止日期,生日,点数,金额,累计消费金额,剩余次数,对应金额) VALUES
('80000001','正常','普通卡','储值会员','123','','','','','2026-01-01','2030-12-31','1990-01-01',0,1000,0,0,0),
('80000002','正常','普通卡','计次会员','123','','','','','2026-01-01','2030-12-31','1990-01-01',0,0,0,10,300);
