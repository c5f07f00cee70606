CREATE TABLE CompanyInfoCat (CompanyInfoCatID INTEGER PRIMARY KEY, CategoryName TEXT, Sort INTEGER, Status INTEGER);
CREATE TABLE CompanyInfo (CompanyInfoID INTEGER PRIMARY KEY, InfoTitle TEXT, InfoContent TEXT, CompanyInfoCatID INTEGER, Sort INTEGER, Status INTEGER);
CREATE TABLE ColorManage (color_id INTEGER PRIMARY KEY, color_name TEXT, pic_name TEXT);
CREATE TABLE CatProduct (CatProductID INTEGER PRIMARY KEY, CategoryID INTEGER, ProductID INTEGER, Sort INTEGER, AddTime DATETIME);
