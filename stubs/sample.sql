-- 替身用的示例数据库：一张人员表，有合格的、不合格的和为空的身份证号。
create table 人员 (身份证号 text, 姓名 text);
insert into 人员 values ('11010519491231002X', '张三');
insert into 人员 values ('440304199001011233', '李四');
insert into 人员 values ('510107200002293019', '王五');
insert into 人员 values ('440304199001011234', '赵六');
insert into 人员 values ('11010519491231002', '钱七');
insert into 人员 values ('990105194912310023', '孙八');
insert into 人员 values ('110105194913310021', '周九');
insert into 人员 values (null, '吴十');
-- Oracle 替身的目录视图，OWNER 是 stubs/oracle.config 里用户的大写
create view ALL_TABLES as select name as TABLE_NAME, 'IDCARD' as OWNER from sqlite_master where type = 'table';
create view ALL_TAB_COLUMNS as select m.name as TABLE_NAME, p.name as COLUMN_NAME, 'IDCARD' as OWNER
    from sqlite_master m, pragma_table_info(m.name) p where m.type = 'table';
