-- Managed machines of the run, in the tables the program's PostgreSQL query reads.
DROP TABLE IF EXISTS tblDPMClientIPInfo, tblDPMClientMAC, tblDPMClientBaseInfo, tblDPMClient, tblDPMGroup;

CREATE TABLE tblDPMGroup (GroupID int4 PRIMARY KEY, FullPath varchar(1024) NOT NULL);
CREATE TABLE tblDPMClient (ClientID int4 PRIMARY KEY, GroupID int4 REFERENCES tblDPMGroup);
CREATE TABLE tblDPMClientBaseInfo (ClientID int4 PRIMARY KEY REFERENCES tblDPMClient,
    ComputerName varchar(64), DisplayName varchar(256));
CREATE TABLE tblDPMClientMAC (ClientID int4 REFERENCES tblDPMClient, MAC varchar(17), macflag int4);
CREATE TABLE tblDPMClientIPInfo (ClientID int4 REFERENCES tblDPMClient, IPInfo varchar(15), IsMajorIP int4);

INSERT INTO tblDPMGroup VALUES (1, '//'), (2, '/Office/'), (3, '/Office/Lab/');

-- PC-001 answers at 127.0.0.1 (the listener); PC-002 has no listener at 127.0.0.2;
-- PC-003 is in the root group, which the query leaves out; PC-004 is not a target.
INSERT INTO tblDPMClient VALUES (1, 2), (2, 3), (3, 1), (4, 2);
INSERT INTO tblDPMClientBaseInfo VALUES
    (1, 'PC-001', 'Reception'), (2, 'PC-002', 'Lab bench'), (3, 'PC-003', 'Spare'), (4, 'PC-004', 'Office desk');
INSERT INTO tblDPMClientMAC VALUES
    (1, '00-1a-2b-3c-4d-01', 1), (2, '00-1a-2b-3c-4d-02', 1), (2, '00-1a-2b-3c-4d-12', 0),
    (3, '00-1a-2b-3c-4d-03', 1), (4, '00-1a-2b-3c-4d-04', 1);
INSERT INTO tblDPMClientIPInfo VALUES
    (1, '127.0.0.1', 1), (2, '127.0.0.2', 1), (3, '127.0.0.3', 1), (4, '127.0.0.4', 1);
