-- The [User] table of Welnevik.Users (021).
CREATE TABLE [User] (
  UserName TEXT PRIMARY KEY,
  UserPWD TEXT,
  Sex TEXT,
  BirthDate DATETIME,
  EMail TEXT,
  Enabled BIT,
  FullName TEXT,
  Country TEXT,
  Region TEXT,
  City TEXT,
  Address TEXT,
  ZipCode TEXT,
  Phone TEXT,
  UserType INTEGER,
  CreateDate DATETIME
);
INSERT INTO [User] VALUES ('alice','alice01','F','1980-03-01 00:00:00','alice@mail.example',1,'Alice Smith','USA','WA','Seattle','1 Pike St.','98101','(206) 555-0101',0,'2010-01-04 00:00:00');
INSERT INTO [User] VALUES ('bob','bob02','M','1975-07-12 00:00:00','bob@mail.example',1,'Bob Jones','UK',NULL,'London','2 High St.','SW1 1AA','(71) 555-0102',1,'2010-02-08 00:00:00');
INSERT INTO [User] VALUES ('carol','carol03','F','1990-11-30 00:00:00','carol@example.org',0,'Carol White','USA','OR','Eugene','3 Oak Ave.','97401','(503) 555-0103',0,'2010-03-15 00:00:00');
