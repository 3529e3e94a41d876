create table student (id int identity(1,1) primary key, name nvarchar(50), pwd nvarchar(50), zname nvarchar(50), FInsertBy nvarchar(50));
create table teacher (id int identity(1,1) primary key, name nvarchar(50), pwd nvarchar(50));
create table kecheng (id int identity(1,1) primary key, name nvarchar(50), lei nvarchar(50), ktime nvarchar(50), jtime nvarchar(50), timu nvarchar(max));
create table baogao (id int identity(1,1) primary key, name nvarchar(50), ccontent nvarchar(max), pic nvarchar(200), bj nvarchar(50), tj nvarchar(50), py nvarchar(max), gx nvarchar(50));
create table ziyuan (id int identity(1,1) primary key, name nvarchar(50), ccontent nvarchar(max), bj nvarchar(50), pic nvarchar(200), ke nvarchar(50), gx nvarchar(50));
create table xiaoxi (id int identity(1,1) primary key, name nvarchar(50), ccontent nvarchar(max), ke nvarchar(50));
create table yuyue (id int identity(1,1) primary key, name nvarchar(50), ccontent nvarchar(max), bj nvarchar(50));
