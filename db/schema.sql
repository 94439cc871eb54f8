-- zenrara database: every table, view and stored procedure the program's SQL names.
-- Loaded by db/server.sh into database `zenrara` (MariaDB, lower_case_table_names=1,
-- sql_mode='', utf8mb4). Column names follow the Model classes (zenrara.Model) and the SQL in
-- zenrara.DLL / zenrara; WarehouseBase<T> maps columns to properties by name.
--
-- Conventions
--  * Dates that the models hold as strings are varchar(30): the code writes '' into some of
--    them (e.g. LSHDate='') and NOW() into others; text like '2026-12-15 10:00:00' sorts, compares
--    and LIKE-matches as the code expects, and no zero date ever reaches the client.
--  * Dates that the models hold as DateTime are datetime (lt_data.LNewDate, valsaniaLog.Ldate).
--  * bool -> tinyint(1) (read back as bool); status codes (LStatus 0 pending, 1 audited,
--    2 scrapped, 3 ...) and LISWrite are int, because the code turns them into text by number.
--  * Material values are lt_data.LVal01..LVal20; lt_CorrespondenceTable names them for display
--    and the code builds column lists from its Lval column, so every view that those lists are
--    run against carries all twenty LValNN columns.

SET NAMES utf8mb4;
SET SESSION sql_mode = '';
SET FOREIGN_KEY_CHECKS = 0;

-- ---------------------------------------------------------------------------------------------
-- users, roles, rights
-- ---------------------------------------------------------------------------------------------

-- Users (UsersComm, FrmUsers); LStatus = enabled
CREATE TABLE lt_Users (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lno varchar(50) DEFAULT NULL,
  Lrose int NOT NULL DEFAULT 0,
  Lname varchar(50) DEFAULT NULL,
  Lpwd varchar(200) DEFAULT NULL,
  LRemark varchar(500) DEFAULT NULL,
  Lip varchar(50) DEFAULT NULL,
  LDLdate varchar(30) DEFAULT NULL,
  LNewUser varchar(50) DEFAULT NULL,
  LNewDate varchar(30) DEFAULT NULL,
  LUpdateUser varchar(50) DEFAULT NULL,
  LUpdateDate varchar(30) DEFAULT NULL,
  LStatus tinyint(1) NOT NULL DEFAULT 1,
  KEY ix_users_name (Lname)
) ENGINE=InnoDB;

-- Roles (Characters, CharacterCls)
CREATE TABLE lt_User_Character (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lname varchar(50) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 1,
  LDescription varchar(500) DEFAULT NULL
) ENGINE=InnoDB;

-- Right / menu names (CharacterNames). Luid is the rights id that GetQXKZ(toolStrip, Luid)
-- passes; Lnames is the menu name that GetQXMenu returns.
CREATE TABLE lt_User_Character_Names (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lnames varchar(50) DEFAULT NULL
) ENGINE=InnoDB;

-- Rights of a role per name (CharacterRights). Column ORDER matters: CharacterCls.GetSave inserts
-- "values (Lcuid, LnameUid, Lqx_in, Lqx_up, Lqx_de, Lqx_cx, Lqx_sh, Lqx_fsh)" without a list.
-- The key keeps a role's rows in LnameUid order, the order the rights grid lists the names in.
CREATE TABLE lt_User_Character_Sub (
  Lcuid int NOT NULL,
  LnameUid int NOT NULL,
  Lqx_in tinyint(1) NOT NULL DEFAULT 0,
  Lqx_up tinyint(1) NOT NULL DEFAULT 0,
  Lqx_de tinyint(1) NOT NULL DEFAULT 0,
  Lqx_cx tinyint(1) NOT NULL DEFAULT 0,
  Lqx_sh tinyint(1) NOT NULL DEFAULT 0,
  Lqx_fsh tinyint(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (Lcuid, LnameUid)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- settings
-- ---------------------------------------------------------------------------------------------

-- System settings per user (MConfig); the numbering prefixes are read from the LUuid = 1 row
CREATE TABLE lt_SysConfig (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LUuid int NOT NULL DEFAULT 0,
  LPrefix varchar(20) DEFAULT NULL,
  Lsto varchar(20) DEFAULT NULL,
  Lotl varchar(20) DEFAULT NULL,
  Lpd varchar(20) DEFAULT NULL,
  LIsEPC tinyint(1) NOT NULL DEFAULT 1,
  Ltitle varchar(100) DEFAULT NULL,
  LCompany varchar(200) DEFAULT NULL,
  LPrincipal varchar(50) DEFAULT NULL,
  LPhone varchar(50) DEFAULT NULL,
  Laddres varchar(200) DEFAULT NULL,
  KEY ix_sysconfig_user (LUuid)
) ENGINE=InnoDB;

-- Licence (MAuthorization); stays empty until a licence is entered
CREATE TABLE lt_Authorization (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuthorizationC varchar(500) DEFAULT NULL,
  LAuthorizationCC varchar(500) DEFAULT NULL,
  LAuthorizationD varchar(200) DEFAULT NULL
) ENGINE=InnoDB;

-- Display names of the material value columns (MCorrespondenceTable); Lval = 'LVal01'..'LVal20'
CREATE TABLE lt_CorrespondenceTable (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lval varchar(20) DEFAULT NULL,
  LclsName varchar(50) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 0
) ENGINE=InnoDB;

-- RFID readers (MReaders, DLLSysConfig.GetIpSave)
CREATE TABLE lt_Readers (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lip varchar(50) DEFAULT NULL,
  Lport varchar(10) DEFAULT NULL,
  Ltype int NOT NULL DEFAULT 0,
  Ltypes int NOT NULL DEFAULT 0,
  Lxlh varchar(100) DEFAULT NULL,
  Lwz varchar(200) DEFAULT NULL
) ENGINE=InnoDB;

-- Server log written by AppCommon.SetServerLog (WarehouseBase<MWMSLog>("valsaniaLog")).
-- MWMSLog.Ldate is a DateTime the caller never sets (DateTime.MinValue): the trigger below
-- stamps such rows with the server time.
CREATE TABLE valsaniaLog (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Luser varchar(50) DEFAULT NULL,
  Ldate datetime DEFAULT CURRENT_TIMESTAMP,
  Lip varchar(50) DEFAULT NULL,
  LContent text DEFAULT NULL,
  Lsql text DEFAULT NULL
) ENGINE=InnoDB;

-- Alarm log of the unmanned door (MAlarmLog, DLLAlarmLog)
CREATE TABLE lt_AlarmLog (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lname varchar(50) DEFAULT NULL,
  LDateTime varchar(30) DEFAULT NULL,
  LReason varchar(500) DEFAULT NULL
) ENGINE=InnoDB;

-- Running numbers of GetNumber / GetNumberFlow / GetmMaterialsNo: one counter per prefix and day
CREATE TABLE lt_NumberSeq (
  Lprefix varchar(50) NOT NULL,
  Lday char(8) NOT NULL,
  Lseq int NOT NULL DEFAULT 0,
  PRIMARY KEY (Lprefix, Lday)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- master data
-- ---------------------------------------------------------------------------------------------

-- Categories (MClassification); Lcuid = parent, 0 for top level
CREATE TABLE lt_classification (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lcuid int NOT NULL DEFAULT 0,
  Lname varchar(100) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 1,
  LRemark varchar(500) DEFAULT NULL,
  KEY ix_classification_parent (Lcuid)
) ENGINE=InnoDB;

-- Customers (MCustomers)
CREATE TABLE lt_Customers (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lno varchar(50) DEFAULT NULL,
  Lname varchar(100) DEFAULT NULL,
  Lbank varchar(100) DEFAULT NULL,
  LTaxId varchar(50) DEFAULT NULL,
  LContact varchar(100) DEFAULT NULL,
  LAddress varchar(200) DEFAULT NULL,
  LRemark varchar(500) DEFAULT NULL,
  LNewUser varchar(50) DEFAULT NULL,
  LNewDate varchar(30) DEFAULT NULL,
  LUpUser varchar(50) DEFAULT NULL,
  LUpdate varchar(30) DEFAULT NULL
) ENGINE=InnoDB;

-- Suppliers (MSuppliers)
CREATE TABLE lt_Suppliers (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lno varchar(50) DEFAULT NULL,
  Lname varchar(100) DEFAULT NULL,
  Lbuyer varchar(50) DEFAULT NULL,
  Lsource varchar(100) DEFAULT NULL,
  LContact varchar(100) DEFAULT NULL,
  LAddress varchar(200) DEFAULT NULL,
  LRemark varchar(500) DEFAULT NULL,
  LNewUser varchar(50) DEFAULT NULL,
  LNewDate varchar(30) DEFAULT NULL,
  LUpUser varchar(50) DEFAULT NULL,
  LUpdate varchar(30) DEFAULT NULL
) ENGINE=InnoDB;

-- Cargo areas / parks (MCargoarea)
CREATE TABLE lt_Cargoarea (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lname varchar(100) DEFAULT NULL,
  Lprincipal varchar(50) DEFAULT NULL,
  Lmj varchar(50) DEFAULT NULL,
  Lrn varchar(50) DEFAULT NULL,
  Laddress varchar(200) DEFAULT NULL,
  Lreamrk varchar(500) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 1
) ENGINE=InnoDB;

-- Warehouses of a cargo area (MWarehouse)
CREATE TABLE lt_Warehouse (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lname varchar(100) DEFAULT NULL,
  Lprincipal varchar(50) DEFAULT NULL,
  Lmj varchar(50) DEFAULT NULL,
  LHJCount varchar(50) DEFAULT NULL,
  LEmployee varchar(50) DEFAULT NULL,
  LAssets varchar(50) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  Lremark varchar(500) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 1,
  KEY ix_warehouse_cargoarea (LCuid)
) ENGINE=InnoDB;

-- Rooms / positions (MPositions); LCuid = cargo area, LWuid = warehouse (DLLPositions.GetWarehouseHW)
CREATE TABLE lt_Positions (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lname varchar(100) DEFAULT NULL,
  Lno varchar(50) DEFAULT NULL,
  Lprincipal varchar(50) DEFAULT NULL,
  LrnCount varchar(50) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LWuid int NOT NULL DEFAULT 0,
  Lremark varchar(500) DEFAULT NULL,
  LEnabled tinyint(1) NOT NULL DEFAULT 1,
  KEY ix_positions_cargoarea (LCuid),
  KEY ix_positions_warehouse (LWuid)
) ENGINE=InnoDB;

-- Storehouses (MStorehouse)
CREATE TABLE lt_storehouse (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lxlh varchar(100) DEFAULT NULL,
  LWname varchar(100) DEFAULT NULL,
  LRemark varchar(500) DEFAULT NULL
) ENGINE=InnoDB;

-- Materials (WmsData); LVal01..LVal20 are named by lt_CorrespondenceTable
CREATE TABLE lt_data (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lepc varchar(100) DEFAULT NULL,
  LVal01 varchar(255) DEFAULT NULL,
  LVal02 varchar(255) DEFAULT NULL,
  LVal03 varchar(255) DEFAULT NULL,
  LVal04 varchar(255) DEFAULT NULL,
  LVal05 varchar(255) DEFAULT NULL,
  LVal06 varchar(255) DEFAULT NULL,
  LVal07 varchar(255) DEFAULT NULL,
  LVal08 varchar(255) DEFAULT NULL,
  LVal09 varchar(255) DEFAULT NULL,
  LVal10 varchar(255) DEFAULT NULL,
  LVal11 varchar(255) DEFAULT NULL,
  LVal12 varchar(255) DEFAULT NULL,
  LVal13 varchar(255) DEFAULT NULL,
  LVal14 varchar(255) DEFAULT NULL,
  LVal15 varchar(255) DEFAULT NULL,
  LVal16 varchar(255) DEFAULT NULL,
  LVal17 varchar(255) DEFAULT NULL,
  LVal18 varchar(255) DEFAULT NULL,
  LVal19 varchar(255) DEFAULT NULL,
  LVal20 varchar(255) DEFAULT NULL,
  LNewUser varchar(50) DEFAULT NULL,
  LNewDate datetime DEFAULT CURRENT_TIMESTAMP,
  LUpUser varchar(50) DEFAULT NULL,
  LUpdate varchar(30) DEFAULT NULL,
  LLowQty int NOT NULL DEFAULT 0,
  Ltype varchar(100) DEFAULT NULL,
  KEY ix_data_epc (Lepc),
  KEY ix_data_val01 (LVal01)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- inbound notices and stock
-- ---------------------------------------------------------------------------------------------

-- Inbound notice header (MArrivalNotice); LSuid supplier, LCuid cargo area, LWuid warehouse;
-- LStatus 0 pending, 1 audited, 2 scrapped
CREATE TABLE lt_arrivalnotice (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lpo varchar(50) DEFAULT NULL,
  Ltype varchar(50) DEFAULT NULL,
  LZDuser varchar(50) DEFAULT NULL,
  LJBuser varchar(50) DEFAULT NULL,
  LZDdate varchar(30) DEFAULT NULL,
  LSuid int NOT NULL DEFAULT 0,
  LCuid int NOT NULL DEFAULT 0,
  LWuid int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  LDateTime varchar(30) DEFAULT NULL,
  LStatus int NOT NULL DEFAULT 0,
  KEY ix_arrivalnotice_lpo (Lpo)
) ENGINE=InnoDB;

-- Inbound notice lines (MArrivalNoticeSub); Lsuid = notice, LAuid = material (lt_data.Luid);
-- Lepc, LISWrite (0 not written, 1 written) for label writing, Ljz net weight for printing
CREATE TABLE lt_arrivalnotice_sub (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lsuid int NOT NULL DEFAULT 0,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  Lqty int NOT NULL DEFAULT 0,
  Lprice decimal(18,2) NOT NULL DEFAULT 0,
  Lsum decimal(18,2) NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  LISWrite int NOT NULL DEFAULT 0,
  Ljz varchar(50) DEFAULT '',
  KEY ix_arrivalnotice_sub_notice (Lsuid),
  KEY ix_arrivalnotice_sub_material (LAuid)
) ENGINE=InnoDB;

-- Stock, one row per tagged item. LASuid = inbound notice, LAuid = material, LCuid cargo area,
-- LWuid warehouse, LPuid room; LStatus 0 in stock, 1 issued, 2 washing, 3 scrapped;
-- LDQty washed count, LXQty label write count, LFDate issue date
CREATE TABLE lt_stock (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LASuid int NOT NULL DEFAULT 0,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  Ltid varchar(100) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LWuid int NOT NULL DEFAULT 0,
  LPuid int NOT NULL DEFAULT 0,
  LStatus int NOT NULL DEFAULT 0,
  LDQty int NOT NULL DEFAULT 0,
  LXQty int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  LDateTime varchar(30) DEFAULT NULL,
  LFDate varchar(30) DEFAULT NULL,
  KEY ix_stock_epc (Lepc),
  KEY ix_stock_material (LAuid),
  KEY ix_stock_notice (LASuid),
  KEY ix_stock_place (LCuid, LWuid),
  KEY ix_stock_room (LPuid)
) ENGINE=InnoDB;

-- Door reader bookings (MNoticeUnmanned / MOutboundrecord, DLLNoticeUnmanned)
CREATE TABLE lt_InboundRecord (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuid int NOT NULL DEFAULT 0,
  Lxlh varchar(100) DEFAULT NULL,
  Lepc varchar(100) DEFAULT NULL,
  LUser varchar(50) DEFAULT NULL,
  LDatetime varchar(30) DEFAULT NULL,
  KEY ix_inbound_epc (Lepc)
) ENGINE=InnoDB;

CREATE TABLE lt_OutboundRecord (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuid int NOT NULL DEFAULT 0,
  Lxlh varchar(100) DEFAULT NULL,
  Lepc varchar(100) DEFAULT NULL,
  LUser varchar(50) DEFAULT NULL,
  LDatetime varchar(30) DEFAULT NULL,
  KEY ix_outbound_epc (Lepc)
) ENGINE=InnoDB;

-- Label print records (MPrintrecord; FrmPrintRecord raises LBqty/LBdate on reprint).
-- LASuid = inbound notice, LAuid = material, LXdate order date (empty: the notice's LZDdate)
CREATE TABLE lt_PrintRecord (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LASuid int NOT NULL DEFAULT 0,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  Lpo varchar(50) DEFAULT NULL,
  Llotno varchar(50) DEFAULT NULL,
  Ljz varchar(50) DEFAULT NULL,
  Lqty int NOT NULL DEFAULT 1,
  Lremark varchar(500) DEFAULT NULL,
  LXdate varchar(30) DEFAULT NULL,
  LBqty int NOT NULL DEFAULT 0,
  LBdate varchar(30) DEFAULT NULL,
  LUser varchar(50) DEFAULT NULL,
  LDateTime varchar(30) DEFAULT NULL,
  KEY ix_printrecord_epc (Lepc)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- stock counts, transfers, issue, washing
-- ---------------------------------------------------------------------------------------------

-- Stock-count sheet (MInventory); LStatus 0 pending, 1 done, 3 scrapped (DLLInventory.GetScrapped)
CREATE TABLE lt_Inventory (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lno varchar(50) DEFAULT NULL,
  Ltype varchar(50) DEFAULT NULL,
  LPdate varchar(30) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LWuid int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  Luser varchar(50) DEFAULT NULL,
  LdateTime varchar(30) DEFAULT NULL,
  LStatus int NOT NULL DEFAULT 0
) ENGINE=InnoDB;

-- Stock-count lines (MInventorySub), copied from lt_stock; LStatus 1 = counted
CREATE TABLE lt_Inventory_sub (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LSuid int NOT NULL DEFAULT 0,
  LASuid int NOT NULL DEFAULT 0,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  LPuid int NOT NULL DEFAULT 0,
  LStatus int NOT NULL DEFAULT 0,
  KEY ix_inventory_sub_sheet (LSuid, LAuid),
  KEY ix_inventory_sub_epc (Lepc)
) ENGINE=InnoDB;

-- Transfers: from Y (cargo area / warehouse / room) to X
CREATE TABLE lt_Transfer (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  YCuid int NOT NULL DEFAULT 0,
  YWuid int NOT NULL DEFAULT 0,
  YPuid int NOT NULL DEFAULT 0,
  Qty int NOT NULL DEFAULT 1,
  XCuid int NOT NULL DEFAULT 0,
  XWuid int NOT NULL DEFAULT 0,
  XPuid int NOT NULL DEFAULT 0,
  Luser varchar(50) DEFAULT NULL,
  LdateTime varchar(30) DEFAULT NULL,
  KEY ix_transfer_epc (Lepc)
) ENGINE=InnoDB;

-- Issue of items to rooms (read through v_issue)
CREATE TABLE lt_Issue (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LPuid int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  Luser varchar(50) DEFAULT NULL,
  Ldate varchar(30) DEFAULT NULL,
  KEY ix_issue_epc (Lepc)
) ENGINE=InnoDB;

-- Washing (read through v_washing); Lstatus 0 washing, 1 back (LRdate)
CREATE TABLE lt_Washing (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LAuid int NOT NULL DEFAULT 0,
  Lepc varchar(100) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LPuid int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  Lstatus int NOT NULL DEFAULT 0,
  Luser varchar(50) DEFAULT NULL,
  Ldate varchar(30) DEFAULT NULL,
  LRdate varchar(30) DEFAULT NULL,
  KEY ix_washing_epc (Lepc)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- shipping notices
-- ---------------------------------------------------------------------------------------------

-- Shipping notice header (MShippingNotice); LCuid customer, LCFuid cargo area, LWFuid warehouse;
-- LStatus 0 pending, 1 audited (LSHUser/LSHDate), 2 scrapped
CREATE TABLE lt_ShippingNotice (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lso varchar(50) DEFAULT NULL,
  Ltype varchar(50) DEFAULT NULL,
  LZDuser varchar(50) DEFAULT NULL,
  LJBuser varchar(50) DEFAULT NULL,
  LZDdate varchar(30) DEFAULT NULL,
  LCuid int NOT NULL DEFAULT 0,
  LCFuid int NOT NULL DEFAULT 0,
  LWFuid int NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  LDateTime varchar(30) DEFAULT NULL,
  LStatus int NOT NULL DEFAULT 0,
  LSHUser varchar(50) DEFAULT '',
  LSHDate varchar(30) DEFAULT ''
) ENGINE=InnoDB;

-- Shipping notice lines (MShippingNoticeSub); LCqty ordered, LSqty still to send, LHW rooms
CREATE TABLE lt_ShippingNotice_sub (
  Luid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Lsuid int NOT NULL DEFAULT 0,
  LAuid int NOT NULL DEFAULT 0,
  Lprice decimal(18,2) NOT NULL DEFAULT 0,
  LCqty int NOT NULL DEFAULT 0,
  LSqty int NOT NULL DEFAULT 0,
  LCsum decimal(18,2) NOT NULL DEFAULT 0,
  LRemark varchar(500) DEFAULT NULL,
  LHW varchar(500) DEFAULT '',
  KEY ix_shippingnotice_sub_notice (Lsuid)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- triggers
-- ---------------------------------------------------------------------------------------------

DELIMITER $$
CREATE TRIGGER tr_valsanialog_date BEFORE INSERT ON valsaniaLog FOR EACH ROW
BEGIN
  IF NEW.Ldate IS NULL OR NEW.Ldate < '1000-01-02' THEN
    SET NEW.Ldate = NOW();
  END IF;
END$$
DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- views
-- ---------------------------------------------------------------------------------------------

-- Menu names per user: AppCommon.GetQXMenu "select Lnames from lt_pcGetQxMenu where Luid = <user>
-- and Lqx_cx = 1"
CREATE VIEW lt_pcGetQxMenu AS
SELECT u.Luid, u.Lname, u.Lrose, s.LnameUid, n.Lnames,
       s.Lqx_in, s.Lqx_up, s.Lqx_de, s.Lqx_cx, s.Lqx_sh, s.Lqx_fsh
FROM lt_Users u
JOIN lt_User_Character_Sub s ON s.Lcuid = u.Lrose
JOIN lt_User_Character_Names n ON n.Luid = s.LnameUid;

-- Materials as the data screens read them (DLLWmsData)
CREATE VIEW v_datas AS
SELECT d.Luid, d.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       d.LNewUser, d.LNewDate, d.LUpUser, d.LUpdate, d.LLowQty, d.Ltype
FROM lt_data d;

-- Rooms with their cargo area (MCargoareaPositions)
CREATE VIEW v_positions AS
SELECT p.LCuid, c.Lname AS Cname, p.Luid AS Puid, p.Lname AS Pname, p.Lno AS Pno,
       p.LWuid, p.LEnabled
FROM lt_Positions p
LEFT JOIN lt_Cargoarea c ON c.Luid = p.LCuid;

-- Stock with material values and place names (MStockView; DLLStock, DLLInitial, DLLNoticeUnmanned)
CREATE VIEW v_stockview AS
SELECT s.Luid, s.LAuid, s.LASuid, s.Lepc, s.Ltid,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       s.LCuid, c.Lname AS Cname, s.LWuid, w.Lname AS Wname, s.LPuid, p.Lname AS Pname, p.Lno AS Pno,
       a.LSuid, sup.Lname AS SupName, a.Lpo,
       s.LStatus, s.LDQty, s.LXQty, s.LRemark, s.LDateTime, s.LFDate
FROM lt_stock s
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_Cargoarea c ON c.Luid = s.LCuid
LEFT JOIN lt_Warehouse w ON w.Luid = s.LWuid
LEFT JOIN lt_Positions p ON p.Luid = s.LPuid
LEFT JOIN lt_arrivalnotice a ON a.Luid = s.LASuid
LEFT JOIN lt_Suppliers sup ON sup.Luid = a.LSuid;

-- Inbound notices, one row per line (Mv_ArrivalNoticeView, MPrintArrivalNoticeS; DLLArrivalNotice,
-- DLLPurchaseWarehousing). Luid is the notice, LAuid the line's material, SRemark the line remark.
CREATE VIEW v_ArrivalNoticeView AS
SELECT a.Luid, a.Lpo, a.Ltype, a.LZDuser, a.LJBuser, a.LZDdate,
       a.LSuid, sup.Lname AS Sname, a.LCuid, c.Lname AS Cname, a.LWuid, w.Lname AS Wname,
       a.LRemark, a.LStatus, a.LDateTime,
       s.Luid AS LASuid, s.LAuid, s.Lepc,
       IFNULL(s.Lqty, 0) AS Lqty, IFNULL(s.Lprice, 0) AS Lprice, IFNULL(s.Lsum, 0) AS Lsum,
       s.LRemark AS SRemark, s.Ljz, IFNULL(s.LISWrite, 0) AS LISWrite,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20
FROM lt_arrivalnotice a
LEFT JOIN lt_arrivalnotice_sub s ON s.Lsuid = a.Luid
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_Suppliers sup ON sup.Luid = a.LSuid
LEFT JOIN lt_Cargoarea c ON c.Luid = a.LCuid
LEFT JOIN lt_Warehouse w ON w.Luid = a.LWuid;

-- Items for label printing (DLLRFIDPrint.GetDatas / GetAdminDatas); Lsta = item state as text
CREATE VIEW v_arrivalnoticeprint AS
SELECT s.Luid, s.Lepc, s.LAuid, s.LASuid, a.Lpo,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       c.Lname AS Cname, p.Lname AS Pname, a.LRemark, sup.Lname AS Sname,
       s.LDQty, s.LXQty, a.LZDdate, s.LStatus,
       CASE s.LStatus WHEN 0 THEN '在库' WHEN 1 THEN '已发放' WHEN 2 THEN '洗涤中' WHEN 3 THEN '已报废'
                      ELSE '' END AS Lsta,
       s.LDateTime
FROM lt_stock s
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_arrivalnotice a ON a.Luid = s.LASuid
LEFT JOIN lt_Suppliers sup ON sup.Luid = a.LSuid
LEFT JOIN lt_Cargoarea c ON c.Luid = s.LCuid
LEFT JOIN lt_Positions p ON p.Luid = s.LPuid;

-- Label print records with material values (MPrintrecord; DLLRFIDPrint.GetInfo, DLLNoticeUnmanned)
CREATE VIEW v_printrecord AS
SELECT r.Luid, r.LAuid, r.LASuid, r.Lepc,
       IFNULL(NULLIF(r.Lpo, ''), a.Lpo) AS Lpo,
       r.Llotno, r.Ljz, r.Lqty, r.Lremark AS LRemark, sup.Lname AS Sname,
       IFNULL(NULLIF(r.LXdate, ''), a.LZDdate) AS LXdate,
       r.LBqty, r.LBdate, r.LUser, r.LDateTime,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20
FROM lt_PrintRecord r
LEFT JOIN lt_data d ON d.Luid = r.LAuid
LEFT JOIN lt_arrivalnotice a ON a.Luid = r.LASuid
LEFT JOIN lt_Suppliers sup ON sup.Luid = a.LSuid;

-- Door bookings with material values (DLLInitial.GetSum, DLLPurchaseWarehousing, DLLShipping)
CREATE VIEW v_inboundrecordview AS
SELECT r.Luid, r.LAuid, r.Lepc, r.Lxlh, r.LUser, r.LDatetime AS LDateTime,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20
FROM lt_InboundRecord r
LEFT JOIN lt_data d ON d.Luid = r.LAuid;

CREATE VIEW v_outboundrecordview AS
SELECT r.Luid, r.LAuid, r.Lepc, r.Lxlh, r.LUser, r.LDatetime AS LDateTime,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20
FROM lt_OutboundRecord r
LEFT JOIN lt_data d ON d.Luid = r.LAuid;

-- Stock-count sheets: DLLInventory.GetInfo runs "select *" and renames the ten columns by
-- position (序号, 盘点单号, 盘点类型, 盘点日期, 所在货区, 盘点仓库, 单据状态, 备注, 制单人, 制单时间),
-- so this view has exactly these ten columns in this order.
CREATE VIEW lt_pcInventoryView AS
SELECT i.Luid, i.Lno, i.Ltype, i.LPdate, c.Lname AS Cname, w.Lname AS Wname,
       i.LStatus, i.LRemark, i.Luser, i.LdateTime
FROM lt_Inventory i
LEFT JOIN lt_Cargoarea c ON c.Luid = i.LCuid
LEFT JOIN lt_Warehouse w ON w.Luid = i.LWuid;

-- Stock-count lines with material values (MInventoryQuerySub); KCqty = the material's lines on the
-- sheet, PDqty = of those counted (LStatus = 1)
CREATE VIEW lt_inventory_subview AS
SELECT s.Luid, s.LSuid, s.LASuid, s.LAuid, s.Lepc, s.LPuid, s.LStatus,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       (SELECT COUNT(*) FROM lt_Inventory_sub k WHERE k.LSuid = s.LSuid AND k.LAuid = s.LAuid) AS KCqty,
       (SELECT COUNT(*) FROM lt_Inventory_sub k WHERE k.LSuid = s.LSuid AND k.LAuid = s.LAuid
          AND k.LStatus = 1) AS PDqty
FROM lt_Inventory_sub s
LEFT JOIN lt_data d ON d.Luid = s.LAuid;

-- Transfers (DLLTransfer.GetInfo)
CREATE VIEW lt_pcGetTransferView AS
SELECT t.Luid, t.LAuid, t.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       yc.Lname AS YCname, yw.Lname AS YWname, yp.Lname AS YHW, t.Qty,
       xc.Lname AS XCname, xw.Lname AS XWname, xp.Lname AS XHW,
       t.Luser, t.LdateTime
FROM lt_Transfer t
LEFT JOIN lt_data d ON d.Luid = t.LAuid
LEFT JOIN lt_Cargoarea yc ON yc.Luid = t.YCuid
LEFT JOIN lt_Warehouse yw ON yw.Luid = t.YWuid
LEFT JOIN lt_Positions yp ON yp.Luid = t.YPuid
LEFT JOIN lt_Cargoarea xc ON xc.Luid = t.XCuid
LEFT JOIN lt_Warehouse xw ON xw.Luid = t.XWuid
LEFT JOIN lt_Positions xp ON xp.Luid = t.XPuid;

-- Issue records (DLLShipping.GetInfo, DLLCloth.GetInfo)
CREATE VIEW v_issue AS
SELECT i.Luid, i.LCuid, c.Lname AS Cname, i.LPuid, p.Lname AS Pname, i.LAuid, i.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       i.LRemark, i.Luser, i.Ldate
FROM lt_Issue i
LEFT JOIN lt_data d ON d.Luid = i.LAuid
LEFT JOIN lt_Cargoarea c ON c.Luid = i.LCuid
LEFT JOIN lt_Positions p ON p.Luid = i.LPuid;

-- Washing records (DLLCloth.GetWInfo, DLLInitial.GetWmsData_Count); Lsta = state as text
CREATE VIEW v_washing AS
SELECT w.Luid, w.LCuid, c.Lname AS Cname, w.LPuid, p.Lname AS Pname, w.LAuid, w.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       w.LRemark, CASE w.Lstatus WHEN 0 THEN '洗涤中' ELSE '已返回' END AS Lsta,
       w.Lstatus, w.Luser, w.Ldate, w.LRdate
FROM lt_Washing w
LEFT JOIN lt_data d ON d.Luid = w.LAuid
LEFT JOIN lt_Cargoarea c ON c.Luid = w.LCuid
LEFT JOIN lt_Positions p ON p.Luid = w.LPuid;

-- Shipping notices, one row per line (MShippingNoticeS, MPrintShippingNoticeS; DLLShippingNotice).
-- SPUid is the notice, Luid the line's material (GetSalesNotSentInfo tags "LCqty,Luid" for
-- GetMShippingHW(qty, LAuid)); LSqty still to send, LSsum its amount, ZRemark the line remark.
CREATE VIEW lt_PCShippingnoticeView AS
SELECT n.Luid AS SPUid, n.Lso, n.Ltype, n.LCuid, cus.Lname AS CusName,
       s.LAuid AS Luid, s.Luid AS LSubuid, d.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       IFNULL(s.Lprice, 0) AS Lprice, IFNULL(s.LCqty, 0) AS LCqty, IFNULL(s.LSqty, 0) AS LSqty,
       IFNULL(s.LCsum, 0) AS LCsum, IFNULL(s.LSqty * s.Lprice, 0) AS LSsum,
       n.LCFuid, c.Lname AS Cname, n.LWFuid, w.Lname AS Wname,
       s.LRemark AS ZRemark, s.LHW,
       n.LZDuser, n.LJBuser, n.LZDdate, n.LRemark, n.LStatus, n.LDateTime, n.LSHUser, n.LSHDate
FROM lt_ShippingNotice n
LEFT JOIN lt_ShippingNotice_sub s ON s.Lsuid = n.Luid
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_Customers cus ON cus.Luid = n.LCuid
LEFT JOIN lt_Cargoarea c ON c.Luid = n.LCFuid
LEFT JOIN lt_Warehouse w ON w.Luid = n.LWFuid;

-- Sales (shipping) lines for statistics (DLLShipping.GetSalStatisticsDetail); Lname = customer
CREATE VIEW lt_pcSalesInfo AS
SELECT s.Luid, n.Luid AS SPUid, cus.Lname AS Lname, n.Lso AS Lno, n.Ltype, s.LAuid, d.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       s.LCqty AS Lqty, s.Lprice, s.LCsum AS Lzsum, n.LZDdate AS LPdate,
       CASE n.LStatus WHEN 1 THEN '已复核' ELSE '未复核' END AS IsReview,
       n.LStatus, n.LSHUser, n.LSHDate, s.LRemark
FROM lt_ShippingNotice_sub s
JOIN lt_ShippingNotice n ON n.Luid = s.Lsuid
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_Customers cus ON cus.Luid = n.LCuid;

-- Purchase (inbound) lines of audited notices (DLLPurchaseWarehousing.GetInfo); Lname = supplier
CREATE VIEW lt_pcPurInfo AS
SELECT s.Luid, a.Lpo AS Lno, a.Lpo, sup.Lname AS Lname, a.Ltype, s.LAuid, s.Lepc,
       d.LVal01, d.LVal02, d.LVal03, d.LVal04, d.LVal05, d.LVal06, d.LVal07, d.LVal08, d.LVal09, d.LVal10,
       d.LVal11, d.LVal12, d.LVal13, d.LVal14, d.LVal15, d.LVal16, d.LVal17, d.LVal18, d.LVal19, d.LVal20,
       s.Lqty, s.Lprice, s.Lsum AS Lzsum, c.Lname AS Cname, w.Lname AS Wname, '' AS Lhw,
       a.LZDuser AS LPUser, a.LDateTime AS LPdate, s.LRemark, a.LStatus
FROM lt_arrivalnotice_sub s
JOIN lt_arrivalnotice a ON a.Luid = s.Lsuid
LEFT JOIN lt_data d ON d.Luid = s.LAuid
LEFT JOIN lt_Suppliers sup ON sup.Luid = a.LSuid
LEFT JOIN lt_Cargoarea c ON c.Luid = a.LCuid
LEFT JOIN lt_Warehouse w ON w.Luid = a.LWuid
WHERE a.LStatus = 1;

-- ---------------------------------------------------------------------------------------------
-- stored procedures
-- ---------------------------------------------------------------------------------------------

DELIMITER $$

-- The Luid that the next insert into table p_table gets: the larger of the table's
-- AUTO_INCREMENT and MAX(Luid)+1; 0 when there is no such table.
CREATE PROCEDURE zen_next_luid(IN p_table VARCHAR(64), OUT p_id INT)
BEGIN
  DECLARE v_name VARCHAR(64) DEFAULT NULL;
  DECLARE v_ai BIGINT DEFAULT NULL;
  DECLARE v_has_luid INT DEFAULT 0;
  SET v_name = (SELECT TABLE_NAME FROM information_schema.TABLES
                 WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = LOWER(TRIM(p_table))
                   AND TABLE_TYPE = 'BASE TABLE' LIMIT 1);
  IF v_name IS NULL THEN
    SET p_id = 0;
  ELSE
    SET v_ai = (SELECT AUTO_INCREMENT FROM information_schema.TABLES
                 WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = v_name LIMIT 1);
    SET v_has_luid = (SELECT COUNT(*) FROM information_schema.COLUMNS
                       WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = v_name AND COLUMN_NAME = 'Luid');
    SET @zen_next_luid = 1;
    IF v_has_luid > 0 THEN
      SET @zen_sql = CONCAT('SELECT IFNULL(MAX(Luid), 0) + 1 INTO @zen_next_luid FROM `',
                            REPLACE(v_name, '`', '``'), '`');
      PREPARE zen_stmt FROM @zen_sql;
      EXECUTE zen_stmt;
      DEALLOCATE PREPARE zen_stmt;
    END IF;
    SET p_id = GREATEST(IFNULL(v_ai, 1), IFNULL(@zen_next_luid, 1));
  END IF;
END$$

-- Next number for a prefix: prefix + yyyyMMdd + running number of the day (4 digits, more when
-- needed), e.g. CS202612150001. The counter lives in lt_NumberSeq, so numbers never repeat.
CREATE PROCEDURE zen_next_number(IN p_prefix VARCHAR(50), OUT p_no VARCHAR(100))
BEGIN
  DECLARE v_prefix VARCHAR(50);
  DECLARE v_day CHAR(8);
  DECLARE v_seq INT;
  SET v_prefix = IFNULL(TRIM(p_prefix), '');
  SET v_day = DATE_FORMAT(NOW(), '%Y%m%d');
  -- one atomic statement; LAST_INSERT_ID(x) hands this connection its own value
  INSERT INTO lt_NumberSeq (Lprefix, Lday, Lseq) VALUES (v_prefix, v_day, LAST_INSERT_ID(1))
    ON DUPLICATE KEY UPDATE Lseq = LAST_INSERT_ID(Lseq + 1);
  SET v_seq = LAST_INSERT_ID();
  SET p_no = CONCAT(v_prefix, v_day, IF(v_seq < 10000, LPAD(v_seq, 4, '0'), CAST(v_seq AS CHAR)));
END$$

-- AppCommon.GetNumber(table, prefix): out_str = "<next Luid of table>,<number>"
CREATE PROCEDURE GetNumber(IN Table_setName VARCHAR(64), IN Table_cln VARCHAR(50),
                           OUT out_str VARCHAR(200))
BEGIN
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_no VARCHAR(100) DEFAULT '';
  CALL zen_next_luid(Table_setName, v_id);
  CALL zen_next_number(Table_cln, v_no);
  SET out_str = CONCAT(v_id, ',', v_no);
END$$

-- AppCommon.GetNumberFlow(table, prefix): same as GetNumber (flow numbers share the counters, so
-- a prefix never hands out a number twice, whichever procedure asked); the "T" flow numbers are
-- the EPCs of new tags (T + yyyyMMdd + nnnn, 13 characters)
CREATE PROCEDURE GetNumberFlow(IN Table_setName VARCHAR(64), IN Table_cln VARCHAR(50),
                               OUT out_str VARCHAR(200))
BEGIN
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_no VARCHAR(100) DEFAULT '';
  CALL zen_next_luid(Table_setName, v_id);
  CALL zen_next_number(Table_cln, v_no);
  SET out_str = CONCAT(v_id, ',', v_no);
END$$

-- AppCommon.GetmMaterialsNo(prefix): out_str = "<next Luid of lt_data>,<number>"
CREATE PROCEDURE GetmMaterialsNo(IN Table_cln VARCHAR(50), OUT out_str VARCHAR(200))
BEGIN
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_no VARCHAR(100) DEFAULT '';
  CALL zen_next_luid('lt_data', v_id);
  CALL zen_next_number(Table_cln, v_no);
  SET out_str = CONCAT(v_id, ',', v_no);
END$$

-- DLLShippingNotice.GetHWdata: "call GetMShippingHW(qty, LAuid)" lists where to take qty items of
-- material LAuid from: rows (room, quantity), oldest stock first, quantities adding up to qty
-- (or to all there is). Items in stock (LStatus 0) without a room are listed as 未分配.
CREATE PROCEDURE GetMShippingHW(IN p_qty INT, IN p_LAuid INT)
BEGIN
  SELECT t.LHW, CAST(LEAST(t.Lqty, p_qty - t.Lbefore) AS SIGNED) AS Lqty
  FROM (
    SELECT IFNULL(p.Lname, '未分配') AS LHW, g.cnt AS Lqty, g.first_in, g.LPuid,
           IFNULL(SUM(g.cnt) OVER (ORDER BY g.first_in, g.LPuid
                                   ROWS BETWEEN UNBOUNDED PRECEDING AND 1 PRECEDING), 0) AS Lbefore
    FROM (SELECT s.LPuid, COUNT(*) AS cnt, MIN(s.LDateTime) AS first_in
            FROM lt_stock s
           WHERE s.LAuid = p_LAuid AND s.LStatus = 0
           GROUP BY s.LPuid) g
    LEFT JOIN lt_Positions p ON p.Luid = g.LPuid AND g.LPuid <> 0
  ) t
  WHERE t.Lbefore < p_qty
  ORDER BY t.first_in, t.LPuid;
END$$

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- seed data
-- ---------------------------------------------------------------------------------------------

-- Right / menu names: one per screen, named as the screen's form title. Luid is the rights id:
-- 48 users, 54 categories, 56 customers, 64 inbound notices, 68 stock counts (GetQXKZ callers).
INSERT INTO lt_User_Character_Names (Luid, Lnames) VALUES
  (48, '用户管理'),
  (50, '系统配置'),
  (52, '对应值管理'),
  (54, '商品分类'),
  (55, '模板列表'),
  (56, '客户管理'),
  (60, '打印记录'),
  (64, '布草采购管理'),
  (68, '盘点单管理'),
  (70, '调拨记录'),
  (72, '现有库存一键盘点'),
  (74, '无人值守仓库监控界面');

-- Roles: 1 administrator with every right; 2 ordinary user who may only query
INSERT INTO lt_User_Character (Luid, Lname, LEnabled, LDescription) VALUES
  (1, '系统管理员', 1, '拥有全部权限'),
  (2, '普通用户', 1, '只有查询权限');

INSERT INTO lt_User_Character_Sub (Lcuid, LnameUid, Lqx_in, Lqx_up, Lqx_de, Lqx_cx, Lqx_sh, Lqx_fsh)
SELECT 1, Luid, 1, 1, 1, 1, 1, 1 FROM lt_User_Character_Names ORDER BY Luid;
INSERT INTO lt_User_Character_Sub (Lcuid, LnameUid, Lqx_in, Lqx_up, Lqx_de, Lqx_cx, Lqx_sh, Lqx_fsh)
SELECT 2, Luid, 0, 0, 0, 1, 0, 0 FROM lt_User_Character_Names ORDER BY Luid;

-- User 1 admin / password admin: Lpwd = AppEncryption.GetMD5Hash("admin")
INSERT INTO lt_Users (Luid, Lno, Lrose, Lname, Lpwd, LRemark, Lip, LDLdate, LNewUser, LNewDate,
                      LUpdateUser, LUpdateDate, LStatus) VALUES
  (1, '0001', 1, 'admin', '0j00q7bIM0FXvos8WgflmVhc/SssceE7', '系统管理员', '', '', 'admin',
   DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s'), 'admin', DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s'), 1);

-- Display names of the material values; the first three are fixed and shown
INSERT INTO lt_CorrespondenceTable (Luid, Lval, LclsName, LEnabled) VALUES
  (1, 'LVal01', '物料编码', 1),
  (2, 'LVal02', '物料名称', 1),
  (3, 'LVal03', '规格型号', 1),
  (4, 'LVal04', '单位', 1),
  (5, 'LVal05', '颜色', 1),
  (6, 'LVal06', '尺寸', 1),
  (7, 'LVal07', '材质', 1),
  (8, 'LVal08', '品牌', 0),
  (9, 'LVal09', '产地', 0),
  (10, 'LVal10', '克重', 0),
  (11, 'LVal11', '自定义11', 0),
  (12, 'LVal12', '自定义12', 0),
  (13, 'LVal13', '自定义13', 0),
  (14, 'LVal14', '自定义14', 0),
  (15, 'LVal15', '自定义15', 0),
  (16, 'LVal16', '自定义16', 0),
  (17, 'LVal17', '自定义17', 0),
  (18, 'LVal18', '自定义18', 0),
  (19, 'LVal19', '自定义19', 0),
  (20, 'LVal20', '自定义20', 0);

-- Settings of user 1: FrmsysConfig's designer defaults
INSERT INTO lt_SysConfig (Luid, LUuid, LPrefix, Lsto, Lotl, Lpd, LIsEPC, Ltitle, LCompany, LPrincipal,
                          LPhone, Laddres) VALUES
  (1, 1, '', 'STO', 'OTL', 'PD', 1, '智能化(RFID)仓储管理系统', '', '', '', '');

SET FOREIGN_KEY_CHECKS = 1;

-- Marker: db/server.sh treats the schema as loaded when this table exists (created last) and
-- keeps the checksum of the schema.sql it loaded in it.
CREATE TABLE lt_schema_info (
  Lversion int NOT NULL,
  LLoaded datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Lchecksum varchar(64) NOT NULL DEFAULT ''
) ENGINE=InnoDB;
INSERT INTO lt_schema_info (Lversion) VALUES (1);
