-- Stand-in for Microsoft SQL Server (not the real product): seed state of the second instance (port 14331).
-- Data only, run once in master on first start: user databases, logins with password policy, an Agent job, backup history.
UPDATE spt_registry SET value = 'DBA' WHERE value_name = 'Domain'
GO
CREATE LOGIN [DBA\portal] FROM WINDOWS
UPDATE spt_server SET value = 'DBA\portal' WHERE property = 'IntegratedLogin'
GO
CREATE LOGIN inventory_app WITH PASSWORD = 'Invent#Pass2024', CHECK_POLICY = ON, DEFAULT_DATABASE = Inventory
CREATE LOGIN payroll_batch WITH PASSWORD = 'Payroll#Pass2024', CHECK_POLICY = ON, CHECK_EXPIRATION = ON
GO
CREATE DATABASE Inventory
GO
USE Inventory
CREATE TABLE Item (ItemID int IDENTITY(1,1) PRIMARY KEY, Sku varchar(20) NOT NULL UNIQUE, Description nvarchar(200) NULL, OnHand int NOT NULL DEFAULT 0)
DECLARE @i int SET @i = 1
WHILE @i <= 250
BEGIN
    INSERT INTO Item (Sku, Description, OnHand) VALUES ('SKU-' + RIGHT('00000' + CAST(@i AS varchar(5)), 5), 'Item number ' + CAST(@i AS varchar(5)), @i % 37)
    SET @i = @i + 1
END
GO
CREATE DATABASE Payroll
GO
USE Payroll
CREATE TABLE PayRun (PayRunID int IDENTITY(1,1) PRIMARY KEY, RunDate datetime NOT NULL, Total decimal(14,2) NOT NULL)
INSERT INTO PayRun (RunDate, Total) VALUES (DATEADD(month, -2, GETDATE()), 182340.55), (DATEADD(month, -1, GETDATE()), 184012.10)
GO
USE msdb
INSERT INTO sysjobs (job_id, name, description, start_step_id) VALUES ('A7B8C9D0-1E2F-4A3B-8C4D-5E6F7A8B9C03', 'Weekly backup - Payroll', 'Full backup of Payroll.', 1)
INSERT INTO sysjobsteps (job_id, step_id, step_name, subsystem, command, database_name, on_success_action, on_fail_action)
VALUES ('A7B8C9D0-1E2F-4A3B-8C4D-5E6F7A8B9C03', 1, 'Backup database', 'TSQL', 'BACKUP DATABASE [Payroll] TO DISK = N''Payroll_full.bak''', 'master', 1, 2)
INSERT INTO sysjobservers (job_id, server_id) VALUES ('A7B8C9D0-1E2F-4A3B-8C4D-5E6F7A8B9C03', 0)
INSERT INTO backupset (database_name, backup_start_date, backup_finish_date, type, backup_size, name, user_name, recovery_model)
VALUES ('Inventory', DATEADD(day, -3, GETDATE()), DATEADD(day, -3, GETDATE()), 'D', 3145728, 'Inventory-Full Database Backup', 'sa', 'FULL')
GO
EXEC msdb.dbo.sp_start_job @job_name = 'Weekly backup - Payroll'
GO
