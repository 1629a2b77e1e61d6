-- The site's database (SQLite in place of SQL Server): every table the code reads or writes, and seed rows.
create table admin (adminId integer primary key autoincrement, loginId nvarchar, password nvarchar, adminName nvarchar, userType int);
create table area (areaId integer primary key autoincrement, areaName nvarchar);
create table cd (CDId integer primary key autoincrement, CDName nvarchar, coverUrl nvarchar, songCount int, publishDate datetime, singerId int, introduce nvarchar, collectionCount int, CDstateId int);
create table img (Id integer primary key autoincrement, Name nvarchar, Introduction nvarchar, Source nvarchar, AlbumId int);
create table singer (singerId integer primary key autoincrement, singerName nvarchar, accessCount int, collectionCount int, areaId int, introduce nvarchar, birthday datetime, singerSex nvarchar, photoUrl nvarchar, debutDate int, singerStateId int);
create table song (songId integer primary key autoincrement, songName nvarchar, singerId int, CDId int, language nvarchar, playCount int, downloadCount int, collectionCount int, publishDate datetime, songUrl nvarchar, cyricUrl nvarchar, songTime real, typeId int, songStateId int);
create table songlist (songListId integer primary key autoincrement, userid int, songListName nvarchar, typeId int, accessCount int, introduce nvarchar, collectionCount int, tags nvarchar, songListStateId int, songlistimg nvarchar, songlistTime datetime);
create table songListWithSong (slSongId integer primary key autoincrement, songListId int, songId int, collectionDate datetime);
create table sysdiagrams (diagram_id integer primary key autoincrement, name nvarchar not null, principal_id int not null, version int, definition blob);
create table type (typeId integer primary key autoincrement, typeName nvarchar);
create table userr (userid integer primary key autoincrement, loginId nvarchar, password nvarchar, userName nvarchar, userSex nvarchar, email nvarchar, phone nvarchar, userType int, sign nvarchar, headSculptureUrl nvarchar, registationDate datetime, userStateId int);
create table userWithCD (uCDId integer primary key autoincrement, userId int, CDId int, collectionDate datetime);
create table userWithSinger (uSingerId integer primary key autoincrement, userId int, singerId int, collectionDate datetime);
create table userWithSongList (uSongListId integer primary key autoincrement, userId int, songListId int, collectionDate datetime);

insert into area (areaName) values ('内地'), ('港台'), ('欧美');
insert into type (typeName) values ('流行'), ('摇滚'), ('民谣');
insert into singer (singerName, accessCount, collectionCount, areaId, introduce, birthday, singerSex, photoUrl, debutDate, singerStateId) values
 ('林一', 120, 30, 1, '内地流行歌手。', '1990-03-01 00:00:00', '男', 'Content/img/blank.png', 2010, 1),
 ('陈二', 90, 20, 2, '港台创作歌手。', '1988-07-12 00:00:00', '女', 'Content/img/blank.png', 2008, 1),
 ('张三', 60, 12, 1, '民谣歌手。', '1992-11-30 00:00:00', '男', 'Content/img/blank.png', 2015, 1),
 ('Lee Four', 200, 55, 3, '欧美摇滚乐队主唱。', '1985-01-20 00:00:00', '男', 'Content/img/blank.png', 2005, 1),
 ('王五', 40, 8, 2, '港台新人。', '1998-05-05 00:00:00', '女', 'Content/img/blank.png', 2019, 1),
 ('赵六', 10, 2, null, '地区未知的独立音乐人。', '1995-09-09 00:00:00', '男', 'Content/img/blank.png', 2020, 1);
insert into cd (CDName, coverUrl, songCount, publishDate, singerId, introduce, collectionCount, CDstateId) values
 ('晨光', 'Content/img/blank.png', 3, '2020-01-10 00:00:00', 1, '林一的第一张专辑。', 15, 1),
 ('夜行', 'Content/img/blank.png', 2, '2021-06-01 00:00:00', 1, '林一的第二张专辑。', 9, 1),
 ('海风', 'Content/img/blank.png', 2, '2019-08-08 00:00:00', 2, '陈二的专辑。', 12, 1),
 ('远方', 'Content/img/blank.png', 2, '2022-03-15 00:00:00', 3, '张三的民谣专辑。', 7, 1),
 ('Thunder', 'Content/img/blank.png', 2, '2018-10-20 00:00:00', 4, 'Lee Four 的摇滚专辑。', 30, 1),
 ('初见', 'Content/img/blank.png', 1, '2023-02-14 00:00:00', 5, '王五的首张专辑。', 3, 1);
insert into song (songName, singerId, CDId, language, playCount, downloadCount, collectionCount, publishDate, songUrl, cyricUrl, songTime, typeId, songStateId) values
 ('晨光', 1, 1, '国语', 500, 50, 20, '2020-01-10 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.5, 1, 1),
 ('微风', 1, 1, '国语', 320, 30, 11, '2020-01-11 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 4.1, 1, 1),
 ('清晨', 1, 1, '国语', 150, 12, 5, '2020-01-12 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.2, 1, 1),
 ('夜行', 1, 2, '国语', 800, 80, 40, '2021-06-01 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 4.0, 2, 1),
 ('星河', 1, 2, '国语', 260, 21, 9, '2021-06-02 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.8, 1, 1),
 ('海风', 2, 3, '粤语', 640, 61, 25, '2019-08-08 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.9, 1, 1),
 ('潮汐', 2, 3, '粤语', 90, 9, 3, '2019-08-09 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 4.4, 1, 1),
 ('远方', 3, 4, '国语', 420, 40, 18, '2022-03-15 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 5.0, 3, 1),
 ('归途', 3, 4, '国语', 70, 7, 2, '2022-03-16 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 4.6, 3, 1),
 ('Thunder', 4, 5, '英语', 990, 99, 60, '2018-10-20 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.3, 2, 1),
 ('Rain', 4, 5, '英语', 45, 4, 1, '2018-10-21 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.6, 2, 1),
 ('初见', 5, 6, '粤语', 210, 20, 8, '2023-02-14 00:00:00', 'Content/music/silence.wav', 'Content/music/lyric.lrc', 3.1, 1, 1);
insert into userr (loginId, password, userName, userSex, email, phone, userType, sign, headSculptureUrl, registationDate, userStateId) values
 ('tian', '123456', '天天', '女', 'tian@example.com', '13800000001', 1, '每天听歌', 'Content/img/blank.png', '2024-01-01 00:00:00', 1),
 ('yue', '654321', '乐乐', '男', 'yue@example.com', '13800000002', 1, '爱摇滚', 'Content/img/blank.png', '2024-02-01 00:00:00', 1);
insert into songlist (userid, songListName, typeId, accessCount, introduce, collectionCount, tags, songListStateId, songlistimg, songlistTime) values
 (1, '清晨听的歌', 1, 30, '适合早上听的流行歌。', 5, '清晨', 1, 'Models/myPlaylist/img/tiantian.jpg', '2024-03-01 00:00:00'),
 (1, '民谣时光', 3, 10, '安静的民谣。', 12, '民谣', 1, 'Models/myPlaylist/img/tiantian.jpg', '2024-05-01 00:00:00'),
 (2, '摇滚现场', 2, 50, '大声的摇滚。', 2, '摇滚', 1, 'Models/myPlaylist/img/tiantian.jpg', '2024-04-01 00:00:00'),
 (2, '午后流行', 1, 80, '午后的流行歌。', 1, '午后', 1, 'Models/myPlaylist/img/tiantian.jpg', '2024-02-01 00:00:00'),
 (2, '夜晚流行', 1, 5, '夜晚的流行歌。', 3, '夜晚', 1, 'Models/myPlaylist/img/tiantian.jpg', '2024-08-01 00:00:00');
insert into songListWithSong (songListId, songId, collectionDate) values
 (1, 1, '2024-03-01 00:00:00'), (1, 2, '2024-03-01 00:00:00'), (1, 6, '2024-03-02 00:00:00'),
 (2, 8, '2024-05-01 00:00:00'), (2, 9, '2024-05-01 00:00:00'),
 (3, 10, '2024-04-01 00:00:00'), (3, 4, '2024-04-01 00:00:00');
insert into userWithCD (userId, CDId, collectionDate) values (1, 1, '2024-06-01 00:00:00'), (1, 5, '2024-06-02 00:00:00');
insert into userWithSinger (userId, singerId, collectionDate) values
 (1, 1, '2024-06-01 00:00:00'), (1, 2, '2024-06-01 00:00:00'), (1, 3, '2024-06-01 00:00:00'), (1, 4, '2024-06-01 00:00:00'), (1, 5, '2024-06-01 00:00:00');
insert into userWithSongList (userId, songListId, collectionDate) values (1, 3, '2024-06-03 00:00:00');
insert into img (Name, Introduction, Source, AlbumId) values
 ('晨光', '林一新专辑', 'Content/img/blank.png', 1),
 ('Thunder', '摇滚经典', 'Content/img/blank.png', 5),
 ('海风', '夏日推荐', 'Content/img/blank.png', 3);
