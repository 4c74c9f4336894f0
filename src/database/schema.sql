-- The tables and procedures ORDER STATUS, REPRINT BILL, REPRINTBILLFORM and LOGIN use.
-- Loaded into PostgreSQL, which serves them through the SQL Server stand-in (stubs/).
CREATE TABLE TELRONO_USER (UserName varchar(50) PRIMARY KEY, Password varchar(50) NOT NULL, User_Level varchar(20), Organization varchar(100));
CREATE TABLE TELRONO_ORGANIZATION (Organization_Name varchar(100), User_Level varchar(20));
CREATE TABLE TELRONO_FIRM (Organization_Name varchar(100));
CREATE TABLE TELRONO_STATUS (Status varchar(30));
CREATE TABLE TELRONO_PATEINT (PateintId varchar(30) PRIMARY KEY, PateintName varchar(100), PateintCO varchar(100), MobileNo varchar(20),
  AltMobileNo varchar(20), Address varchar(200), PinCode varchar(10), Post varchar(50), Tehsil varchar(50), District varchar(50),
  State varchar(50), Age varchar(10), Height varchar(10), Weight varchar(10), Medicine varchar(200), RegisterDate timestamp, RegisterBy varchar(50));
CREATE TABLE TELRONO_ORDER (OrderId varchar(30) PRIMARY KEY, PateintId varchar(30), Address varchar(200), Address2 varchar(200),
  PinCode varchar(10), Post varchar(50), Tehsil varchar(50), District varchar(50), State varchar(50), Medicine varchar(200),
  ORDERNOTE varchar(200), Amount numeric(12,2), Time varchar(10), BookedDate timestamp, BookedBy varchar(50), BKTIME varchar(20),
  CTIME varchar(20), BookedStatus varchar(30), PAYMENTTYPE varchar(30), POSTBY varchar(30), Barcode varchar(50), Payment varchar(20),
  PaymentDate varchar(30), FPMTDATE timestamp, CRemark varchar(200), Remark varchar(200), DLUNDL varchar(20),
  BILLGEN varchar(1) DEFAULT 'N', BILLSTATUS varchar(20));
CREATE TABLE TELRONO_PRODUCTMASTER (PRODUCTNAME varchar(100), SHORTNAME varchar(200), TAX varchar(20), HSN varchar(20), UOM varchar(20));
CREATE TABLE TELRONO_TAXSTRUCTURE (S_No int PRIMARY KEY, Tax_Structure_Code varchar(20), Tax_Code varchar(20), TaxOn varchar(30),
  Tax_Serial_No varchar(10), Factor numeric(6,2), STax varchar(20), Cummulative_Type varchar(20), Tax_Type varchar(20),
  TaxOnDiscount varchar(10), Status varchar(20));
CREATE TABLE TELRONO_ROUNDOFF (RoundOffTax numeric(6,2), RoundOffValue numeric(6,2), Tax_Type varchar(20), Value_Type varchar(20));
CREATE TABLE TELRONO_HEADERFOOTER (SUBFIRM varchar(100), FIRM varchar(100), BILLHEADER varchar(500), BILLFOOTER varchar(500), INTRA varchar(50));
CREATE TABLE TELRONO_BILL (BILLPREFIX varchar(10), BILLNO varchar(30), BILLDATE timestamp, ORDERID varchar(30), ORDERDATE timestamp,
  PATEINTID varchar(30), BILLSTATE varchar(50), PRODUCTNAME varchar(100), SHORTNAME varchar(200), PRICE numeric(12,2), MRP numeric(12,2),
  QUANTITY numeric(12,2), TAXCODE varchar(20), TAX numeric(6,2), DISCPER numeric(6,2), DISCAMT numeric(12,2), TAXABLEAMT numeric(12,2),
  NONTAXAMT numeric(12,2), GST numeric(12,2), SGST numeric(6,2), SGST_VAL numeric(12,2), CGST numeric(6,2), CGST_VAL numeric(12,2),
  CESSPER numeric(6,2), CESSAMT numeric(12,2), SETTMODE varchar(20), ROUNDOFF numeric(12,2), STATUS varchar(20), SESSION varchar(20),
  SUBFIRM varchar(100), FIRM varchar(100));
CREATE TABLE TELRONO_DEFAULTMSG (DefMsg varchar(10) PRIMARY KEY, DEFMSGTYPE varchar(50));
CREATE TABLE TELRONO_BILLSERIES (Transaction_Description varchar(30), Session varchar(20), SubFirm varchar(100), Firm varchar(100),
  Prefix varchar(30), CurrNo int);

-- CALLDEFAULTMSGTYPE(@DefMsg, @DEFMSGTYPE OUTPUT)
CREATE FUNCTION CALLDEFAULTMSGTYPE(p_defmsg text, OUT DEFMSGTYPE text) LANGUAGE sql AS
$$ SELECT DEFMSGTYPE FROM TELRONO_DEFAULTMSG WHERE DefMsg = p_defmsg $$;

-- GETCURRBILLSERIES(@Transaction_Description, @Session, @SubFirm, @Firm, @CurrPrefix OUTPUT, @CurrNo OUTPUT):
-- the series' current prefix and number; the series moves on by one.
CREATE FUNCTION GETCURRBILLSERIES(p_desc text, p_session text, p_subfirm text, p_firm text, OUT CurrPrefix text, OUT CurrNo text) LANGUAGE sql AS
$$ UPDATE TELRONO_BILLSERIES SET CurrNo = CurrNo + 1
   WHERE Transaction_Description = p_desc AND Session = p_session AND SubFirm = p_subfirm AND Firm = p_firm
   RETURNING Prefix, (CurrNo - 1)::text $$;
