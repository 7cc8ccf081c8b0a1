-- Config database `slhy_config`: stands in for the Access file slhy_config.mdb. Schema and seed.

SET NAMES utf8mb4;
ALTER DATABASE CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

-- Name of the main database (backup on exit).
CREATE TABLE denglu (
  dataname VARCHAR(128) NOT NULL
);

-- This till: 编号 is part of every bill number and must be 4 characters; 名称 '总仓库' takes stock
-- off 数量商品.数量 (else a 部门名称); 打印机 'a' selects the raw receipt printer.
CREATE TABLE POS (
  编号 VARCHAR(4) NOT NULL,
  名称 VARCHAR(50) NOT NULL,
  打印机 VARCHAR(20) NOT NULL
);

CREATE TABLE sys_user (
  编号 VARCHAR(10),
  时间 VARCHAR(30)
);

INSERT INTO denglu(dataname) VALUES ('slhy');
INSERT INTO POS(编号,名称,打印机) VALUES ('0001','总仓库','b');
