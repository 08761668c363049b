-- TORNEVAN technical data (005 TORNEVANTechnicalDataBuilder): schema and rows. Built into bin/App_Data/tornevan.db with
--   sqlite3 bin/App_Data/tornevan.db < TORDALIO.TORNEVAN.TechnicalDataBuilder/App_Data/tornevan.sql
BEGIN TRANSACTION;

-- rows of the technical-data table: attributeToken = column of a td_ table; headline and token are tokens of tordalio.sql
CREATE TABLE tableTemplate ("table" TEXT, attributeToken TEXT, attributeHeadline TEXT, isToken TEXT, attributeUnit TEXT, attributeValue1 TEXT, attributeValue2 TEXT, attributeValue3 TEXT);
INSERT INTO tableTemplate ("table", attributeToken, attributeHeadline, isToken, attributeUnit, attributeValue1, attributeValue2, attributeValue3) VALUES
('td_TORNEVAN', 'TORNEVAN_TORNEVAN', 'TORNEVAN_Head_Package', 'no', '', NULL, NULL, NULL),
('td_TORNEVAN', 'TORNEVAN_Weight', 'TORNEVAN_Head_Package', 'no', 'kg', NULL, NULL, NULL),
('td_TORNEVANFrame', 'TORNEVAN_Frame_Length', 'TORNEVAN_Head_Package', 'no', 'mm', NULL, NULL, NULL),
('td_TORNEVANFrame', 'TORNEVAN_Frame_Width', 'TORNEVAN_Head_Package', 'no', 'mm', NULL, NULL, NULL),
('td_TORNEVANFrame', 'TORNEVAN_Frame_Height', 'TORNEVAN_Head_Package', 'no', 'mm', NULL, NULL, NULL),
('td_Compressor', 'TORNEVAN_Compressor_Model', 'TORNEVAN_Head_Compressor', 'no', '', NULL, NULL, NULL),
('td_Compressor', 'TORNEVAN_Compressor_Displacement', 'TORNEVAN_Head_Compressor', 'no', 'm³/h', NULL, NULL, NULL),
('td_Compressor', 'TORNEVAN_Compressor_Design', 'TORNEVAN_Head_Compressor', 'yes', '', NULL, NULL, NULL),
('td_motor', 'TORNEVAN_Motor_Typ', 'TORNEVAN_Head_Motor', 'no', '', NULL, NULL, NULL),
('td_motor', 'TORNEVAN_Motor_MaxPower', 'TORNEVAN_Head_Motor', 'no', 'kW', NULL, NULL, NULL),
('td_motor', 'TORNEVAN_Motor_MaxFrequency', 'TORNEVAN_Head_Motor', 'no', 'Hz', NULL, NULL, NULL),
('td_motor', 'TORNEVAN_Motor_Weight', 'TORNEVAN_Head_Motor', 'no', 'kg', NULL, NULL, NULL),
('td_Softstarter', 'TORNEVAN_SoftS_Typ', 'TORNEVAN_Head_Starter', 'no', '', NULL, NULL, NULL),
('td_Inverter', 'TORNEVAN_FI_Typ', 'TORNEVAN_Head_Starter', 'no', '', NULL, NULL, NULL),
('td_OilSeparator', 'TORNEVAN_Oil_Separator', 'TORNEVAN_Head_Oil_Separator', 'no', '', NULL, NULL, NULL),
('td_OilSeparator', 'TORNEVAN_OilSep_Volume', 'TORNEVAN_Head_Oil_Separator', 'no', 'dm³', NULL, NULL, NULL),
('td_OilCooler', 'TORNEVAN_OilCooler_Model', 'TORNEVAN_Head_Oil_Cooler', 'no', '', NULL, NULL, NULL),
('td_OilCooler', 'TORNEVAN_OilCooler_Weight', 'TORNEVAN_Head_Oil_Cooler', 'no', 'kg', NULL, NULL, NULL),
('td_PowerFrequency', 'TORNEVAN_Power_Frequency', 'TORNEVAN_Head_Power', 'no', 'Hz', NULL, NULL, NULL),
('td_PowerFrequency', 'TORNEVAN_Power_Voltage', 'TORNEVAN_Head_Power', 'no', 'V', NULL, NULL, NULL);

-- packages (names in upper case)
CREATE TABLE td_TORNEVAN (TORNEVAN_TORNEVAN TEXT, TORNEVAN_TORNEVANFrameID INTEGER, TORNEVAN_Weight REAL);
INSERT INTO td_TORNEVAN (TORNEVAN_TORNEVAN, TORNEVAN_TORNEVANFrameID, TORNEVAN_Weight) VALUES
('OSKA8571-K', 1, 2142.0),
('OSKA95103-K', 2, 2760.0),
('OSNA95103-K', 3, 2760.0);

-- frames per package frame id and oil separator
CREATE TABLE td_TORNEVANFrame (TORNEVAN_TORNEVANFrameID INTEGER, TORNEVAN_Oil_Separator TEXT, TORNEVAN_Frame_Length REAL, TORNEVAN_Frame_Width REAL, TORNEVAN_Frame_Height REAL);
INSERT INTO td_TORNEVANFrame (TORNEVAN_TORNEVANFrameID, TORNEVAN_Oil_Separator, TORNEVAN_Frame_Length, TORNEVAN_Frame_Width, TORNEVAN_Frame_Height) VALUES
(1, 'OAHC65051A', 3028.0, 1307.0, 2007.0),
(1, 'OAHC80051A', 3028.0, 1307.0, 2007.0),
(1, 'OAHC100051A', 3028.0, 1307.0, 2007.0),
(2, 'OAHC65051A', 3440.0, 1410.0, 2110.0),
(2, 'OAHC80051A', 3440.0, 1410.0, 2110.0),
(2, 'OAHC100051A', 3440.0, 1410.0, 2110.0),
(3, 'OAHC65051A', 3440.0, 1410.0, 2110.0),
(3, 'OAHC80051A', 3440.0, 1410.0, 2110.0),
(3, 'OAHC100051A', 3440.0, 1410.0, 2110.0);

CREATE TABLE td_OilSeparator (TORNEVAN_Oil_Separator TEXT, TORNEVAN_OilSep_Volume REAL);
INSERT INTO td_OilSeparator (TORNEVAN_Oil_Separator, TORNEVAN_OilSep_Volume) VALUES
('OAHC65051A', 160.0),
('OAHC80051A', 320.0),
('OAHC100051A', 600.0);

CREATE TABLE td_OilCooler (TORNEVAN_OilCooler_Model TEXT, TORNEVAN_OilCooler_Weight REAL);
INSERT INTO td_OilCooler (TORNEVAN_OilCooler_Model, TORNEVAN_OilCooler_Weight) VALUES
('3HH-78/3/1', 60.0),
('3HH-116/3/1', 70.0),
('3HH-168/3/1', 85.0),
('3HH-222/3/1', 100.0);

CREATE TABLE td_Compressor (TORNEVAN_Compressor_Model TEXT, TORNEVAN_Compressor_Displacement REAL, TORNEVAN_Compressor_Design TEXT);
INSERT INTO td_Compressor (TORNEVAN_Compressor_Model, TORNEVAN_Compressor_Displacement, TORNEVAN_Compressor_Design) VALUES
('OSKA8571', 535.0, 'TORNEVAN_Design_OpenScrew'),
('OSKA8571-K', 535.0, 'TORNEVAN_Design_OpenScrew'),
('OSKA95103', 1050.0, 'TORNEVAN_Design_OpenScrew'),
('OSKA95103-K', 1050.0, 'TORNEVAN_Design_OpenScrew'),
('OSNA95103', 1050.0, 'TORNEVAN_Design_OpenScrew'),
('OSNA95103-K', 1050.0, 'TORNEVAN_Design_OpenScrew');

-- motors by power (kW) and max. frequency (Hz)
CREATE TABLE td_motor (TORNEVAN_Motor_Typ TEXT, TORNEVAN_Motor_MaxPower INTEGER, TORNEVAN_Motor_MaxFrequency INTEGER, TORNEVAN_Motor_Weight REAL);
INSERT INTO td_motor (TORNEVAN_Motor_Typ, TORNEVAN_Motor_MaxPower, TORNEVAN_Motor_MaxFrequency, TORNEVAN_Motor_Weight) VALUES
('M55-50', 55, 50, 381.0),
('M55-60', 55, 60, 381.0),
('M55-70', 55, 70, 401.0),
('M63-50', 63, 50, 414.6),
('M63-60', 63, 60, 414.6),
('M63-70', 63, 70, 434.6),
('M75-50', 75, 50, 465.0),
('M75-60', 75, 60, 465.0),
('M75-70', 75, 70, 485.0),
('M86-50', 86, 50, 511.2),
('M86-60', 86, 60, 511.2),
('M86-70', 86, 70, 531.2),
('M90-50', 90, 50, 528.0),
('M90-60', 90, 60, 528.0),
('M90-70', 90, 70, 548.0),
('M103-50', 103, 50, 582.6),
('M103-60', 103, 60, 582.6),
('M103-70', 103, 70, 602.6),
('M110-50', 110, 50, 612.0),
('M110-60', 110, 60, 612.0),
('M110-70', 110, 70, 632.0),
('M126-50', 126, 50, 679.2),
('M126-60', 126, 60, 679.2),
('M126-70', 126, 70, 699.2),
('M132-50', 132, 50, 704.4),
('M132-60', 132, 60, 704.4),
('M132-70', 132, 70, 724.4),
('M151-50', 151, 50, 784.2),
('M151-60', 151, 60, 784.2),
('M151-70', 151, 70, 804.2),
('M160-50', 160, 50, 822.0),
('M160-60', 160, 60, 822.0),
('M160-70', 160, 70, 842.0),
('M184-50', 184, 50, 922.8),
('M184-60', 184, 60, 922.8),
('M184-70', 184, 70, 942.8),
('M200-50', 200, 50, 990.0),
('M200-60', 200, 60, 990.0),
('M200-70', 200, 70, 1010.0),
('M230-50', 230, 50, 1111.8),
('M230-60', 230, 60, 1111.8),
('M230-70', 230, 70, 1131.8),
('M250-50', 250, 50, 1200.0),
('M250-60', 250, 60, 1200.0),
('M250-70', 250, 70, 1220.0),
('M287-50', 287, 50, 1355.4),
('M287-60', 287, 60, 1355.4),
('M287-70', 287, 70, 1375.4),
('M315-50', 315, 50, 1473.0),
('M315-60', 315, 60, 1473.0),
('M315-70', 315, 70, 1493.0),
('M355-50', 355, 50, 1641.0),
('M355-60', 355, 60, 1641.0),
('M355-70', 355, 70, 1661.0),
('M362-50', 362, 50, 1670.4),
('M362-60', 362, 60, 1670.4),
('M362-70', 362, 70, 1690.4),
('M408-50', 408, 50, 1863.6),
('M408-60', 408, 60, 1863.6),
('M408-70', 408, 70, 1883.6);

-- soft starter of a fixed-speed motor
CREATE TABLE motor2SoftStarter (TORNEVAN_Motor_Typ TEXT, TORNEVAN_SoftS_Typ TEXT);
INSERT INTO motor2SoftStarter (TORNEVAN_Motor_Typ, TORNEVAN_SoftS_Typ) VALUES
('M55-50', 'SS-55'),
('M55-60', 'SS-55'),
('M63-50', 'SS-63'),
('M63-60', 'SS-63'),
('M75-50', 'SS-75'),
('M75-60', 'SS-75'),
('M86-50', 'SS-86'),
('M86-60', 'SS-86'),
('M90-50', 'SS-90'),
('M90-60', 'SS-90'),
('M103-50', 'SS-103'),
('M103-60', 'SS-103'),
('M110-50', 'SS-110'),
('M110-60', 'SS-110'),
('M126-50', 'SS-126'),
('M126-60', 'SS-126'),
('M132-50', 'SS-132'),
('M132-60', 'SS-132'),
('M151-50', 'SS-151'),
('M151-60', 'SS-151'),
('M160-50', 'SS-160'),
('M160-60', 'SS-160'),
('M184-50', 'SS-184'),
('M184-60', 'SS-184'),
('M200-50', 'SS-200'),
('M200-60', 'SS-200'),
('M230-50', 'SS-230'),
('M230-60', 'SS-230'),
('M250-50', 'SS-250'),
('M250-60', 'SS-250'),
('M287-50', 'SS-287'),
('M287-60', 'SS-287'),
('M315-50', 'SS-315'),
('M315-60', 'SS-315'),
('M355-50', 'SS-355'),
('M355-60', 'SS-355'),
('M362-50', 'SS-362'),
('M362-60', 'SS-362'),
('M408-50', 'SS-408'),
('M408-60', 'SS-408');

CREATE TABLE td_Softstarter (TORNEVAN_SoftS_Typ TEXT);
INSERT INTO td_Softstarter (TORNEVAN_SoftS_Typ) VALUES
('SS-55'),
('SS-63'),
('SS-75'),
('SS-86'),
('SS-90'),
('SS-103'),
('SS-110'),
('SS-126'),
('SS-132'),
('SS-151'),
('SS-160'),
('SS-184'),
('SS-200'),
('SS-230'),
('SS-250'),
('SS-287'),
('SS-315'),
('SS-355'),
('SS-362'),
('SS-408');

-- frequency inverter of a motor
CREATE TABLE motor2Inverter (TORNEVAN_Motor_Typ TEXT, TORNEVAN_FI_Typ TEXT);
INSERT INTO motor2Inverter (TORNEVAN_Motor_Typ, TORNEVAN_FI_Typ) VALUES
('M55-50', 'FI-55'),
('M55-60', 'FI-55'),
('M55-70', 'FI-55'),
('M63-50', 'FI-63'),
('M63-60', 'FI-63'),
('M63-70', 'FI-63'),
('M75-50', 'FI-75'),
('M75-60', 'FI-75'),
('M75-70', 'FI-75'),
('M86-50', 'FI-86'),
('M86-60', 'FI-86'),
('M86-70', 'FI-86'),
('M90-50', 'FI-90'),
('M90-60', 'FI-90'),
('M90-70', 'FI-90'),
('M103-50', 'FI-103'),
('M103-60', 'FI-103'),
('M103-70', 'FI-103'),
('M110-50', 'FI-110'),
('M110-60', 'FI-110'),
('M110-70', 'FI-110'),
('M126-50', 'FI-126'),
('M126-60', 'FI-126'),
('M126-70', 'FI-126'),
('M132-50', 'FI-132'),
('M132-60', 'FI-132'),
('M132-70', 'FI-132'),
('M151-50', 'FI-151'),
('M151-60', 'FI-151'),
('M151-70', 'FI-151'),
('M160-50', 'FI-160'),
('M160-60', 'FI-160'),
('M160-70', 'FI-160'),
('M184-50', 'FI-184'),
('M184-60', 'FI-184'),
('M184-70', 'FI-184'),
('M200-50', 'FI-200'),
('M200-60', 'FI-200'),
('M200-70', 'FI-200'),
('M230-50', 'FI-230'),
('M230-60', 'FI-230'),
('M230-70', 'FI-230'),
('M250-50', 'FI-250'),
('M250-60', 'FI-250'),
('M250-70', 'FI-250'),
('M287-50', 'FI-287'),
('M287-60', 'FI-287'),
('M287-70', 'FI-287'),
('M315-50', 'FI-315'),
('M315-60', 'FI-315'),
('M315-70', 'FI-315'),
('M355-50', 'FI-355'),
('M355-60', 'FI-355'),
('M355-70', 'FI-355'),
('M362-50', 'FI-362'),
('M362-60', 'FI-362'),
('M362-70', 'FI-362'),
('M408-50', 'FI-408'),
('M408-60', 'FI-408'),
('M408-70', 'FI-408');

CREATE TABLE td_Inverter (TORNEVAN_FI_Typ TEXT);
INSERT INTO td_Inverter (TORNEVAN_FI_Typ) VALUES
('FI-55'),
('FI-63'),
('FI-75'),
('FI-86'),
('FI-90'),
('FI-103'),
('FI-110'),
('FI-126'),
('FI-132'),
('FI-151'),
('FI-160'),
('FI-184'),
('FI-200'),
('FI-230'),
('FI-250'),
('FI-287'),
('FI-315'),
('FI-355'),
('FI-362'),
('FI-408');

CREATE TABLE td_PowerFrequency (TORNEVAN_Power_Frequency TEXT, TORNEVAN_Power_Voltage TEXT);
INSERT INTO td_PowerFrequency (TORNEVAN_Power_Frequency, TORNEVAN_Power_Voltage) VALUES
('50', '400'),
('60', '460');

COMMIT;
