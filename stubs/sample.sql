-- Sample data for trying the program from the start command (tests make their own rows).
-- User "admin", password "admin123"; session 2026-2027.
INSERT INTO TELRONO_USER VALUES ('admin', 'admin123', 'Admin', 'AYUR HEALTH');
INSERT INTO TELRONO_ORGANIZATION VALUES ('AYUR HEALTH SHOP', 'T');
INSERT INTO TELRONO_FIRM VALUES ('AYUR HEALTH SHOP'), ('AYUR HEALTH CLINIC');
INSERT INTO TELRONO_STATUS VALUES ('BOOKED'), ('CANCEL'), ('CONFIRM'), ('PENDING'), ('RETURN');
INSERT INTO TELRONO_PATEINT (PateintId, PateintName, PateintCO, MobileNo, Address, PinCode, Post, Tehsil, District, State, Medicine) VALUES
 ('P1', 'RAM KUMAR', 'S/O SHYAM', '9876500001', '12 MG ROAD', '302001', 'JAIPUR GPO', 'JAIPUR', 'JAIPUR', 'RAJASTHAN', 'KIT A'),
 ('P2', 'SITA DEVI', 'W/O MOHAN', '9876500002', '4 LAKE VIEW', '110001', 'NEW DELHI GPO', 'NEW DELHI', 'NEW DELHI', 'DELHI', 'KIT B');
INSERT INTO TELRONO_ORDER (OrderId, PateintId, Address, Address2, PinCode, Post, Tehsil, District, State, Medicine, ORDERNOTE, Amount, Time, BookedDate, BookedBy, BookedStatus, PAYMENTTYPE, POSTBY, Barcode, Payment, CRemark) VALUES
 ('AB9', 'P1', '12 MG ROAD', 'NEAR TEMPLE', '302001', 'JAIPUR GPO', 'JAIPUR', 'JAIPUR', 'RAJASTHAN', 'KIT A', '1 MONTH', 1120, '1', CURRENT_DATE, 'admin', 'CONFIRM', 'VPP', 'POST', 'EV123IN', '', ''),
 ('AB10', 'P2', '4 LAKE VIEW', '', '110001', 'NEW DELHI GPO', 'NEW DELHI', 'NEW DELHI', 'DELHI', 'KIT B', '2 MONTHS', 1000, '1', CURRENT_DATE, 'admin', 'CONFIRM', 'VPP', 'SPEED POST', 'EV124IN', '', ''),
 ('AB11', 'P2', '4 LAKE VIEW', '', '110001', 'NEW DELHI GPO', 'NEW DELHI', 'NEW DELHI', 'DELHI', 'KIT B', '', 1500, '1', CURRENT_DATE, 'admin', 'RETURN', 'PREPAID', 'COURIER', 'EV125IN', '1500', ''),
 ('AB12', 'P1', '12 MG ROAD', '', '302001', 'JAIPUR GPO', 'JAIPUR', 'JAIPUR', 'RAJASTHAN', 'KIT A', '', 800, '1', CURRENT_DATE, 'admin', 'BOOKED', 'VPP', 'POST', '', '', ''),
 ('AB13', 'P1', '12 MG ROAD', '', '302001', 'JAIPUR GPO', 'JAIPUR', 'JAIPUR', 'RAJASTHAN', 'OIL', '', 500, '1', CURRENT_DATE, 'admin', 'CONFIRM', 'PREPAID', 'COURIER', 'EV126IN', '', '');
INSERT INTO TELRONO_PRODUCTMASTER VALUES ('AYUR KIT A', 'KIT A', 'GST12', '3004', 'BOX'), ('AYUR KIT B', 'KIT B', 'GST18', '3004', 'BOX'),
 ('AYUR OIL', 'OIL', 'GST5', '3003', 'BTL');
-- GST12: inclusive single rate; GST18: 9 + 9 "On Tax" (SGST row 5 linked from the CGST row); GST5: extra
-- (tax on top of the price); the IGST rows for other states.
INSERT INTO TELRONO_TAXSTRUCTURE VALUES
 (1, 'GST12', 'G12', 'On Value', '0', 12, 'Inclusive', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (2, 'IGST12', 'I12', 'On Value', '0', 12, 'Inclusive', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (3, 'GST18', 'G18', 'On Tax', '5', 9, 'Inclusive', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (4, 'IGST18', 'I18', 'On Value', '0', 18, 'Inclusive', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (5, 'SGST9', 'S9', 'On Value', '0', 9, 'Inclusive', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (6, 'GST5', 'G5', 'On Value', '0', 5, 'Extra', 'Percentage', 'T-Taxable', 'N', 'Active'),
 (7, 'IGST5', 'I5', 'On Value', '0', 5, 'Extra', 'Percentage', 'T-Taxable', 'N', 'Active');
INSERT INTO TELRONO_ROUNDOFF VALUES (0.5, 1, 'Round', 'Round');
INSERT INTO TELRONO_HEADERFOOTER VALUES ('AYUR HEALTH SHOP', 'AYUR HEALTH', 'AYUR HEALTH SHOP, JAIPUR', 'THANK YOU', 'RAJASTHAN');
INSERT INTO TELRONO_DEFAULTMSG VALUES ('1', 'DISPATCH');
INSERT INTO TELRONO_BILLSERIES VALUES ('Bill', '2026-2027', 'AYUR HEALTH SHOP', 'AYUR HEALTH', 'B', 1);
