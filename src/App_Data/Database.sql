CREATE TABLE PayType (PayTypeID int IDENTITY(1,1) PRIMARY KEY, PaymentType nvarchar(50) NOT NULL);
INSERT INTO PayType (PaymentType) VALUES ('Cash'), ('Card');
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
