-- Stand-in for Microsoft SQL Server (not the real product): seed state of the instance on port 1433 (LOCALHOST).
-- Data only, run once in master on first start: user databases, logins with password policy, Agent jobs, backup history.
UPDATE spt_registry SET value = 'DBA' WHERE value_name = 'Domain'
GO
CREATE LOGIN [DBA\portal] FROM WINDOWS
UPDATE spt_server SET value = 'DBA\portal' WHERE property = 'IntegratedLogin'
GO
-- The site signs in to Application_Data as sa (Portal/Web.config).
ALTER LOGIN sa WITH PASSWORD = 'DbaPortal1'
ALTER LOGIN sa ENABLE
GO
CREATE LOGIN app_sales WITH PASSWORD = 'Sales#Pass2024', CHECK_POLICY = ON, DEFAULT_DATABASE = Sales
CREATE LOGIN report_reader WITH PASSWORD = 'Reports#Pass2024', CHECK_POLICY = ON, CHECK_EXPIRATION = ON
CREATE LOGIN legacy_app WITH PASSWORD = 'legacy', CHECK_POLICY = OFF
GO
CREATE DATABASE Sales
GO
USE Sales
CREATE TABLE Customer (CustomerID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(100) NOT NULL, City nvarchar(60) NULL, CreatedDate datetime NOT NULL DEFAULT GETDATE())
CREATE TABLE SalesOrder (OrderID int IDENTITY(1000,1) PRIMARY KEY, CustomerID int NOT NULL, OrderDate datetime NOT NULL, Amount decimal(12,2) NOT NULL)
DECLARE @i int SET @i = 1
WHILE @i <= 400
BEGIN
    INSERT INTO Customer (Name, City) VALUES ('Customer ' + CAST(@i AS varchar(10)), CASE @i % 4 WHEN 0 THEN 'Boston' WHEN 1 THEN 'Denver' WHEN 2 THEN 'Austin' ELSE 'Seattle' END)
    INSERT INTO SalesOrder (CustomerID, OrderDate, Amount) VALUES (@i, DATEADD(day, -@i, GETDATE()), @i * 12.5)
    SET @i = @i + 1
END
GO
CREATE DATABASE HR
GO
ALTER DATABASE HR SET RECOVERY SIMPLE
GO
USE HR
CREATE TABLE Employee (EmployeeID int IDENTITY(1,1) PRIMARY KEY, FullName nvarchar(100) NOT NULL, Department nvarchar(50) NULL, HireDate datetime NULL)
INSERT INTO Employee (FullName, Department, HireDate) VALUES ('Ann Admin', 'IT', '2015-03-01'), ('Bob Builder', 'Facilities', '2018-07-15'), ('Carol Clerk', 'Finance', '2020-01-06')
GO
USE msdb
INSERT INTO sysjobs (job_id, name, description, start_step_id) VALUES ('5D3A9E2C-1B7F-4C1E-9A61-0C2B7D9E1A01', 'Nightly backup - Sales', 'Full backup of Sales, then its log.', 1)
INSERT INTO sysjobsteps (job_id, step_id, step_name, subsystem, command, database_name, on_success_action, on_fail_action)
VALUES ('5D3A9E2C-1B7F-4C1E-9A61-0C2B7D9E1A01', 1, 'Backup database', 'TSQL', 'BACKUP DATABASE [Sales] TO DISK = N''Sales_full.bak''', 'master', 3, 2),
       ('5D3A9E2C-1B7F-4C1E-9A61-0C2B7D9E1A01', 2, 'Backup log', 'TSQL', 'BACKUP LOG [Sales] TO DISK = N''Sales_log.trn''', 'master', 1, 2)
INSERT INTO sysjobservers (job_id, server_id) VALUES ('5D3A9E2C-1B7F-4C1E-9A61-0C2B7D9E1A01', 0)
INSERT INTO sysjobs (job_id, name, description, start_step_id) VALUES ('8F1C2D3E-4A5B-4C6D-8E7F-9A0B1C2D3E02', 'Purge HR audit', 'Deletes old rows from the HR audit table.', 1)
INSERT INTO sysjobsteps (job_id, step_id, step_name, subsystem, command, database_name, on_success_action, on_fail_action)
VALUES ('8F1C2D3E-4A5B-4C6D-8E7F-9A0B1C2D3E02', 1, 'Purge audit rows', 'TSQL', 'DELETE FROM AuditLog WHERE EventDate < DATEADD(month, -6, GETDATE())', 'HR', 1, 2)
INSERT INTO sysjobservers (job_id, server_id) VALUES ('8F1C2D3E-4A5B-4C6D-8E7F-9A0B1C2D3E02', 0)
INSERT INTO backupset (database_name, backup_start_date, backup_finish_date, type, backup_size, name, user_name, recovery_model)
VALUES ('HR', DATEADD(day, -2, GETDATE()), DATEADD(day, -2, GETDATE()), 'D', 2097152, 'HR-Full Database Backup', 'sa', 'SIMPLE'),
       ('master', DATEADD(day, -1, GETDATE()), DATEADD(day, -1, GETDATE()), 'D', 4194304, 'master-Full Database Backup', 'sa', 'SIMPLE')
GO
EXEC msdb.dbo.sp_start_job @job_name = 'Nightly backup - Sales'
EXEC msdb.dbo.sp_start_job @job_name = 'Purge HR audit'
GO
