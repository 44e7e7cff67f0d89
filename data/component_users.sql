-- The Users table of Component.Users (001); Sex holds SexType (0 Male, 1 Femele).
CREATE TABLE Users (
  UserName TEXT,
  SysPassWord TEXT,
  Sex INTEGER,
  EMail TEXT
);
INSERT INTO Users VALUES ('jordan','123456',0,'jordan@mail.example');
INSERT INTO Users VALUES ('lisa','654321',1,'lisa@mail.example');
