-- A small Northwind sample for SQLite: the tables and columns that 007, 016, 017, 019 and the tests read.
-- Dates are stored as 'yyyy-MM-dd HH:mm:ss' text, the form Mono.Data.Sqlite binds DateTime values in.
-- Text columns compare without regard to case (COLLATE NOCASE), as Jet's do.
CREATE TABLE Employees (
  EmployeeID INTEGER PRIMARY KEY AUTOINCREMENT,
  LastName TEXT COLLATE NOCASE NOT NULL,
  FirstName TEXT COLLATE NOCASE NOT NULL,
  BirthDate DATETIME,
  City TEXT COLLATE NOCASE,
  Region TEXT COLLATE NOCASE,
  Country TEXT COLLATE NOCASE,
  ReportsTo INTEGER
);
INSERT INTO Employees VALUES (1,'Davolio','Nancy','1948-12-08 00:00:00','Seattle','WA','USA',2);
INSERT INTO Employees VALUES (2,'Fuller','Andrew','1952-02-19 00:00:00','Tacoma','WA','USA',NULL);
INSERT INTO Employees VALUES (3,'Leverling','Janet','1963-08-30 00:00:00','Kirkland','WA','USA',2);
INSERT INTO Employees VALUES (4,'Peacock','Margaret','1937-09-19 00:00:00','Redmond','WA','USA',2);
INSERT INTO Employees VALUES (5,'Buchanan','Steven','1955-03-04 00:00:00','London',NULL,'UK',2);
INSERT INTO Employees VALUES (6,'Chen','Wei','1968-05-12 00:00:00','广州','亚洲','中国',5);
INSERT INTO Employees VALUES (7,'Liang','Mei','1971-11-23 00:00:00','广州','亚洲','中国',5);

CREATE TABLE Customers (
  CustomerID TEXT COLLATE NOCASE PRIMARY KEY,
  CompanyName TEXT COLLATE NOCASE NOT NULL,
  City TEXT COLLATE NOCASE,
  Region TEXT COLLATE NOCASE,
  Country TEXT COLLATE NOCASE
);
INSERT INTO Customers VALUES ('ALFKI','Alfreds Futterkiste','Berlin',NULL,'Germany');
INSERT INTO Customers VALUES ('ANATR','Ana Trujillo Emparedados y helados','México D.F.',NULL,'Mexico');
INSERT INTO Customers VALUES ('ANTON','Antonio Moreno Taquería','México D.F.',NULL,'Mexico');
INSERT INTO Customers VALUES ('BLONP','Blondel père et fils','Strasbourg',NULL,'France');
INSERT INTO Customers VALUES ('GREAL','Great Lakes Food Market','Eugene','OR','USA');
INSERT INTO Customers VALUES ('BERGS','Berglunds snabbköp','Luleå',NULL,'Sweden');
INSERT INTO Customers VALUES ('BOLID','Bólido Comidas preparadas','Madrid',NULL,'Spain');
INSERT INTO Customers VALUES ('BONAP','Bon app''','Marseille',NULL,'France');
INSERT INTO Customers VALUES ('BOTTM','Bottom-Dollar Markets','Tsawassen','BC','Canada');
INSERT INTO Customers VALUES ('BSBEV','B''s Beverages','London',NULL,'UK');
INSERT INTO Customers VALUES ('CACTU','Cactus Comidas para llevar','Buenos Aires',NULL,'Argentina');

CREATE TABLE Products (
  ProductID INTEGER PRIMARY KEY AUTOINCREMENT,
  ProductName TEXT COLLATE NOCASE NOT NULL,
  UnitPrice MONEY
);
INSERT INTO Products VALUES (1,'Chai',18);
INSERT INTO Products VALUES (2,'Chang',19);
INSERT INTO Products VALUES (3,'Aniseed Syrup',10);
INSERT INTO Products VALUES (4,'Chef Anton''s Cajun Seasoning',22);
INSERT INTO Products VALUES (5,'Queso Cabrales',21);
INSERT INTO Products VALUES (6,'Tofu',23.25);
INSERT INTO Products VALUES (7,'Uncle Bob''s Organic Dried Pears',30);
INSERT INTO Products VALUES (8,'Northwoods Cranberry Sauce',40);
INSERT INTO Products VALUES (9,'Mishi Kobe Niku',97);
INSERT INTO Products VALUES (10,'Ikura',31);
INSERT INTO Products VALUES (11,'Queso Manchego La Pastora',38);

CREATE TABLE Orders (
  OrderID INTEGER PRIMARY KEY AUTOINCREMENT,
  CustomerID TEXT COLLATE NOCASE REFERENCES Customers(CustomerID),
  EmployeeID INTEGER REFERENCES Employees(EmployeeID),
  OrderDate DATETIME,
  RequiredDate DATETIME,
  ShippedDate DATETIME,
  ShipVia INTEGER,
  Freight MONEY
);
INSERT INTO Orders VALUES (10248,'ANTON',5,'1995-01-04 00:00:00','1995-02-01 00:00:00','1995-01-16 00:00:00',3,32.38);
INSERT INTO Orders VALUES (10249,'ALFKI',1,'1995-01-05 00:00:00','1995-02-16 00:00:00','1995-01-10 00:00:00',1,10);
INSERT INTO Orders VALUES (10250,'ANATR',4,'1995-01-08 00:00:00','1995-02-05 00:00:00','1995-01-12 00:00:00',2,10);
INSERT INTO Orders VALUES (10251,'BLONP',3,'1995-05-10 00:00:00','1995-06-07 00:00:00','1995-05-17 00:00:00',1,40);
INSERT INTO Orders VALUES (10252,'ANTON',3,'1995-05-20 00:00:00','1995-06-17 00:00:00','1995-05-22 00:00:00',2,51.30);
INSERT INTO Orders VALUES (10253,'GREAL',1,'1995-08-11 00:00:00','1995-09-08 00:00:00',NULL,2,58.17);
INSERT INTO Orders VALUES (10254,'ALFKI',6,'1996-01-01 00:00:00','1996-01-29 00:00:00','1996-01-05 00:00:00',2,22.98);
INSERT INTO Orders VALUES (10255,'BLONP',7,'1996-03-12 00:00:00','1996-04-09 00:00:00','1996-03-15 00:00:00',3,148.33);
INSERT INTO Orders VALUES (10256,'ANATR',3,'1996-04-15 00:00:00','1996-05-13 00:00:00',NULL,2,13.97);

CREATE TABLE [Order Details] (
  OrderID INTEGER NOT NULL REFERENCES Orders(OrderID),
  ProductID INTEGER NOT NULL REFERENCES Products(ProductID),
  UnitPrice MONEY NOT NULL,
  Quantity INTEGER NOT NULL,
  Discount REAL NOT NULL DEFAULT 0,
  PRIMARY KEY (OrderID, ProductID)
);
INSERT INTO [Order Details] VALUES (10248,1,14,12,0);
INSERT INTO [Order Details] VALUES (10248,2,9.8,10,0);
INSERT INTO [Order Details] VALUES (10249,5,34.8,5,0);
INSERT INTO [Order Details] VALUES (10250,3,7.7,10,0);
INSERT INTO [Order Details] VALUES (10250,4,42.4,35,0.15);
INSERT INTO [Order Details] VALUES (10251,6,16.8,6,0.05);
INSERT INTO [Order Details] VALUES (10252,1,14,40,0.05);
INSERT INTO [Order Details] VALUES (10253,3,10,20,0);
INSERT INTO [Order Details] VALUES (10254,2,15.2,15,0.15);
INSERT INTO [Order Details] VALUES (10255,4,22,20,0);
INSERT INTO [Order Details] VALUES (10256,6,23.25,15,0);
