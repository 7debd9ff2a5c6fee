-- 学生成绩数据库：表、存储过程、示例数据和网站使用的账号
DROP DATABASE IF EXISTS xscj;
CREATE DATABASE xscj CHARACTER SET utf8mb4;
USE xscj;

CREATE TABLE xs (
  学号 CHAR(6) NOT NULL PRIMARY KEY,
  姓名 VARCHAR(20) NOT NULL,
  专业名 VARCHAR(20),
  性别 TINYINT NOT NULL DEFAULT 1,
  出生日期 DATE,
  总学分 INT DEFAULT 0,
  备注 VARCHAR(200),
  照片 MEDIUMBLOB
);

CREATE TABLE kc (
  课程号 CHAR(3) NOT NULL PRIMARY KEY,
  课程名 VARCHAR(30) NOT NULL
);

CREATE TABLE xs_kc (
  学号 CHAR(6) NOT NULL,
  课程号 CHAR(3) NOT NULL,
  成绩 INT,
  PRIMARY KEY (学号, 课程号)
);

-- 删除该生该课程的成绩；in_cj 不为 -1 时保存新成绩
DELIMITER //
CREATE PROCEDURE CJ_Data(IN in_xh CHAR(6), IN in_kch CHAR(3), IN in_cj INT)
BEGIN
  DELETE FROM xs_kc WHERE 学号 = in_xh AND 课程号 = in_kch;
  IF in_cj <> -1 THEN
    INSERT INTO xs_kc (学号, 课程号, 成绩) VALUES (in_xh, in_kch, in_cj);
  END IF;
END //
DELIMITER ;

INSERT INTO xs (学号, 姓名, 专业名, 性别, 出生日期, 总学分, 备注, 照片) VALUES
('200101', '王小明', '计算机', 1, '2002-03-15', 48, NULL,
  0x47494638396101000100800000000000ffffff21f90401000000002c00000000010001000002024401003b),
('200102', '张伟', '计算机', 1, '2002-07-02', 46, NULL, NULL),
('200103', '王丽', '计算机', 0, '2001-11-20', 50, '班长', NULL),
('200104', '刘洋', '计算机', 1, '2002-01-08', 44, NULL, NULL),
('200105', '陈静', '计算机', 0, '2002-05-30', 48, NULL, NULL),
('200106', '赵磊', '计算机', 1, '2001-09-12', 42, NULL, NULL),
('200107', '孙悦', '计算机', 0, '2002-12-01', 46, NULL, NULL),
('200201', '王强', '电子信息', 1, '2002-04-18', 40, NULL, NULL),
('200202', '周敏', '电子信息', 0, '2001-08-25', 38, NULL, NULL);

INSERT INTO kc (课程号, 课程名) VALUES ('101', '高等数学'), ('102', '程序设计'), ('103', '数据库原理');

INSERT INTO xs_kc (学号, 课程号, 成绩) VALUES
('200101', '101', 85), ('200101', '102', 92), ('200101', '103', 78),
('200102', '101', 66), ('200103', '102', 88), ('200107', '101', 73),
('200201', '101', 90);

CREATE USER IF NOT EXISTS 'xscj'@'127.0.0.1' IDENTIFIED BY 'xscj_pw';
GRANT ALL PRIVILEGES ON xscj.* TO 'xscj'@'127.0.0.1';
