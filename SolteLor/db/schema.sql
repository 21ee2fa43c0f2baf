-- The tables and columns that Servis/RaporVerisiOlusturma.cs reads from the PBX's MariaDB/MySQL,
-- in the latin5 character set that VeritabaniServis asks for, and the read-only report user.
-- Safe to run again: nothing is dropped and no data is written.

CREATE DATABASE IF NOT EXISTS asteriskcdrdb CHARACTER SET latin5;
CREATE DATABASE IF NOT EXISTS phonebook CHARACTER SET latin5;
CREATE DATABASE IF NOT EXISTS asterisk CHARACTER SET latin5;

-- Asterisk's call records; hangupside is not an Asterisk column: this PBX's disconnect reason.
CREATE TABLE IF NOT EXISTS asteriskcdrdb.cdr (
    calldate DATETIME NOT NULL DEFAULT '0000-00-00 00:00:00',
    clid VARCHAR(80) NOT NULL DEFAULT '',
    src VARCHAR(80) NOT NULL DEFAULT '',
    dst VARCHAR(80) NOT NULL DEFAULT '',
    lastapp VARCHAR(80) NOT NULL DEFAULT '',
    duration INT NOT NULL DEFAULT 0,
    billsec INT NOT NULL DEFAULT 0,
    disposition VARCHAR(45) NOT NULL DEFAULT '',
    accountcode VARCHAR(20) NOT NULL DEFAULT '',
    uniqueid VARCHAR(32) NOT NULL DEFAULT '',
    userfield VARCHAR(255) NOT NULL DEFAULT '',
    hangupside TINYINT UNSIGNED NULL,
    KEY calldate (calldate)
) CHARACTER SET latin5;

-- Agents: UserId is the extension the calls are made from.
CREATE TABLE IF NOT EXISTS phonebook.CrmUsers (
    UserId INT NOT NULL PRIMARY KEY,
    UserTCKN VARCHAR(11) NULL
) CHARACTER SET latin5;

CREATE TABLE IF NOT EXISTS phonebook.Groups (
    GroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    GroupName VARCHAR(100) NOT NULL
) CHARACTER SET latin5;

-- Customers with up to six phone numbers, stored with a leading 0 (05321234567).
CREATE TABLE IF NOT EXISTS phonebook.Customers (
    RecId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FileNo VARCHAR(20) NOT NULL,
    Phone0 VARCHAR(20) NULL,
    Phone1 VARCHAR(20) NULL,
    Phone2 VARCHAR(20) NULL,
    Phone3 VARCHAR(20) NULL,
    Phone4 VARCHAR(20) NULL,
    Phone5 VARCHAR(20) NULL,
    Agent INT NOT NULL,
    GroupId INT NULL
) CHARACTER SET latin5;

CREATE TABLE IF NOT EXISTS asterisk.users (
    extension VARCHAR(20) NOT NULL PRIMARY KEY,
    name VARCHAR(50) NOT NULL DEFAULT ''
) CHARACTER SET latin5;

CREATE USER IF NOT EXISTS 'report_user'@'%' IDENTIFIED BY 'YOUR_DB_PASSWORD';
CREATE USER IF NOT EXISTS 'report_user'@'localhost' IDENTIFIED BY 'YOUR_DB_PASSWORD';
GRANT SELECT ON asteriskcdrdb.* TO 'report_user'@'%', 'report_user'@'localhost';
GRANT SELECT ON phonebook.* TO 'report_user'@'%', 'report_user'@'localhost';
GRANT SELECT ON asterisk.* TO 'report_user'@'%', 'report_user'@'localhost';
