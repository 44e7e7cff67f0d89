-- The Users and Permissions tables of FileWebManage (011). UserPWD is stored as [Encrypt] writes it:
-- the one admin user's password is "admin".
CREATE TABLE Users (
  UserID TEXT PRIMARY KEY,
  UserName TEXT NOT NULL UNIQUE,
  Enabled BIT,
  IsAdmin BIT,
  UserPWD TEXT NOT NULL,
  IsCreateUser BIT,
  ParentID TEXT,
  UploadSize INTEGER
);
CREATE TABLE Permissions (
  PermissionID TEXT PRIMARY KEY,
  UserID TEXT,
  Folder TEXT,
  CanUpload BIT,
  CanDownload BIT,
  CanDelete BIT,
  CanModify BIT
);
INSERT INTO Users VALUES ('6f1c2a52-9a43-4c8e-b0b8-1d0c7a3e5f01','admin',1,1,'l2caB/xj4cDyfbmzSaPXEQ==',1,NULL,10240);
