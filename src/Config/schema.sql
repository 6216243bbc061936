-- Tables of the entities the disposal screens read and write (one table per entity).
-- Reference fields are stored flat: x-OID, x-No, x-Name. Dates are text (yyyy-MM-dd).

-- User master, with the user's department and company.
CREATE TABLE SysUser (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT,
  [corp-OID] INTEGER, [corp-No] TEXT, [corp-Name] TEXT, SAPNo TEXT, [userrole-No] TEXT, isused TEXT);
-- Departments the users belong to; is_detail = 1 for a leaf department.
CREATE TABLE SysDept (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, is_detail INTEGER);
-- Users' function authorisations (权限管理.保存用户功能授权信息).
CREATE TABLE SysUserFunction (OID INTEGER PRIMARY KEY, UserID INTEGER, RoleID INTEGER, FunctionNo TEXT);
-- Field mapping of the asset and equipment masters: which fields an information change may set,
-- their type (date, int, decimal, bool, text), lookup selection (helper, filter), required flag
-- and length in bytes.
CREATE TABLE XiMapABMToXi (OID INTEGER PRIMARY KEY, entity TEXT, Name TEXT, No TEXT, isobj TEXT, type TEXT, helper TEXT,
  filter TEXT, xiTemp_fieldNotNull TEXT, xiTemp_fieldLength INTEGER, is_used TEXT, visible TEXT);
-- Business scope of each department (DeptExtInfo.DEPT = the department's OID).
CREATE TABLE DeptExtInfo (OID INTEGER PRIMARY KEY, DEPT INTEGER, [biz_scope-OID] INTEGER, [biz_scope-No] TEXT, [biz_scope-Name] TEXT);

-- Department / cost-centre entry requests (FrmAmAddDepartment).
CREATE TABLE AmAddDepartment (OID INTEGER PRIMARY KEY, deptno TEXT, [deptno-OID] INTEGER, deptname TEXT, deptname2 TEXT, isused TEXT,
  reason TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, app_date TEXT,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
-- Usage units / departments on file (SAP T087V) and cost centres (SAP CSKT).
CREATE TABLE PUBSAP_T087V (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, data_source TEXT, [KOSTL-No] TEXT, [PRCTR-No] TEXT);
CREATE TABLE PUBSAP_CSKT (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, KOSTL TEXT, PRCTR TEXT);

-- Scrap applications (FrmAmScrapDoc) and their asset items.
CREATE TABLE AmScrapDoc (OID INTEGER PRIMARY KEY, No TEXT, bfyy TEXT, note TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT,
  applicant TEXT, app_date TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmScrapDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT,
  ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, asset_USEDEPT_OID INTEGER,
  asset_GSBER_OID INTEGER, bfjz NUMERIC, bf_zcljzj NUMERIC, bf_zcjz NUMERIC, bf_ytjzzb NUMERIC, bf_zmje NUMERIC, bf_zcyzj NUMERIC,
  sl NUMERIC, jour_id INTEGER, bf_jour_id INTEGER, bfyy TEXT, bxlpse NUMERIC, bf_part TEXT, [appraisal_book-No] TEXT,
  [appraisal_book-OID] INTEGER, status TEXT, self_approve TEXT);

-- Asset master (SAP ANLA): numbers, texts, values, organisation and classification.
CREATE TABLE AMSAP_ANLA (OID INTEGER PRIMARY KEY, No TEXT, ANLN2 TEXT, Name TEXT, TXA50 TEXT, HERST TEXT, AKTIV TEXT, NDJAR INTEGER,
  used_years NUMERIC, ZCYZ NUMERIC, ZCLJZJ NUMERIC, JZ NUMERIC, ZCJZ NUMERIC, ZCJE NUMERIC, ZCYZJ NUMERIC, MENGE NUMERIC,
  [MEINS-OID] INTEGER, [MEINS-No] TEXT, [MEINS-Name] TEXT, [KOSTL-OID] INTEGER, [KOSTL-No] TEXT, [KOSTL-Name] TEXT,
  [KOSTLV-OID] INTEGER, [KOSTLV-No] TEXT, [KOSTLV-Name] TEXT, [USEDEPT-OID] INTEGER, [USEDEPT-No] TEXT, [USEDEPT-Name] TEXT,
  [GSBER-OID] INTEGER, [GSBER-No] TEXT, [GSBER-Name] TEXT, [PRCTR-No] TEXT, manage_status TEXT, data_source TEXT, ANLKL TEXT,
  [ORD41-OID] INTEGER, [ORD41-No] TEXT, [ORD41-Name] TEXT, [ORD42-OID] INTEGER, [ORD42-No] TEXT, [ORD42-Name] TEXT,
  [ORD43-OID] INTEGER, [ORD43-No] TEXT, [ORD43-Name] TEXT, [VMGLI-OID] INTEGER, [VMGLI-No] TEXT, [VMGLI-Name] TEXT,
  ANLHTXT TEXT, [GDLGRP-OID] INTEGER, [GDLGRP-No] TEXT, [GDLGRP-Name] TEXT, KFZKZ TEXT, ZUGDT TEXT, DEAKT TEXT, Sernr TEXT);
-- Equipment master (SAP EQUI); ASSET is the OID of the asset the equipment belongs to.
CREATE TABLE PMSAP_EQUI (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, ASSET INTEGER, [ASSET-OID] INTEGER, [ASSET-No] TEXT,
  [ASSET-Name] TEXT, EQART TEXT, HERST TEXT, TYPBZ TEXT, [USEDEPT-OID] INTEGER, [USEDEPT-No] TEXT, [USEDEPT-Name] TEXT, data_source TEXT);
-- Ledgers (am_*_jour) are WITHOUT ROWID and have no OID column, so that [OID] in the forms' "not exists (select ..
-- from am_x_jour ...)" filters refers to the row of the pick list.
-- Scrap ledger: one row per scrapped asset, fed by the approval of scrap applications; data_status 1 = active,
-- status 100 = approved, finished 1 = closed, biz_status = disposal progress, is_disposal 1 = disposal result entered.
CREATE TABLE am_scrap_jour (data_id INTEGER PRIMARY KEY, asset_id INTEGER, ANLN1 TEXT, ANLN2 TEXT, TXT50 TEXT, TXA50 TEXT,
  [kostl-No] TEXT, [kostl-Name] TEXT, HERST TEXT, AKTIV TEXT, NDJAR INTEGER, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, jz NUMERIC,
  zcjz NUMERIC, zcje NUMERIC, zcyzj NUMERIC, bfjz NUMERIC, bf_zcljzj NUMERIC, bf_jz NUMERIC, bf_zcjz NUMERIC, bf_zcje NUMERIC,
  bf_yzj NUMERIC, sl NUMERIC, [USEDEPT-OID] INTEGER, [USEDEPT-No] TEXT, [USEDEPT-Name] TEXT, [GSBER-OID] INTEGER, bfyy TEXT,
  bxlpse NUMERIC, bf_part TEXT, [appraisal_book-OID] INTEGER, [appraisal_book-No] TEXT, scrap_doc_no TEXT, approve_date TEXT,
  data_status INTEGER, status INTEGER, finished INTEGER, biz_status INTEGER, self_approve INTEGER, is_disposal INTEGER,
  disposal_result TEXT, customer TEXT, revenue NUMERIC, fee NUMERIC, revenue_doc_no TEXT, fee_doc_no TEXT, disposal_date TEXT,
  transact_init TEXT, disposal_package TEXT, hq_scrap_doc_no TEXT, hq_scrap_date TEXT, hq_scrap_archives_no TEXT,
  hq_scrap_archives_name TEXT, hq_scrap_approve_archives_no TEXT, hq_scrap_approve_archives_name TEXT) WITHOUT ROWID;

-- Stock-take results that can be imported into disposal documents (FrmAssetDisposalImport):
-- IMPORTEDNOTEID-OID is the disposal type (9505 scrap, 9504 transfer) the result is to be imported into.
CREATE TABLE AmCheckResult (OID INTEGER PRIMARY KEY, [IMPORTEDNOTEID-OID] INTEGER, check_plan TEXT, check_result TEXT,
  ASSET_ID INTEGER, ANLN1 TEXT, ANLN2 TEXT, TXT50 TEXT, [KOSTL-No] TEXT, [KOSTL-Name] TEXT, TXA50 TEXT, HERST TEXT, AKTIV TEXT,
  NDJAR INTEGER, YSYNX NUMERIC, ZCYZ NUMERIC, ZCLJZJ NUMERIC, JZ NUMERIC, ZCJZ NUMERIC, ZCJE NUMERIC, YZJ NUMERIC,
  [CurrUseDept-OID] INTEGER, [GSBER-OID] INTEGER, sl NUMERIC, equi_id INTEGER, equi_no TEXT, equi_name TEXT);
-- Data collection batches (disposal_type as above) and their records.
CREATE TABLE AmDataCollect (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, collect_date TEXT, disposal_type INTEGER);
CREATE TABLE AmDataCollectItem (OID INTEGER PRIMARY KEY, [collect-OID] INTEGER, [equi-OID] INTEGER, [equi-No] TEXT, [equi-Name] TEXT,
  [asset-OID] INTEGER, [asset-No] TEXT, [asset-Name] TEXT, [asset-No2] TEXT, [kostl-No] TEXT, [kostl-Name] TEXT, [asset-TXA50] TEXT,
  [asset-HERST] TEXT, [asset-AKTIV] TEXT, [asset-NDJAR] TEXT, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC,
  ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, [UseDept-OID] INTEGER, [GSBER-OID] INTEGER, sl NUMERIC);
-- File dialog filters of the attachment kinds (AssetMgr.GetFileType).
CREATE TABLE AmFileType (OID INTEGER PRIMARY KEY, obj_type TEXT, Name TEXT, file_filter TEXT);
INSERT INTO AmFileType (obj_type, Name, file_filter) VALUES
  ('asset', '资产照片', '图片文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp'),
  ('doc', '审批文件', '文档(*.pdf;*.doc;*.docx;*.xls;*.xlsx)|*.pdf;*.doc;*.docx;*.xls;*.xlsx'),
  ('appraisal', '鉴定报告', '文档(*.pdf;*.doc;*.docx)|*.pdf;*.doc;*.docx|图片文件(*.jpg;*.png)|*.jpg;*.png');
-- Employee entry requests (FrmAmAddEmployee), their function authorisations, and the roles and functions they pick.
CREATE TABLE AmAddEmployee (OID INTEGER PRIMARY KEY, empno TEXT, empname TEXT, SAPNo TEXT, [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT,
  [userrole-No] TEXT, reason TEXT, CREATE_SAPDATA TEXT, isused TEXT, isinitpass TEXT, empno2 TEXT, empname2 TEXT, SAPNo2 TEXT,
  [dept2-OID] INTEGER, [dept2-No] TEXT, [dept2-Name] TEXT, [userrole2-OID] INTEGER, [userrole2-No] TEXT, [userrole2-Name] TEXT,
  [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, app_date TEXT, status INTEGER,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT);
CREATE TABLE AmAddEmployeeFunc (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, [Func-OID] INTEGER, [Func-No] TEXT, [Func-Name] TEXT, Authed TEXT);
CREATE TABLE SysRole (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT);
CREATE TABLE SysFunction (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT);
-- Donations and clear-ups (FrmAmDonateDoc, FrmAmDonateJour, FrmAmClearupDoc).
CREATE TABLE AmDonateDoc (OID INTEGER PRIMARY KEY, No TEXT, note TEXT, [bukrs_id-OID] INTEGER, [bukrs_id-No] TEXT, [bukrs_id-Name] TEXT,
  [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT,
  [creation_init-Name] TEXT, creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT,
  status INTEGER);
CREATE TABLE AmDonateDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT,
  ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, [asset_USEDEPT_OID-OID] INTEGER,
  [asset_USEDEPT_OID-No] TEXT, [asset_USEDEPT_OID-Name] TEXT, sl NUMERIC, jzyy TEXT, jour_id INTEGER);
-- Donation ledger: one row per donated asset, fed by the approval of donation applications; data_status 1 = open,
-- status 100 = approved (101 = approved in part), finished 1 = donation carried out. [asset-OID] mirrors asset_id.
-- The ledgers have no rowid, so that an [OID] in a filter's subquery over them names the outer pick-list row.
CREATE TABLE am_donate_jour (data_id INTEGER PRIMARY KEY, asset_id INTEGER, [asset-OID] INTEGER GENERATED ALWAYS AS (asset_id),
  [asset-No] TEXT, [asset-ANLN2] TEXT, [asset-Name] TEXT, asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT,
  asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC,
  zmje NUMERIC, zcyzj NUMERIC, sl NUMERIC, [asset_USEDEPT_OID-OID] INTEGER, [asset_USEDEPT_OID-No] TEXT, [asset_USEDEPT_OID-Name] TEXT,
  jzyy TEXT, donee TEXT, donate_doc_no TEXT, data_status INTEGER, status INTEGER, finished INTEGER) WITHOUT ROWID;
CREATE TABLE AmClearupDoc (OID INTEGER PRIMARY KEY, No TEXT, note TEXT, [bukrs_id-OID] INTEGER, [bukrs_id-No] TEXT, [bukrs_id-Name] TEXT,
  [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT, [applicant-OID] INTEGER, [applicant-No] TEXT, [applicant-Name] TEXT, app_date TEXT,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT, [modi_init-OID] INTEGER,
  [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmClearupDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, [asset-OID] INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_TXA50 TEXT, sl NUMERIC, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT, asset_HERST TEXT, [asset_type-OID] INTEGER,
  [asset_type-No] TEXT, [asset_type-Name] TEXT, asset_class TEXT, use_start_date TEXT, use_end_date TEXT, place TEXT, zcyz NUMERIC,
  zcjz NUMERIC, [asset_USEDEPT_OID-OID] INTEGER, [asset_USEDEPT_OID-No] TEXT, [asset_USEDEPT_OID-Name] TEXT, AKTIV TEXT, NDJAR INTEGER,
  used_years NUMERIC, jzzb NUMERIC, clearup_charge NUMERIC, withholding NUMERIC, mark TEXT, suggest_price NUMERIC, evaluate_price NUMERIC,
  dispose_price NUMERIC, customer TEXT, dispose_mark TEXT, evaluate_date TEXT, evaluate_org TEXT, evaluated TEXT, evaluate_desc TEXT,
  asset_attr TEXT, completed TEXT, jour_id INTEGER);
-- Clear-up ledger: one row per asset being cleared up (data_status 1 = open, status 100 = approved, 101 = approved in
-- part, finished 1 = cleared up), with the clear-up's charges, valuation and sale.
CREATE TABLE am_clearup_jour (data_id INTEGER PRIMARY KEY, asset_id INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_TXA50 TEXT, sl NUMERIC, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT, asset_HERST TEXT, [asset_type-OID] INTEGER,
  [asset_type-No] TEXT, [asset_type-Name] TEXT, asset_class TEXT, use_start_date TEXT, use_end_date TEXT, place TEXT, zcyz NUMERIC,
  zcjz NUMERIC, [asset_USEDEPT_OID-OID] INTEGER, [asset_USEDEPT_OID-No] TEXT, [asset_USEDEPT_OID-Name] TEXT, AKTIV TEXT, NDJAR INTEGER,
  used_years NUMERIC, jzzb NUMERIC, clearup_charge NUMERIC, withholding NUMERIC, mark TEXT, suggest_price NUMERIC, evaluate_price NUMERIC,
  dispose_price NUMERIC, customer TEXT, dispose_mark TEXT, evaluate_date TEXT, evaluate_org TEXT, evaluated TEXT, evaluate_desc TEXT,
  asset_attr TEXT, completed TEXT, data_status INTEGER, status INTEGER, finished INTEGER) WITHOUT ROWID;

-- Scrap applications (FrmAmScrapDoc, FrmLinkEqui): the equipment of a scrap application and its assets, one row per
-- equipment and asset; equi_bfjz = the equipment's scrap value, asset_bfjz = the asset's share of it.
CREATE TABLE AmScrapDocLinkEqui (OID INTEGER PRIMARY KEY, doc_id INTEGER, [equi-OID] INTEGER, [equi-No] TEXT, [equi-Name] TEXT,
  equi_bfjz NUMERIC, [asset-OID] INTEGER, [asset-No] TEXT, [asset-Name] TEXT, [asset-ANLN2] TEXT, [asset-cost_center-No] TEXT,
  [asset-cost_center-Name] TEXT, [asset-TXA50] TEXT, [asset-HERST] TEXT, [asset-AKTIV] TEXT, [asset-NDJAR] TEXT, [asset-YSYNX] NUMERIC,
  [asset-ZCYZ] NUMERIC, [asset-ZCLJZJ] NUMERIC, [asset-JZ] NUMERIC, [asset-ZCJZ] NUMERIC, [asset-ZCJE] NUMERIC, [asset-ZCYZJ] NUMERIC,
  [asset-USEDEPT-OID] INTEGER, [asset-GSBER-OID] INTEGER, [asset-SL] NUMERIC, asset_bfjz NUMERIC);

-- Single-asset scrap applications (FrmAmScrapDoc2): the asset on the card.
CREATE TABLE AmScrapDoc2 (OID INTEGER PRIMARY KEY, No TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, applicant TEXT,
  app_date TEXT, [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_kostlv_center_No TEXT, asset_kostlv_center_Name TEXT, asset_TXA50 TEXT,
  asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC,
  zcyzj NUMERIC, asset_USEDEPT_OID INTEGER, asset_GSBER_OID INTEGER, sl NUMERIC, bfyy TEXT, bxlpse NUMERIC, jour_id INTEGER, bf_jour_id INTEGER,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);

-- HQ scrap summaries (FrmAmHqScrapDoc) and their scrap ledger rows.
CREATE TABLE AmHqScrapDoc (OID INTEGER PRIMARY KEY, No TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, app_date TEXT,
  [GSBER-OID] INTEGER, [GSBER-No] TEXT, [GSBER-Name] TEXT, [bukrs-OID] INTEGER, [bukrs-No] TEXT, [bukrs-Name] TEXT, note TEXT,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmHqScrapDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, jour_id INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT,
  asset_Name TEXT, asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT,
  asset_NDJAR TEXT, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, bfyy TEXT,
  bxlpse NUMERIC, asset_USEDEPT_OID INTEGER, asset_GSBER_OID INTEGER, bf_part TEXT, [appraisal_book-No] TEXT, [appraisal_book-OID] INTEGER,
  sl NUMERIC);

-- Transfers and transfers out (FrmAmFlittingDoc, FrmAmFlittingDoc2, FrmAmFlittingOutDoc, FrmAmFlittingOutDoc2).
CREATE TABLE AmFlittingDoc (OID INTEGER PRIMARY KEY, No TEXT, reason TEXT, note TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT,
  [app_dept-Name] TEXT, applicant TEXT, app_date TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmFlittingDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT,
  ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, asset_USEDEPT_OID INTEGER,
  asset_GSBER_OID INTEGER, sl NUMERIC, jour_id INTEGER, db_jour_id INTEGER, bfyy TEXT);
-- One asset per transfer: sending (1) and receiving (2) department, usage unit (ANLUE), cost and profit centre,
-- receiving management department (KOSTLV2) and target account (zmzm2); attachments in AmFlittingDoc2Attach.
CREATE TABLE AmFlittingDoc2 (OID INTEGER PRIMARY KEY, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT, asset_NDJAR TEXT,
  ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, asset_USEDEPT_OID INTEGER,
  asset_GSBER_OID INTEGER, sl NUMERIC, jour_id INTEGER, db_jour_id INTEGER, bfyy TEXT, [asset_cate-OID] INTEGER, [asset_cate-No] TEXT,
  [asset_cate-Name] TEXT, [dept1-OID] INTEGER, [dept1-No] TEXT, [dept1-Name] TEXT, [dept2-OID] INTEGER, [dept2-No] TEXT, [dept2-Name] TEXT,
  [ANLUE1-OID] INTEGER, [ANLUE1-No] TEXT, [ANLUE1-Name] TEXT, [ANLUE2-OID] INTEGER, [ANLUE2-No] TEXT, [ANLUE2-Name] TEXT,
  [cost_center1-OID] INTEGER, [cost_center1-No] TEXT, [cost_center1-Name] TEXT, [cost_center2-OID] INTEGER, [cost_center2-No] TEXT,
  [cost_center2-Name] TEXT, [profit_center1-No] TEXT, [profit_center2-No] TEXT, [KOSTLV2-OID] INTEGER, [KOSTLV2-No] TEXT, [KOSTLV2-Name] TEXT,
  [zmzm2-OID] INTEGER, [zmzm2-No] TEXT, [zmzm2-Name] TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT,
  [applicant-OID] INTEGER, [applicant-No] TEXT, [applicant-Name] TEXT, app_date TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT,
  [creation_init-Name] TEXT, creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmFlittingDoc2Attach (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, obj_type TEXT, attach_file TEXT, note TEXT, attach_type TEXT,
  history TEXT, is_delete TEXT);
CREATE TABLE AmFlittingOutDoc (OID INTEGER PRIMARY KEY, No TEXT, reason TEXT, [bukrs_id-OID] INTEGER, [bukrs_id-No] TEXT, [bukrs_id-Name] TEXT,
  [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT, [applicant-OID] INTEGER, [applicant-No] TEXT, [applicant-Name] TEXT, app_date TEXT,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmFlittingOutDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, sl NUMERIC, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT,
  asset_HERST TEXT, asset_NDJAR TEXT, asset_AKTIV TEXT, asset_GSBER_OID INTEGER, [asset_USEDEPT_OID-OID] INTEGER, [asset_USEDEPT_OID-No] TEXT,
  [asset_USEDEPT_OID-Name] TEXT, ysynx NUMERIC, zcyz NUMERIC, zcjz NUMERIC, zcljzj NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC,
  evaluate_value NUMERIC, evaluate_org TEXT, evaluate_date TEXT, dispose_earn NUMERIC, dispose_charge NUMERIC, jour_id INTEGER);
CREATE TABLE AmFlittingOutDoc2 (OID INTEGER PRIMARY KEY, No TEXT, [bukrs-OID] INTEGER, [bukrs-No] TEXT, [bukrs-Name] TEXT,
  [dept1-OID] INTEGER, [dept1-No] TEXT, [dept1-Name] TEXT, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, sl NUMERIC, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT,
  asset_HERST TEXT, asset_NDJAR TEXT, asset_AKTIV TEXT, asset_GSBER_OID INTEGER, ysynx NUMERIC, zcyz NUMERIC, zcjz NUMERIC, zcljzj NUMERIC,
  ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC, evaluate_value NUMERIC, evaluate_org TEXT, evaluate_date TEXT, dispose_earn NUMERIC,
  dispose_charge NUMERIC, jour_id INTEGER, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, [applicant-OID] INTEGER,
  [applicant-No] TEXT, [applicant-Name] TEXT, app_date TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
-- Transfer ledger and transfer-out ledger: one row per asset; data_status 1 = active, status 100 = approved,
-- finished 1 = closed. WITHOUT ROWID: no implicit oid column, so an [OID] in a pick list's filter
-- "not exists (select .. from am_x_jour where asset_id = [OID])" is the outer row's.
CREATE TABLE am_flitting_jour (data_id INTEGER PRIMARY KEY, asset_id INTEGER, ANLN1 TEXT, ANLN2 TEXT, TXT50 TEXT, TXA50 TEXT,
  [kostl-No] TEXT, [kostl-Name] TEXT, HERST TEXT, AKTIV TEXT, NDJAR INTEGER, ysynx NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, jz NUMERIC,
  zcjz NUMERIC, zcje NUMERIC, zcyzj NUMERIC, sl NUMERIC, [USEDEPT-OID] INTEGER, [GSBER-OID] INTEGER, bfyy TEXT, flitting_doc_no TEXT,
  data_status INTEGER, status INTEGER, finished INTEGER) WITHOUT ROWID;
CREATE TABLE am_flitting_out_jour (data_id INTEGER PRIMARY KEY, asset_id INTEGER, asset_No TEXT, asset_No2 TEXT, asset_Name TEXT,
  asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, sl NUMERIC, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT,
  asset_HERST TEXT, asset_NDJAR TEXT, asset_AKTIV TEXT, asset_GSBER_OID INTEGER, [asset_USEDEPT_OID-OID] INTEGER, [asset_USEDEPT_OID-No] TEXT,
  [asset_USEDEPT_OID-Name] TEXT, ysynx NUMERIC, zcyz NUMERIC, zcjz NUMERIC, zcljzj NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC,
  evaluate_value NUMERIC, evaluate_org TEXT, evaluate_date TEXT, dispose_earn NUMERIC, dispose_charge NUMERIC, flitting_out_doc_no TEXT,
  data_status INTEGER, status INTEGER, finished INTEGER) WITHOUT ROWID;
-- Simple code lists by category (Category-OID): 98 maps a department segment to a company code, 7 names the
-- company codes (the target account of a transfer).
-- The asset's category (a code of 4 digits or more; 0101-0105 are land, buildings and structures).
ALTER TABLE AMSAP_ANLA ADD COLUMN [CATE-OID] INTEGER;
ALTER TABLE AMSAP_ANLA ADD COLUMN [CATE-No] TEXT;
ALTER TABLE AMSAP_ANLA ADD COLUMN [CATE-Name] TEXT;
CREATE TABLE SimpleNumber (OID INTEGER PRIMARY KEY, [Category-OID] INTEGER, No TEXT, Name TEXT);

-- Disposal summaries / technical appraisal books (FrmAmAppraisalBook) and their items, one per scrap ledger row
-- (bf_item_id = am_scrap_jour.data_id).
CREATE TABLE AssetAppraisalBook (OID INTEGER PRIMARY KEY, No TEXT, asset_name TEXT, ggxh TEXT, zjnx TEXT, bfyy TEXT, zcyz NUMERIC,
  zcjz NUMERIC, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT, app_date TEXT, [bukrs-OID] INTEGER, [bukrs-No] TEXT,
  [bukrs-Name] TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AssetAppraisalBookItem (OID INTEGER PRIMARY KEY, [book-OID] INTEGER, asset_OID INTEGER, asset_No TEXT, asset_No2 TEXT,
  asset_Name TEXT, asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT, asset_AKTIV TEXT,
  asset_NDJAR TEXT, ysynx NUMERIC, zcyz NUMERIC, bfjz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC, zmje NUMERIC, zcyzj NUMERIC,
  bfyy TEXT, bxlpse NUMERIC, sl NUMERIC, bf_item_id INTEGER);
-- Disposal result documents (FrmAmScrapDisposalResultDoc): disposed scrap ledger rows (jour_id = data_id), pl = profit or loss.
CREATE TABLE AmScrapDisposalResultDoc (OID INTEGER PRIMARY KEY, No TEXT, app_date TEXT, note TEXT, [bukrs-OID] INTEGER, [bukrs-No] TEXT,
  [bukrs-Name] TEXT, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, creation_date TEXT,
  [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmScrapDisposalResultDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, jour_id INTEGER, asset_OID INTEGER, asset_No TEXT,
  asset_No2 TEXT, asset_Name TEXT, asset_cost_center_No TEXT, asset_cost_center_Name TEXT, asset_TXA50 TEXT, asset_HERST TEXT,
  asset_AKTIV TEXT, asset_NDJAR TEXT, ysynx NUMERIC, bxlpse NUMERIC, zcyz NUMERIC, zcljzj NUMERIC, zcjz NUMERIC, ytjzzb NUMERIC,
  zmje NUMERIC, zcyzj NUMERIC, sl NUMERIC, customer TEXT, revenue NUMERIC, fee NUMERIC, pl NUMERIC, disposal_date TEXT, transact_init TEXT,
  hq_scrap_doc_no TEXT, hq_scrap_doc_date TEXT, hq_scrap_archives_no TEXT, hq_scrap_archives_name TEXT,
  hq_scrap_approve_archives_no TEXT, hq_scrap_approve_archives_name TEXT, scrap_approve_date TEXT, self_approve INTEGER, bf_part TEXT,
  [appraisal_book-OID] INTEGER, [appraisal_book-No] TEXT);
-- Disposal applications (FrmAmDisposeDoc) with the asset's equipment (history 1 = on file before, is_delete 1 = to be removed)
-- and attachments (obj_type = kind, see AmFileType).
CREATE TABLE AmDisposeDoc (OID INTEGER PRIMARY KEY, No TEXT, [asset-OID] INTEGER, asset_No TEXT, asset_No2 TEXT, [asset-Name] TEXT,
  [handeltype-OID] INTEGER, [handeltype-Name] TEXT, reason TEXT, yjczsy NUMERIC, yjczfy NUMERIC, jsy NUMERIC, [app_dept-OID] INTEGER,
  [app_dept-No] TEXT, [app_dept-Name] TEXT, [applicant-OID] INTEGER, [applicant-No] TEXT, [applicant-Name] TEXT, app_date TEXT,
  [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT, create_date TEXT, [modi_init-OID] INTEGER,
  [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AmDisposeDocEqui (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, history TEXT, is_delete TEXT, equiname TEXT, [mu-OID] INTEGER,
  [mu-No] TEXT, [mu-Name] TEXT, spec TEXT, equi_desc TEXT, qty NUMERIC, note TEXT);
CREATE TABLE AmDisposeDocAttach (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, history TEXT, is_delete TEXT, attach_type TEXT, obj_type TEXT,
  file_path TEXT, note TEXT);
-- Equipment on file per asset.
CREATE TABLE AssetEquipment (OID INTEGER PRIMARY KEY, [asset-OID] INTEGER, equiname TEXT, [mu-OID] INTEGER, [mu-No] TEXT, [mu-Name] TEXT,
  spec TEXT, equi_desc TEXT, note TEXT, is_delete INTEGER);
-- Disposal types: business_condition "Field(v1,v2);..." lists the asset master values (first character) a type allows.
CREATE TABLE AmDisposeType (OID INTEGER PRIMARY KEY, [business_type-OID] INTEGER, [business_type-No] TEXT, [business_type-Name] TEXT,
  business_condition TEXT);

-- Asset status and information changes, label print requests (FrmAssetStatusChangeDoc, FrmAssetLabelPrintDoc,
-- FrmAssetLabelPrintDoc2). The asset master gains its asset class as a reference (ANLKL-*) and the stock-take flag XINVM (X / blank).
ALTER TABLE AMSAP_ANLA ADD COLUMN [ANLKL-OID] INTEGER;
ALTER TABLE AMSAP_ANLA ADD COLUMN [ANLKL-No] TEXT;
ALTER TABLE AMSAP_ANLA ADD COLUMN [ANLKL-Name] TEXT;
ALTER TABLE AMSAP_ANLA ADD COLUMN XINVM TEXT;
-- Small dictionaries of the masters' reference fields: dict ANLKL asset classes, ORD43 asset states.
CREATE TABLE AmDict (OID INTEGER PRIMARY KEY, dict TEXT, No TEXT, Name TEXT);
CREATE TABLE AssetStatusChangeDoc (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, doc_type TEXT, [dept-OID] INTEGER, [dept-No] TEXT,
  [dept-Name] TEXT, [bukrs-OID] INTEGER, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AssetStatusChangeDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, [asset-OID] INTEGER, [asset-No] TEXT,
  [asset-ANLN2] TEXT, OLD_NAME TEXT, [OLD_STATUS-OID] INTEGER, [OLD_STATUS-No] TEXT, [OLD_STATUS-Name] TEXT, [NEW_STATUS-OID] INTEGER,
  [NEW_STATUS-No] TEXT, [NEW_STATUS-Name] TEXT, OLD_TXA50 TEXT, OLD_ANLHTXT TEXT, OLD_MENGE NUMERIC, [OLD_MEINS-OID] INTEGER,
  [OLD_MEINS-Name] TEXT, [OLD_GDLGRP-OID] INTEGER, [OLD_GDLGRP-No] TEXT, [OLD_GDLGRP-Name] TEXT, [OLD_ORD41-OID] INTEGER,
  [OLD_ORD41-No] TEXT, [OLD_ORD41-Name] TEXT, [OLD_USEDEPT-OID] INTEGER, [OLD_USEDEPT-No] TEXT, [OLD_USEDEPT-Name] TEXT,
  OLD_KFZKZ TEXT, [OLD_KOSTL-OID] INTEGER, [OLD_KOSTL-No] TEXT, [OLD_KOSTL-Name] TEXT);
-- Information changes: doc_type a = assets, e = equipment; one item per record and field (codes of XiMapABMToXi).
CREATE TABLE AssetInfoChangeDoc (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, doc_type TEXT, [dept-OID] INTEGER, [dept-No] TEXT,
  [dept-Name] TEXT, [bukrs-OID] INTEGER, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AssetInfoChangeDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, data_id INTEGER, data_no TEXT, data_no2 TEXT,
  data_name TEXT, field_name TEXT, field_no TEXT, isobj TEXT, field_value TEXT, new_field_value TEXT, note TEXT);
-- Barcodes of assets and their equipment; CHECKBARCODE '0' = no stock-take barcode yet.
CREATE TABLE AmBarcode (OID INTEGER PRIMARY KEY, CHECKBARCODE TEXT, BARCODE TEXT, [asset-OID] INTEGER, [equi-OID] INTEGER,
  EQUI_BARCODE TEXT);
CREATE TABLE AssetLabelPrintDoc (OID INTEGER PRIMARY KEY, No TEXT, doc_type TEXT, reason TEXT, [dept-OID] INTEGER, [dept-No] TEXT,
  [dept-Name] TEXT, app_date TEXT, [bukrs-OID] INTEGER, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
CREATE TABLE AssetLabelPrintDocItem (OID INTEGER PRIMARY KEY, [doc-OID] INTEGER, checkbarcode TEXT, [asset-OID] INTEGER,
  [asset-No] TEXT, [asset-ANLN2] TEXT, [asset-Name] TEXT, asset_barcode TEXT, [equi-OID] INTEGER, [equi-No] TEXT, [equi-Name] TEXT,
  equi_barcode TEXT, [kostl-OID] INTEGER, [kostl-No] TEXT, [kostl-Name] TEXT, [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT);
CREATE TABLE AssetLabelPrintDoc2 (OID INTEGER PRIMARY KEY, No TEXT, reason TEXT, checkbarcode TEXT, [asset-OID] INTEGER, [asset-No] TEXT,
  [asset-ANLN2] TEXT, [asset-Name] TEXT, asset_barcode TEXT, [equi-OID] INTEGER, [equi-No] TEXT, [equi-Name] TEXT, equi_barcode TEXT,
  [kostl-OID] INTEGER, [kostl-No] TEXT, [kostl-Name] TEXT, [app_dept-OID] INTEGER, [app_dept-No] TEXT, [app_dept-Name] TEXT,
  app_date TEXT, [bukrs-OID] INTEGER, [creation_init-OID] INTEGER, [creation_init-No] TEXT, [creation_init-Name] TEXT,
  creation_date TEXT, [modi_init-OID] INTEGER, [modi_init-No] TEXT, [modi_init-Name] TEXT, modi_date TEXT, status INTEGER);
