CREATE TABLE PayType (PayTypeID int IDENTITY(1,1) PRIMARY KEY, PaymentType nvarchar(50) NOT NULL);
INSERT INTO PayType (PaymentType) VALUES ('Cash'), ('Card');
CREATE TABLE Employee (EmpID int IDENTITY(1,1) PRIMARY KEY, FirstName nvarchar(50), LastName nvarchar(50), Gender nvarchar(10),
    UserName nvarchar(50) NOT NULL, Password nvarchar(50) NOT NULL, IsActive bit NOT NULL);
CREATE TABLE PassRequest (ReqID int IDENTITY(1,1) PRIMARY KEY, EmpID int NOT NULL, IsApproved bit NOT NULL);
CREATE TABLE Admin (AdminID int IDENTITY(1,1) PRIMARY KEY, UserName nvarchar(50) NOT NULL, Password nvarchar(50) NOT NULL);
INSERT INTO Admin (UserName, Password) VALUES ('admin', 'admin');
CREATE TABLE Category (CatID int IDENTITY(1,1) PRIMARY KEY, CatName nvarchar(100) NOT NULL);
CREATE TABLE SubCategory (SubCatID int IDENTITY(1,1) PRIMARY KEY, CatID int NOT NULL, SubCatName nvarchar(100) NOT NULL);
CREATE TABLE Product (ProductID int IDENTITY(1,1) PRIMARY KEY, SubCatID int NOT NULL, ProductName nvarchar(100) NOT NULL, ProductImage nvarchar(200),
    Price decimal(18,2) NOT NULL, QTY int NOT NULL, MFGDate datetime, EXPDate datetime, InStock bit NOT NULL);
CREATE TABLE PurchaseOrder (PurchaseID int IDENTITY(1,1) PRIMARY KEY, VendorName nvarchar(100), VendorAddress nvarchar(200), VendorContact decimal(18,0),
    ProductID int NOT NULL, Price decimal(18,2) NOT NULL, QTY int NOT NULL, Total decimal(18,2) NOT NULL, PurchaseDate datetime);
CREATE TABLE DailyOrder (DOID int IDENTITY(1,1) PRIMARY KEY, OID int NOT NULL, EmpID int NOT NULL, CustomerName nvarchar(100), ProductID int NOT NULL,
    QTY int NOT NULL, PaymentType nvarchar(50), SubTotal decimal(18,2) NOT NULL, OrderDate datetime);
CREATE TABLE OrderMaster (OMID int IDENTITY(1,1) PRIMARY KEY, OID int NOT NULL, EmpID int NOT NULL, Total decimal(18,2) NOT NULL, OrderDate datetime);
GO
CREATE PROCEDURE GetPayTypes
AS
SELECT * FROM PayType;
GO
CREATE PROCEDURE GetAllCategories
AS
SELECT * FROM Category;
GO
CREATE PROCEDURE InsertNewCategory @Cname nvarchar(100)
AS
INSERT INTO Category (CatName) VALUES (@Cname);
GO
CREATE PROCEDURE UpdateCategory @CID int, @Cname nvarchar(100)
AS
UPDATE Category SET CatName = @Cname WHERE CatID = @CID;
GO
CREATE PROCEDURE DeleteCategory @CID int
AS
DELETE FROM Category WHERE CatID = @CID;
GO
CREATE PROCEDURE InsertNewEmployee @Fname nvarchar(50), @Lname nvarchar(50), @Gender nvarchar(10), @UserName nvarchar(50), @Password nvarchar(50), @IsActive bit
AS
INSERT INTO Employee (FirstName, LastName, Gender, UserName, Password, IsActive) VALUES (@Fname, @Lname, @Gender, @UserName, @Password, @IsActive);
GO
CREATE PROCEDURE GetAllEmployee
AS
SELECT * FROM Employee;
GO
CREATE PROCEDURE GetEmployeeDetails @EID int
AS
SELECT * FROM Employee WHERE EmpID = @EID;
GO
CREATE PROCEDURE UpdateEmployeeDetails @EID int, @Fname nvarchar(50), @Lname nvarchar(50), @Gender nvarchar(10), @UName nvarchar(50), @Pass nvarchar(50), @IsActive bit
AS
UPDATE Employee SET FirstName = @Fname, LastName = @Lname, Gender = @Gender, UserName = @UName, Password = @Pass, IsActive = @IsActive WHERE EmpID = @EID;
GO
CREATE PROCEDURE DeleteEmployee @EID int
AS
DELETE FROM Employee WHERE EmpID = @EID;
GO
CREATE PROCEDURE CheckEMPLogin @Uname nvarchar(50), @Pass nvarchar(50)
AS
SELECT COUNT(*) FROM Employee WHERE UserName = @Uname AND Password = @Pass AND IsActive = 1;
GO
CREATE PROCEDURE GetEMPDetails @UName nvarchar(50)
AS
SELECT * FROM Employee WHERE UserName = @UName;
GO
CREATE PROCEDURE GetEmpData @UName nvarchar(50)
AS
SELECT * FROM Employee WHERE UserName = @UName;
GO
CREATE PROCEDURE PassResetReq @EID int
AS
INSERT INTO PassRequest (EmpID, IsApproved) VALUES (@EID, 0);
GO
CREATE PROCEDURE GetPassRequest
AS
SELECT * FROM PassRequest WHERE IsApproved = 0;
GO
CREATE PROCEDURE ResetPass @EID int, @Pass nvarchar(50)
AS
UPDATE Employee SET Password = @Pass WHERE EmpID = @EID;
GO
CREATE PROCEDURE RequestApproved @EMPID int
AS
UPDATE PassRequest SET IsApproved = 1 WHERE EmpID = @EMPID;
GO
CREATE PROCEDURE ChangeEMPPass @EMPID int, @Pass nvarchar(50)
AS
UPDATE Employee SET Password = @Pass WHERE EmpID = @EMPID;
GO
CREATE PROCEDURE CheckAdminLogin @Uname nvarchar(50), @Pass nvarchar(50)
AS
SELECT COUNT(*) FROM Admin WHERE UserName = @Uname AND Password = @Pass;
GO
CREATE PROCEDURE GetAdminData @Uname nvarchar(50), @Pass nvarchar(50)
AS
SELECT * FROM Admin WHERE UserName = @Uname AND Password = @Pass;
GO
CREATE PROCEDURE ChangeAdminPassword @UserName nvarchar(50), @Password nvarchar(50)
AS
UPDATE Admin SET Password = @Password WHERE UserName = @UserName;
GO
CREATE PROCEDURE GetAdminPass @UName nvarchar(50)
AS
SELECT Password FROM Admin WHERE UserName = @UName;
GO
CREATE PROCEDURE GetAllSubCategories
AS
SELECT * FROM SubCategory;
GO
CREATE PROCEDURE GetSubCatbyCat @CID int
AS
SELECT * FROM SubCategory WHERE CatID = @CID;
GO
CREATE PROCEDURE InserNewSubCategory @CID int, @Sname nvarchar(100)
AS
INSERT INTO SubCategory (CatID, SubCatName) VALUES (@CID, @Sname);
GO
CREATE PROCEDURE UpdateSubCategory @SID int, @CID int, @Sname nvarchar(100)
AS
UPDATE SubCategory SET CatID = @CID, SubCatName = @Sname WHERE SubCatID = @SID;
GO
CREATE PROCEDURE DeleteSubCategory @SID int
AS
DELETE FROM SubCategory WHERE SubCatID = @SID;
GO
CREATE PROCEDURE InsertNewProduct @SID int, @Pname nvarchar(100), @PImage nvarchar(200), @Price decimal(18,2), @QTY int, @MFGDate datetime, @EXPDate datetime, @InStock bit
AS
INSERT INTO Product (SubCatID, ProductName, ProductImage, Price, QTY, MFGDate, EXPDate, InStock) VALUES (@SID, @Pname, @PImage, @Price, @QTY, @MFGDate, @EXPDate, @InStock);
GO
CREATE PROCEDURE GetAllProducts
AS
SELECT * FROM Product;
GO
CREATE PROCEDURE GetProductDetails @PID int
AS
SELECT * FROM Product WHERE ProductID = @PID;
GO
CREATE PROCEDURE GetProductDetailsByProductName @PName nvarchar(100)
AS
SELECT * FROM Product WHERE ProductName = @PName;
GO
CREATE PROCEDURE UpdateProduct @SID int, @Pname nvarchar(100), @PImage nvarchar(200), @Price decimal(18,2), @QTY int, @MFGDate datetime, @EXPDate datetime, @InStock bit, @PID int
AS
UPDATE Product SET SubCatID = @SID, ProductName = @Pname, ProductImage = @PImage, Price = @Price, QTY = @QTY, MFGDate = @MFGDate, EXPDate = @EXPDate, InStock = @InStock WHERE ProductID = @PID;
GO
CREATE PROCEDURE DeleteProduct @PID int
AS
DELETE FROM Product WHERE ProductID = @PID;
GO
CREATE PROCEDURE DeleteAllProduct
AS
DELETE FROM Product;
GO
CREATE PROCEDURE InsertNewPurchaseOrder @Vname nvarchar(100), @VAdd nvarchar(200), @VMob decimal(18,0), @PID int, @Price decimal(18,2), @QTY int, @Total decimal(18,2), @PDate datetime
AS
INSERT INTO PurchaseOrder (VendorName, VendorAddress, VendorContact, ProductID, Price, QTY, Total, PurchaseDate) VALUES (@Vname, @VAdd, @VMob, @PID, @Price, @QTY, @Total, @PDate);
GO
CREATE PROCEDURE GetAllPurchaseOrders
AS
SELECT * FROM PurchaseOrder;
GO
CREATE PROCEDURE GetPurchaseDetails @PID int
AS
SELECT * FROM PurchaseOrder WHERE PurchaseID = @PID;
GO
CREATE PROCEDURE GetNewOrderID
AS
SELECT OID FROM OrderMaster WHERE OID = (SELECT MAX(OID) FROM OrderMaster);
GO
CREATE PROCEDURE InsertDailyOrder @OID int, @EID int, @CName nvarchar(100), @PID int, @QTY int, @PType nvarchar(50), @Total decimal(18,2), @ODate datetime
AS
INSERT INTO DailyOrder (OID, EmpID, CustomerName, ProductID, QTY, PaymentType, SubTotal, OrderDate) VALUES (@OID, @EID, @CName, @PID, @QTY, @PType, @Total, @ODate);
GO
CREATE PROCEDURE UpdateProductQTY @PID int, @QTY int
AS
UPDATE Product SET QTY = @QTY WHERE ProductID = @PID;
GO
CREATE PROCEDURE InsertOrderInMaster @EID int, @OID int, @GTotal decimal(18,2), @ODate datetime
AS
INSERT INTO OrderMaster (OID, EmpID, Total, OrderDate) VALUES (@OID, @EID, @GTotal, @ODate);
GO
CREATE PROCEDURE GetAllDailyOrders
AS
SELECT * FROM DailyOrder;
GO
CREATE PROCEDURE GetDailyOrderDetails @DOID int
AS
SELECT * FROM DailyOrder WHERE DOID = @DOID;
GO
