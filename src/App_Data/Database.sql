CREATE TABLE PayType (PayTypeID int IDENTITY(1,1) PRIMARY KEY, PaymentType nvarchar(50) NOT NULL);
INSERT INTO PayType (PaymentType) VALUES ('Cash'), ('Card');
CREATE TABLE Employee (EmpID int IDENTITY(1,1) PRIMARY KEY, FirstName nvarchar(50), LastName nvarchar(50), Gender nvarchar(10),
    UserName nvarchar(50) NOT NULL, Password nvarchar(50) NOT NULL, IsActive bit NOT NULL);
CREATE TABLE PassRequest (ReqID int IDENTITY(1,1) PRIMARY KEY, EmpID int NOT NULL, IsApproved bit NOT NULL);
CREATE TABLE Admin (AdminID int IDENTITY(1,1) PRIMARY KEY, UserName nvarchar(50) NOT NULL, Password nvarchar(50) NOT NULL);
INSERT INTO Admin (UserName, Password) VALUES ('admin', 'admin');
CREATE TABLE Category (CatID int IDENTITY(1,1) PRIMARY KEY, CatName nvarchar(100) NOT NULL);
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
