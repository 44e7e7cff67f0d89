-- A small Northwind sample for SQLite (the Jet strings of 007 and 017 open files made from it).
-- Dates are stored as 'yyyy-MM-dd HH:mm:ss' text, the form Mono.Data.Sqlite binds DateTime values in.
CREATE TABLE Employees (
  EmployeeID INTEGER PRIMARY KEY AUTOINCREMENT,
  LastName TEXT NOT NULL,
  FirstName TEXT NOT NULL,
  Title TEXT,
  BirthDate DATETIME,
  HireDate DATETIME,
  Address TEXT,
  City TEXT,
  Region TEXT,
  PostalCode TEXT,
  Country TEXT,
  HomePhone TEXT,
  ReportsTo INTEGER
);
INSERT INTO Employees VALUES (1,'Davolio','Nancy','Sales Representative','1948-12-08 00:00:00','1992-05-01 00:00:00','507 - 20th Ave. E.','Seattle','WA','98122','USA','(206) 555-9857',2);
INSERT INTO Employees VALUES (2,'Fuller','Andrew','Vice President, Sales','1952-02-19 00:00:00','1992-08-14 00:00:00','908 W. Capital Way','Tacoma','WA','98401','USA','(206) 555-9482',NULL);
INSERT INTO Employees VALUES (3,'Leverling','Janet','Sales Representative','1963-08-30 00:00:00','1992-04-01 00:00:00','722 Moss Bay Blvd.','Kirkland','WA','98033','USA','(206) 555-3412',2);
INSERT INTO Employees VALUES (4,'Peacock','Margaret','Sales Representative','1937-09-19 00:00:00','1993-05-03 00:00:00','4110 Old Redmond Rd.','Redmond','WA','98052','USA','(206) 555-8122',2);
INSERT INTO Employees VALUES (5,'Buchanan','Steven','Sales Manager','1955-03-04 00:00:00','1993-10-17 00:00:00','14 Garrett Hill','London',NULL,'SW1 8JR','UK','(71) 555-4848',2);
INSERT INTO Employees VALUES (6,'Chen','Wei','Sales Representative','1968-05-12 00:00:00','1994-01-02 00:00:00','88 Huanshi Rd.','广州','亚洲','510000','中国','(20) 8555-0101',5);
INSERT INTO Employees VALUES (7,'Liang','Mei','Sales Representative','1971-11-23 00:00:00','1994-06-15 00:00:00','12 Tianhe Rd.','广州','亚洲','510620','中国','(20) 8555-0202',5);

CREATE TABLE Customers (
  CustomerID TEXT PRIMARY KEY,
  CompanyName TEXT NOT NULL,
  ContactName TEXT,
  Address TEXT,
  City TEXT,
  Region TEXT,
  PostalCode TEXT,
  Country TEXT,
  Phone TEXT
);
INSERT INTO Customers VALUES ('ALFKI','Alfreds Futterkiste','Maria Anders','Obere Str. 57','Berlin',NULL,'12209','Germany','030-0074321');
INSERT INTO Customers VALUES ('ANATR','Ana Trujillo Emparedados y helados','Ana Trujillo','Avda. de la Constitución 2222','México D.F.',NULL,'05021','Mexico','(5) 555-4729');
INSERT INTO Customers VALUES ('ANTON','Antonio Moreno Taquería','Antonio Moreno','Mataderos 2312','México D.F.',NULL,'05023','Mexico','(5) 555-3932');
INSERT INTO Customers VALUES ('BLONP','Blondel père et fils','Frédérique Citeaux','24, place Kléber','Strasbourg',NULL,'67000','France','88.60.15.31');
INSERT INTO Customers VALUES ('GREAL','Great Lakes Food Market','Howard Snyder','2732 Baker Blvd.','Eugene','OR','97403','USA','(503) 555-7555');
INSERT INTO Customers VALUES ('BERGS','Berglunds snabbköp','Christina Berglund','Berguvsvägen 8','Luleå',NULL,'S-958 22','Sweden','0921-12 34 65');
INSERT INTO Customers VALUES ('BOLID','Bólido Comidas preparadas','Martín Sommer','C/ Araquil, 67','Madrid',NULL,'28023','Spain','(91) 555 22 82');
INSERT INTO Customers VALUES ('BONAP','Bon app''','Laurence Lebihan','12, rue des Bouchers','Marseille',NULL,'13008','France','91.24.45.40');
INSERT INTO Customers VALUES ('BOTTM','Bottom-Dollar Markets','Elizabeth Lincoln','23 Tsawassen Blvd.','Tsawassen','BC','T2F 8M4','Canada','(604) 555-4729');
INSERT INTO Customers VALUES ('BSBEV','B''s Beverages','Victoria Ashworth','Fauntleroy Circus','London',NULL,'EC2 5NT','UK','(171) 555-1212');
INSERT INTO Customers VALUES ('CACTU','Cactus Comidas para llevar','Patricio Simpson','Cerrito 333','Buenos Aires',NULL,'1010','Argentina','(1) 135-5555');

CREATE TABLE Products (
  ProductID INTEGER PRIMARY KEY AUTOINCREMENT,
  ProductName TEXT NOT NULL,
  QuantityPerUnit TEXT,
  UnitPrice MONEY,
  UnitsInStock INTEGER,
  Discontinued BIT NOT NULL DEFAULT 0
);
INSERT INTO Products VALUES (1,'Chai','10 boxes x 20 bags',18,39,0);
INSERT INTO Products VALUES (2,'Chang','24 - 12 oz bottles',19,17,0);
INSERT INTO Products VALUES (3,'Aniseed Syrup','12 - 550 ml bottles',10,13,0);
INSERT INTO Products VALUES (4,'Chef Anton''s Cajun Seasoning','48 - 6 oz jars',22,53,0);
INSERT INTO Products VALUES (5,'Queso Cabrales','1 kg pkg.',21,22,0);
INSERT INTO Products VALUES (6,'Tofu','40 - 100 g pkgs.',23.25,35,0);
INSERT INTO Products VALUES (7,'Uncle Bob''s Organic Dried Pears','12 - 1 lb pkgs.',30,15,0);
INSERT INTO Products VALUES (8,'Northwoods Cranberry Sauce','12 - 12 oz jars',40,6,0);
INSERT INTO Products VALUES (9,'Mishi Kobe Niku','18 - 500 g pkgs.',97,29,1);
INSERT INTO Products VALUES (10,'Ikura','12 - 200 ml jars',31,31,0);
INSERT INTO Products VALUES (11,'Queso Manchego La Pastora','10 - 500 g pkgs.',38,86,0);

CREATE TABLE Orders (
  OrderID INTEGER PRIMARY KEY AUTOINCREMENT,
  CustomerID TEXT REFERENCES Customers(CustomerID),
  EmployeeID INTEGER REFERENCES Employees(EmployeeID),
  OrderDate DATETIME,
  RequiredDate DATETIME,
  ShippedDate DATETIME,
  ShipVia INTEGER,
  Freight MONEY,
  ShipName TEXT,
  ShipCity TEXT,
  ShipCountry TEXT
);
INSERT INTO Orders VALUES (10248,'ANTON',5,'1995-01-04 00:00:00','1995-02-01 00:00:00','1995-01-16 00:00:00',3,32.38,'Antonio Moreno Taquería','México D.F.','Mexico');
INSERT INTO Orders VALUES (10249,'ALFKI',1,'1995-01-05 00:00:00','1995-02-16 00:00:00','1995-01-10 00:00:00',1,10,'Alfreds Futterkiste','Berlin','Germany');
INSERT INTO Orders VALUES (10250,'ANATR',4,'1995-01-08 00:00:00','1995-02-05 00:00:00','1995-01-12 00:00:00',2,10,'Ana Trujillo Emparedados y helados','México D.F.','Mexico');
INSERT INTO Orders VALUES (10251,'BLONP',3,'1995-05-10 00:00:00','1995-06-07 00:00:00','1995-05-17 00:00:00',1,40,'Blondel père et fils','Strasbourg','France');
INSERT INTO Orders VALUES (10252,'ANTON',3,'1995-05-20 00:00:00','1995-06-17 00:00:00','1995-05-22 00:00:00',2,51.30,'Antonio Moreno Taquería','México D.F.','Mexico');
INSERT INTO Orders VALUES (10253,'GREAL',1,'1995-08-11 00:00:00','1995-09-08 00:00:00',NULL,2,58.17,'Great Lakes Food Market','Eugene','USA');
INSERT INTO Orders VALUES (10254,'ALFKI',6,'1996-01-01 00:00:00','1996-01-29 00:00:00','1996-01-05 00:00:00',2,22.98,'Alfreds Futterkiste','Berlin','Germany');
INSERT INTO Orders VALUES (10255,'BLONP',7,'1996-03-12 00:00:00','1996-04-09 00:00:00','1996-03-15 00:00:00',3,148.33,'Blondel père et fils','Strasbourg','France');
INSERT INTO Orders VALUES (10256,'ANATR',3,'1996-04-15 00:00:00','1996-05-13 00:00:00',NULL,2,13.97,'Ana Trujillo Emparedados y helados','México D.F.','Mexico');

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
