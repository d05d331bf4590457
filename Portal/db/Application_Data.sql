-- Application_Data: the portal's repository database (tables, function, procedures, keys, seed rows).
-- Run it in an empty Application_Data database.

CREATE TABLE Config (
    ConfigName varchar(50) NOT NULL PRIMARY KEY,
    ConfigValue varchar(255) NULL
)
GO

CREATE TABLE Instance (
    InstanceName varchar(128) NOT NULL PRIMARY KEY,
    InstanceShortDescription varchar(255) NULL,
    PrimaryContactEMail varchar(255) NULL,
    LoadRepository bit NOT NULL DEFAULT 1,
    DashboardActive bit NOT NULL DEFAULT 1,
    BusinessCritical bit NOT NULL DEFAULT 0,
    BusinessCriticalReason varchar(255) NULL,
    BusinessCriticalLevel varchar(50) NULL,
    LastUpdated datetime NULL,
    LastLoadRepositoryStart datetime NOT NULL DEFAULT '19000101',
    LastLoadRepositoryEnd datetime NOT NULL DEFAULT '19000101',
    LastLoadStatusStart datetime NOT NULL DEFAULT '19000101',
    LastLoadStatusEnd datetime NOT NULL DEFAULT '19000101',
    LastSQLServerRestart datetime NULL,
    InstanceVersion varchar(50) NULL,
    InstanceCollation varchar(128) NULL,
    InstanceEdition varchar(128) NULL,
    InstanceServicePack varchar(128) NULL,
    InstanceLoginMode varchar(20) NULL,
    InstanceMemory int NULL,
    InstanceMinMemory int NULL,
    InstanceMaxMemory int NULL,
    InstanceOSVersion varchar(255) NULL,
    InstanceProcessorArchitecture varchar(128) NULL,
    InstanceProcessorName varchar(255) NULL,
    InstanceCoreCount int NULL,
    InstanceSocketCount int NULL,
    InstanceProcessorMaxClockSpeed int NULL,
    InstanceIsClustered bit NULL,
    IsVirtual varchar(10) NULL,
    InstancePortNumber varchar(10) NULL,
    TraceFlags varchar(1000) NULL,
    LoadRepositoryLoadDate datetime NULL,
    InstanceDomainName varchar(200) NULL,
    SQLServerServiceAccount varchar(100) NULL,
    SQLAgentServiceAccount varchar(100) NULL
)
GO

CREATE TABLE InstanceBusinessCriticalLevel (
    BusinessCriticalLevel varchar(50) NOT NULL PRIMARY KEY,
    BusinessCriticalResponse varchar(255) NOT NULL
)
GO

-- DayNN/MonthNN/YearNN: 01 = today / this month / this year, higher = older (kept by iuDatabase).
CREATE TABLE [Database] (
    InstanceName varchar(128) NOT NULL,
    DatabaseName varchar(128) NOT NULL,
    PrimaryContactEmail varchar(255) NULL,
    TotalSizeMB decimal(15,2) NULL,
    DataSizeMB decimal(15,2) NULL,
    DataSpaceUsedMB decimal(15,2) NULL,
    DataSpaceAvailableMB decimal(15,2) NULL,
    DataSpaceAvailablePct decimal(5,2) NULL,
    LogSizeMB decimal(15,2) NULL,
    LogSpaceUsedMB decimal(15,2) NULL,
    LogSpaceAvailableMB decimal(15,2) NULL,
    LogSpaceAvailablePct decimal(5,2) NULL,
    IndexSpaceReservedMB decimal(15,2) NULL,
    IndexSpaceUsedMB decimal(15,2) NULL,
    LastBackupFULL datetime NULL,
    LastBackupDIFF datetime NULL,
    LastBackupLOG datetime NULL,
    DatabaseStatus varchar(50) NULL,
    IsReadOnly bit NULL,
    RecoveryModel varchar(100) NULL,
    AutoShrink bit NULL,
    AutoUpdateStatistics bit NULL,
    AutoCreateStatistics bit NULL,
    AutoClose bit NULL,
    Trustworthy varchar(100) NULL,
    Collation varchar(100) NULL,
    CompatibilityLevel varchar(100) NULL,
    PageVerify varchar(100) NULL,
    CreateDate datetime NULL,
    BackupFrequencyFULL int NOT NULL DEFAULT 0,
    BackupFrequencyDIFF int NOT NULL DEFAULT 0,
    BackupFrequencyLOG int NOT NULL DEFAULT 0,
    IsAudited bit NOT NULL DEFAULT 0,
    IsSensitive bit NOT NULL DEFAULT 0,
    ExceptionHighSpace bit NOT NULL DEFAULT 0,
    ExceptionLowSpace bit NOT NULL DEFAULT 0,
    LastUpdated datetime NULL,
    LastVerified datetime NULL,
    LastVerifiedBy varchar(255) NULL,
    LoadDate datetime NULL,
    TotalSizeMBDay01 decimal(15,2) NULL, TotalSizeMBDay02 decimal(15,2) NULL, TotalSizeMBDay03 decimal(15,2) NULL, TotalSizeMBDay04 decimal(15,2) NULL, TotalSizeMBDay05 decimal(15,2) NULL,
    TotalSizeMBDay06 decimal(15,2) NULL, TotalSizeMBDay07 decimal(15,2) NULL, TotalSizeMBDay08 decimal(15,2) NULL, TotalSizeMBDay09 decimal(15,2) NULL, TotalSizeMBDay10 decimal(15,2) NULL,
    TotalSizeMBDay11 decimal(15,2) NULL, TotalSizeMBDay12 decimal(15,2) NULL, TotalSizeMBDay13 decimal(15,2) NULL, TotalSizeMBDay14 decimal(15,2) NULL, TotalSizeMBDay15 decimal(15,2) NULL,
    TotalSizeMBDay16 decimal(15,2) NULL, TotalSizeMBDay17 decimal(15,2) NULL, TotalSizeMBDay18 decimal(15,2) NULL, TotalSizeMBDay19 decimal(15,2) NULL, TotalSizeMBDay20 decimal(15,2) NULL,
    TotalSizeMBDay21 decimal(15,2) NULL, TotalSizeMBDay22 decimal(15,2) NULL, TotalSizeMBDay23 decimal(15,2) NULL, TotalSizeMBDay24 decimal(15,2) NULL, TotalSizeMBDay25 decimal(15,2) NULL,
    TotalSizeMBDay26 decimal(15,2) NULL, TotalSizeMBDay27 decimal(15,2) NULL, TotalSizeMBDay28 decimal(15,2) NULL, TotalSizeMBDay29 decimal(15,2) NULL, TotalSizeMBDay30 decimal(15,2) NULL,
    DataSizeMBDay01 decimal(15,2) NULL, DataSizeMBDay02 decimal(15,2) NULL, DataSizeMBDay03 decimal(15,2) NULL, DataSizeMBDay04 decimal(15,2) NULL, DataSizeMBDay05 decimal(15,2) NULL,
    DataSizeMBDay06 decimal(15,2) NULL, DataSizeMBDay07 decimal(15,2) NULL, DataSizeMBDay08 decimal(15,2) NULL, DataSizeMBDay09 decimal(15,2) NULL, DataSizeMBDay10 decimal(15,2) NULL,
    DataSizeMBDay11 decimal(15,2) NULL, DataSizeMBDay12 decimal(15,2) NULL, DataSizeMBDay13 decimal(15,2) NULL, DataSizeMBDay14 decimal(15,2) NULL, DataSizeMBDay15 decimal(15,2) NULL,
    DataSizeMBDay16 decimal(15,2) NULL, DataSizeMBDay17 decimal(15,2) NULL, DataSizeMBDay18 decimal(15,2) NULL, DataSizeMBDay19 decimal(15,2) NULL, DataSizeMBDay20 decimal(15,2) NULL,
    DataSizeMBDay21 decimal(15,2) NULL, DataSizeMBDay22 decimal(15,2) NULL, DataSizeMBDay23 decimal(15,2) NULL, DataSizeMBDay24 decimal(15,2) NULL, DataSizeMBDay25 decimal(15,2) NULL,
    DataSizeMBDay26 decimal(15,2) NULL, DataSizeMBDay27 decimal(15,2) NULL, DataSizeMBDay28 decimal(15,2) NULL, DataSizeMBDay29 decimal(15,2) NULL, DataSizeMBDay30 decimal(15,2) NULL,
    LogSizeMBDay01 decimal(15,2) NULL, LogSizeMBDay02 decimal(15,2) NULL, LogSizeMBDay03 decimal(15,2) NULL, LogSizeMBDay04 decimal(15,2) NULL, LogSizeMBDay05 decimal(15,2) NULL,
    LogSizeMBDay06 decimal(15,2) NULL, LogSizeMBDay07 decimal(15,2) NULL, LogSizeMBDay08 decimal(15,2) NULL, LogSizeMBDay09 decimal(15,2) NULL, LogSizeMBDay10 decimal(15,2) NULL,
    LogSizeMBDay11 decimal(15,2) NULL, LogSizeMBDay12 decimal(15,2) NULL, LogSizeMBDay13 decimal(15,2) NULL, LogSizeMBDay14 decimal(15,2) NULL, LogSizeMBDay15 decimal(15,2) NULL,
    LogSizeMBDay16 decimal(15,2) NULL, LogSizeMBDay17 decimal(15,2) NULL, LogSizeMBDay18 decimal(15,2) NULL, LogSizeMBDay19 decimal(15,2) NULL, LogSizeMBDay20 decimal(15,2) NULL,
    LogSizeMBDay21 decimal(15,2) NULL, LogSizeMBDay22 decimal(15,2) NULL, LogSizeMBDay23 decimal(15,2) NULL, LogSizeMBDay24 decimal(15,2) NULL, LogSizeMBDay25 decimal(15,2) NULL,
    LogSizeMBDay26 decimal(15,2) NULL, LogSizeMBDay27 decimal(15,2) NULL, LogSizeMBDay28 decimal(15,2) NULL, LogSizeMBDay29 decimal(15,2) NULL, LogSizeMBDay30 decimal(15,2) NULL,
    DataSpaceUsedMBDay01 decimal(15,2) NULL, DataSpaceUsedMBDay02 decimal(15,2) NULL, DataSpaceUsedMBDay03 decimal(15,2) NULL, DataSpaceUsedMBDay04 decimal(15,2) NULL, DataSpaceUsedMBDay05 decimal(15,2) NULL,
    DataSpaceUsedMBDay06 decimal(15,2) NULL, DataSpaceUsedMBDay07 decimal(15,2) NULL, DataSpaceUsedMBDay08 decimal(15,2) NULL, DataSpaceUsedMBDay09 decimal(15,2) NULL, DataSpaceUsedMBDay10 decimal(15,2) NULL,
    DataSpaceUsedMBDay11 decimal(15,2) NULL, DataSpaceUsedMBDay12 decimal(15,2) NULL, DataSpaceUsedMBDay13 decimal(15,2) NULL, DataSpaceUsedMBDay14 decimal(15,2) NULL, DataSpaceUsedMBDay15 decimal(15,2) NULL,
    DataSpaceUsedMBDay16 decimal(15,2) NULL, DataSpaceUsedMBDay17 decimal(15,2) NULL, DataSpaceUsedMBDay18 decimal(15,2) NULL, DataSpaceUsedMBDay19 decimal(15,2) NULL, DataSpaceUsedMBDay20 decimal(15,2) NULL,
    DataSpaceUsedMBDay21 decimal(15,2) NULL, DataSpaceUsedMBDay22 decimal(15,2) NULL, DataSpaceUsedMBDay23 decimal(15,2) NULL, DataSpaceUsedMBDay24 decimal(15,2) NULL, DataSpaceUsedMBDay25 decimal(15,2) NULL,
    DataSpaceUsedMBDay26 decimal(15,2) NULL, DataSpaceUsedMBDay27 decimal(15,2) NULL, DataSpaceUsedMBDay28 decimal(15,2) NULL, DataSpaceUsedMBDay29 decimal(15,2) NULL, DataSpaceUsedMBDay30 decimal(15,2) NULL,
    TotalSizeMBMonth01 decimal(15,2) NULL, TotalSizeMBMonth02 decimal(15,2) NULL, TotalSizeMBMonth03 decimal(15,2) NULL, TotalSizeMBMonth04 decimal(15,2) NULL, TotalSizeMBMonth05 decimal(15,2) NULL,
    TotalSizeMBMonth06 decimal(15,2) NULL, TotalSizeMBMonth07 decimal(15,2) NULL, TotalSizeMBMonth08 decimal(15,2) NULL, TotalSizeMBMonth09 decimal(15,2) NULL, TotalSizeMBMonth10 decimal(15,2) NULL,
    TotalSizeMBMonth11 decimal(15,2) NULL, TotalSizeMBMonth12 decimal(15,2) NULL,
    DataSizeMBMonth01 decimal(15,2) NULL, DataSizeMBMonth02 decimal(15,2) NULL, DataSizeMBMonth03 decimal(15,2) NULL, DataSizeMBMonth04 decimal(15,2) NULL, DataSizeMBMonth05 decimal(15,2) NULL,
    DataSizeMBMonth06 decimal(15,2) NULL, DataSizeMBMonth07 decimal(15,2) NULL, DataSizeMBMonth08 decimal(15,2) NULL, DataSizeMBMonth09 decimal(15,2) NULL, DataSizeMBMonth10 decimal(15,2) NULL,
    DataSizeMBMonth11 decimal(15,2) NULL, DataSizeMBMonth12 decimal(15,2) NULL,
    LogSizeMBMonth01 decimal(15,2) NULL, LogSizeMBMonth02 decimal(15,2) NULL, LogSizeMBMonth03 decimal(15,2) NULL, LogSizeMBMonth04 decimal(15,2) NULL, LogSizeMBMonth05 decimal(15,2) NULL,
    LogSizeMBMonth06 decimal(15,2) NULL, LogSizeMBMonth07 decimal(15,2) NULL, LogSizeMBMonth08 decimal(15,2) NULL, LogSizeMBMonth09 decimal(15,2) NULL, LogSizeMBMonth10 decimal(15,2) NULL,
    LogSizeMBMonth11 decimal(15,2) NULL, LogSizeMBMonth12 decimal(15,2) NULL,
    DataSpaceUsedMBMonth01 decimal(15,2) NULL, DataSpaceUsedMBMonth02 decimal(15,2) NULL, DataSpaceUsedMBMonth03 decimal(15,2) NULL, DataSpaceUsedMBMonth04 decimal(15,2) NULL, DataSpaceUsedMBMonth05 decimal(15,2) NULL,
    DataSpaceUsedMBMonth06 decimal(15,2) NULL, DataSpaceUsedMBMonth07 decimal(15,2) NULL, DataSpaceUsedMBMonth08 decimal(15,2) NULL, DataSpaceUsedMBMonth09 decimal(15,2) NULL, DataSpaceUsedMBMonth10 decimal(15,2) NULL,
    DataSpaceUsedMBMonth11 decimal(15,2) NULL, DataSpaceUsedMBMonth12 decimal(15,2) NULL,
    TotalSizeMBYear01 decimal(15,2) NULL, TotalSizeMBYear02 decimal(15,2) NULL, TotalSizeMBYear03 decimal(15,2) NULL, TotalSizeMBYear04 decimal(15,2) NULL,
    DataSizeMBYear01 decimal(15,2) NULL, DataSizeMBYear02 decimal(15,2) NULL, DataSizeMBYear03 decimal(15,2) NULL, DataSizeMBYear04 decimal(15,2) NULL,
    LogSizeMBYear01 decimal(15,2) NULL, LogSizeMBYear02 decimal(15,2) NULL, LogSizeMBYear03 decimal(15,2) NULL, LogSizeMBYear04 decimal(15,2) NULL,
    DataSpaceUsedMBYear01 decimal(15,2) NULL, DataSpaceUsedMBYear02 decimal(15,2) NULL, DataSpaceUsedMBYear03 decimal(15,2) NULL, DataSpaceUsedMBYear04 decimal(15,2) NULL,
    PRIMARY KEY (InstanceName, DatabaseName)
)
GO

CREATE TABLE DatabaseFile (
    InstanceName varchar(128) NOT NULL,
    DatabaseName varchar(128) NOT NULL,
    FileLogicalName varchar(500) NOT NULL,
    FileName varchar(500) NULL,
    FileSize int NULL,
    FileMaxSize int NULL,
    FileGrowth int NULL,
    PRIMARY KEY (InstanceName, DatabaseName, FileLogicalName)
)
GO

CREATE TABLE DatabaseNote (
    DatabaseNoteID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    InstanceName varchar(128) NOT NULL,
    DatabaseName varchar(128) NOT NULL,
    CreatedBy varchar(255) NULL,
    CreateDate datetime NOT NULL DEFAULT GETDATE(),
    Note varchar(max) NULL
)
GO

CREATE TABLE InstanceNote (
    InstanceNoteID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    InstanceName varchar(128) NOT NULL,
    CreatedBy varchar(255) NULL,
    CreateDate datetime NOT NULL DEFAULT GETDATE(),
    Note varchar(max) NULL
)
GO

CREATE TABLE DriveSpaceUsage (
    InstanceName varchar(128) NOT NULL,
    DriveName varchar(255) NOT NULL,
    DriveFreeSpaceGB decimal(18,2) NULL,
    DriveSizeGB decimal(18,2) NULL,
    DriveFreeSpacePct decimal(5,2) NULL
)
GO

CREATE TABLE DBCheck (
    InstanceName varchar(128) NOT NULL,
    DatabaseName varchar(128) NOT NULL
)
GO

CREATE TABLE LOGIN_SQL (
    InstanceName varchar(128) NOT NULL,
    LoginName nvarchar(128) NOT NULL,
    isntname int NULL,
    default_database_name nvarchar(128) NULL,
    create_date datetime NULL,
    modify_date datetime NULL,
    isExpired bit NOT NULL DEFAULT 0,
    IsLocked bit NOT NULL DEFAULT 0,
    LockoutTime datetime NULL,
    is_policy_checked bit NULL,
    is_expiration_checked bit NULL
)
GO

CREATE TABLE Alert (
    AlertID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AlertInstanceName varchar(128) NOT NULL,
    AlertName varchar(max) NOT NULL,
    AlertPriority varchar(20) NULL,
    AlertStatus varchar(20) NOT NULL DEFAULT 'OPEN',
    AlertCount int NOT NULL DEFAULT 1,
    AlertLastOccurance datetime NOT NULL DEFAULT GETDATE(),
    AlertResolution varchar(max) NULL
)
GO

CREATE TABLE DBAContact (
    DBAContactID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DBAContactName varchar(100) NULL,
    DBAOfficePhone varchar(100) NULL,
    DBAMobilePhone varchar(100) NULL,
    DBAHomePhone varchar(100) NULL,
    DBAContactEMail varchar(255) NULL,
    DBAOnCallContactEMail varchar(255) NULL,
    DBANotificationFlag bit NOT NULL DEFAULT 0,
    DBAOnCallFlag bit NOT NULL DEFAULT 0
)
GO

CREATE TABLE Bulletin (
    BulletinID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CreatedBy varchar(255) NULL,
    CreatedDate datetime NOT NULL DEFAULT GETDATE(),
    Bulletin varchar(max) NULL
)
GO

CREATE TABLE FailedScheduledTasks (
    InstanceName varchar(128) NOT NULL,
    JobID uniqueidentifier NULL,
    JobName nvarchar(128) NULL,
    LastRunOutcome nvarchar(4000) NULL,
    LastRunDate varchar(20) NULL
)
GO

CREATE TABLE WaitingOrBlockedProcesses (
    InstanceName varchar(128) NOT NULL,
    spid int NULL,
    status nvarchar(128) NULL,
    blocked int NULL,
    databasename nvarchar(128) NULL,
    cmd nvarchar(128) NULL,
    cpu int NULL,
    physical_io bigint NULL,
    memusage int NULL,
    waittime int NULL,
    lastwaittype nvarchar(128) NULL,
    last_batch datetime NULL,
    login_time datetime NULL,
    hostname nvarchar(128) NULL,
    loginame nvarchar(128) NULL,
    program_name nvarchar(128) NULL
)
GO

CREATE TABLE LoginPassword (
    [Login] varchar(128) NOT NULL PRIMARY KEY,
    [Description] varchar(255) NULL,
    EncryptedPassword varbinary(8000) NULL
)
GO

CREATE TABLE [User] (
    UserDomain varchar(128) NOT NULL,
    UserNetworkLogin varchar(128) NOT NULL,
    UserFullName varchar(255) NULL,
    UserEMailAddress varchar(255) NULL,
    IsAdmin bit NOT NULL DEFAULT 0,
    TimeZone varchar(100) NULL,
    TimeZoneDisplayName varchar(255) NULL,
    CreatedDate datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY (UserDomain, UserNetworkLogin)
)
GO

-- dbo.FormatNumber(value, '3', 'i,', 0): the number rounded to a whole number with thousands separators ("1,234").
CREATE FUNCTION dbo.FormatNumber (@Number decimal(38,2), @GroupSize varchar(10), @Format varchar(10), @Decimals int)
RETURNS varchar(50)
AS
BEGIN
    RETURN REPLACE(CONVERT(varchar(50), CAST(ROUND(@Number, 0) AS money), 1), '.00', '')
END
GO

-- A new OPEN alert, or one more occurrence of the same alert while it is not RESOLVED.
CREATE PROCEDURE iuAlert
    @AlertPriority varchar(20),
    @AlertInstanceName varchar(128),
    @AlertName varchar(max)
AS
IF EXISTS (SELECT AlertID FROM Alert WHERE AlertInstanceName = @AlertInstanceName AND AlertName = @AlertName
           AND AlertStatus IN ('OPEN', 'ACKNOWLEDGED'))
    UPDATE Alert SET AlertCount = AlertCount + 1, AlertLastOccurance = GETDATE(), AlertPriority = @AlertPriority
    WHERE AlertInstanceName = @AlertInstanceName AND AlertName = @AlertName AND AlertStatus IN ('OPEN', 'ACKNOWLEDGED')
ELSE
    INSERT INTO Alert (AlertInstanceName, AlertName, AlertPriority, AlertStatus, AlertCount, AlertLastOccurance)
    VALUES (@AlertInstanceName, @AlertName, @AlertPriority, 'OPEN', 1, GETDATE())
GO

-- Insert or update one [Database] row. When the last load was on an earlier day (month, year) the
-- DayNN (MonthNN, YearNN) history moves one place older; the 01 columns then take today's figures.
CREATE PROCEDURE iuDatabase
    @InstanceName varchar(50),
    @DatabaseName varchar(100),
    @TotalSizeMB decimal(15,2),
    @DataSizeMB decimal(15,2),
    @DataSpaceUsedMB decimal(15,2),
    @DataSpaceAvailableMB decimal(15,2),
    @DataSpaceAvailablePct decimal(5,2),
    @LogSizeMB decimal(15,2),
    @LogSpaceUsedMB decimal(15,2),
    @LogSpaceAvailableMB decimal(15,2),
    @LogSpaceAvailablePct decimal(5,2),
    @IndexSpaceReservedMB decimal(15,2),
    @IndexSpaceUsedMB decimal(15,2),
    @LastBackupFULL datetime,
    @LastBackupDIFF datetime,
    @LastBackupLOG datetime,
    @DatabaseStatus varchar(50),
    @IsReadOnly bit,
    @RecoveryModel varchar(100),
    @AutoShrink bit,
    @AutoUpdateStatistics bit,
    @AutoCreateStatistics bit,
    @AutoClose bit,
    @Trustworthy varchar(100),
    @Collation varchar(100),
    @CompatibilityLevel varchar(100),
    @PageVerify varchar(100),
    @CreateDate datetime
AS
DECLARE @LoadDate datetime
DECLARE @InstanceContact varchar(255)

SELECT @InstanceContact = PrimaryContactEMail FROM Instance WHERE InstanceName = @InstanceName
SET @InstanceContact = ISNULL(@InstanceContact, '')

IF NOT EXISTS (SELECT DatabaseName FROM [Database] WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName)
    INSERT INTO [Database] (InstanceName, DatabaseName, PrimaryContactEmail)
    VALUES (@InstanceName, @DatabaseName, @InstanceContact)

SELECT @LoadDate = LoadDate FROM [Database] WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName

IF DATEDIFF(year, @LoadDate, GETDATE()) > 0
    UPDATE [Database] SET
        TotalSizeMBYear04 = TotalSizeMBYear03, TotalSizeMBYear03 = TotalSizeMBYear02, TotalSizeMBYear02 = TotalSizeMBYear01,
        DataSizeMBYear04 = DataSizeMBYear03, DataSizeMBYear03 = DataSizeMBYear02, DataSizeMBYear02 = DataSizeMBYear01,
        LogSizeMBYear04 = LogSizeMBYear03, LogSizeMBYear03 = LogSizeMBYear02, LogSizeMBYear02 = LogSizeMBYear01,
        DataSpaceUsedMBYear04 = DataSpaceUsedMBYear03, DataSpaceUsedMBYear03 = DataSpaceUsedMBYear02, DataSpaceUsedMBYear02 = DataSpaceUsedMBYear01
    WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName

IF DATEDIFF(month, @LoadDate, GETDATE()) > 0
    UPDATE [Database] SET
        TotalSizeMBMonth12 = TotalSizeMBMonth11, TotalSizeMBMonth11 = TotalSizeMBMonth10, TotalSizeMBMonth10 = TotalSizeMBMonth09, TotalSizeMBMonth09 = TotalSizeMBMonth08, TotalSizeMBMonth08 = TotalSizeMBMonth07,
        TotalSizeMBMonth07 = TotalSizeMBMonth06, TotalSizeMBMonth06 = TotalSizeMBMonth05, TotalSizeMBMonth05 = TotalSizeMBMonth04, TotalSizeMBMonth04 = TotalSizeMBMonth03, TotalSizeMBMonth03 = TotalSizeMBMonth02,
        TotalSizeMBMonth02 = TotalSizeMBMonth01,
        DataSizeMBMonth12 = DataSizeMBMonth11, DataSizeMBMonth11 = DataSizeMBMonth10, DataSizeMBMonth10 = DataSizeMBMonth09, DataSizeMBMonth09 = DataSizeMBMonth08, DataSizeMBMonth08 = DataSizeMBMonth07,
        DataSizeMBMonth07 = DataSizeMBMonth06, DataSizeMBMonth06 = DataSizeMBMonth05, DataSizeMBMonth05 = DataSizeMBMonth04, DataSizeMBMonth04 = DataSizeMBMonth03, DataSizeMBMonth03 = DataSizeMBMonth02,
        DataSizeMBMonth02 = DataSizeMBMonth01,
        LogSizeMBMonth12 = LogSizeMBMonth11, LogSizeMBMonth11 = LogSizeMBMonth10, LogSizeMBMonth10 = LogSizeMBMonth09, LogSizeMBMonth09 = LogSizeMBMonth08, LogSizeMBMonth08 = LogSizeMBMonth07,
        LogSizeMBMonth07 = LogSizeMBMonth06, LogSizeMBMonth06 = LogSizeMBMonth05, LogSizeMBMonth05 = LogSizeMBMonth04, LogSizeMBMonth04 = LogSizeMBMonth03, LogSizeMBMonth03 = LogSizeMBMonth02,
        LogSizeMBMonth02 = LogSizeMBMonth01,
        DataSpaceUsedMBMonth12 = DataSpaceUsedMBMonth11, DataSpaceUsedMBMonth11 = DataSpaceUsedMBMonth10, DataSpaceUsedMBMonth10 = DataSpaceUsedMBMonth09, DataSpaceUsedMBMonth09 = DataSpaceUsedMBMonth08, DataSpaceUsedMBMonth08 = DataSpaceUsedMBMonth07,
        DataSpaceUsedMBMonth07 = DataSpaceUsedMBMonth06, DataSpaceUsedMBMonth06 = DataSpaceUsedMBMonth05, DataSpaceUsedMBMonth05 = DataSpaceUsedMBMonth04, DataSpaceUsedMBMonth04 = DataSpaceUsedMBMonth03, DataSpaceUsedMBMonth03 = DataSpaceUsedMBMonth02,
        DataSpaceUsedMBMonth02 = DataSpaceUsedMBMonth01
    WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName

IF DATEDIFF(day, @LoadDate, GETDATE()) > 0
    UPDATE [Database] SET
        TotalSizeMBDay30 = TotalSizeMBDay29, TotalSizeMBDay29 = TotalSizeMBDay28, TotalSizeMBDay28 = TotalSizeMBDay27, TotalSizeMBDay27 = TotalSizeMBDay26, TotalSizeMBDay26 = TotalSizeMBDay25,
        TotalSizeMBDay25 = TotalSizeMBDay24, TotalSizeMBDay24 = TotalSizeMBDay23, TotalSizeMBDay23 = TotalSizeMBDay22, TotalSizeMBDay22 = TotalSizeMBDay21, TotalSizeMBDay21 = TotalSizeMBDay20,
        TotalSizeMBDay20 = TotalSizeMBDay19, TotalSizeMBDay19 = TotalSizeMBDay18, TotalSizeMBDay18 = TotalSizeMBDay17, TotalSizeMBDay17 = TotalSizeMBDay16, TotalSizeMBDay16 = TotalSizeMBDay15,
        TotalSizeMBDay15 = TotalSizeMBDay14, TotalSizeMBDay14 = TotalSizeMBDay13, TotalSizeMBDay13 = TotalSizeMBDay12, TotalSizeMBDay12 = TotalSizeMBDay11, TotalSizeMBDay11 = TotalSizeMBDay10,
        TotalSizeMBDay10 = TotalSizeMBDay09, TotalSizeMBDay09 = TotalSizeMBDay08, TotalSizeMBDay08 = TotalSizeMBDay07, TotalSizeMBDay07 = TotalSizeMBDay06, TotalSizeMBDay06 = TotalSizeMBDay05,
        TotalSizeMBDay05 = TotalSizeMBDay04, TotalSizeMBDay04 = TotalSizeMBDay03, TotalSizeMBDay03 = TotalSizeMBDay02, TotalSizeMBDay02 = TotalSizeMBDay01,
        DataSizeMBDay30 = DataSizeMBDay29, DataSizeMBDay29 = DataSizeMBDay28, DataSizeMBDay28 = DataSizeMBDay27, DataSizeMBDay27 = DataSizeMBDay26, DataSizeMBDay26 = DataSizeMBDay25,
        DataSizeMBDay25 = DataSizeMBDay24, DataSizeMBDay24 = DataSizeMBDay23, DataSizeMBDay23 = DataSizeMBDay22, DataSizeMBDay22 = DataSizeMBDay21, DataSizeMBDay21 = DataSizeMBDay20,
        DataSizeMBDay20 = DataSizeMBDay19, DataSizeMBDay19 = DataSizeMBDay18, DataSizeMBDay18 = DataSizeMBDay17, DataSizeMBDay17 = DataSizeMBDay16, DataSizeMBDay16 = DataSizeMBDay15,
        DataSizeMBDay15 = DataSizeMBDay14, DataSizeMBDay14 = DataSizeMBDay13, DataSizeMBDay13 = DataSizeMBDay12, DataSizeMBDay12 = DataSizeMBDay11, DataSizeMBDay11 = DataSizeMBDay10,
        DataSizeMBDay10 = DataSizeMBDay09, DataSizeMBDay09 = DataSizeMBDay08, DataSizeMBDay08 = DataSizeMBDay07, DataSizeMBDay07 = DataSizeMBDay06, DataSizeMBDay06 = DataSizeMBDay05,
        DataSizeMBDay05 = DataSizeMBDay04, DataSizeMBDay04 = DataSizeMBDay03, DataSizeMBDay03 = DataSizeMBDay02, DataSizeMBDay02 = DataSizeMBDay01,
        LogSizeMBDay30 = LogSizeMBDay29, LogSizeMBDay29 = LogSizeMBDay28, LogSizeMBDay28 = LogSizeMBDay27, LogSizeMBDay27 = LogSizeMBDay26, LogSizeMBDay26 = LogSizeMBDay25,
        LogSizeMBDay25 = LogSizeMBDay24, LogSizeMBDay24 = LogSizeMBDay23, LogSizeMBDay23 = LogSizeMBDay22, LogSizeMBDay22 = LogSizeMBDay21, LogSizeMBDay21 = LogSizeMBDay20,
        LogSizeMBDay20 = LogSizeMBDay19, LogSizeMBDay19 = LogSizeMBDay18, LogSizeMBDay18 = LogSizeMBDay17, LogSizeMBDay17 = LogSizeMBDay16, LogSizeMBDay16 = LogSizeMBDay15,
        LogSizeMBDay15 = LogSizeMBDay14, LogSizeMBDay14 = LogSizeMBDay13, LogSizeMBDay13 = LogSizeMBDay12, LogSizeMBDay12 = LogSizeMBDay11, LogSizeMBDay11 = LogSizeMBDay10,
        LogSizeMBDay10 = LogSizeMBDay09, LogSizeMBDay09 = LogSizeMBDay08, LogSizeMBDay08 = LogSizeMBDay07, LogSizeMBDay07 = LogSizeMBDay06, LogSizeMBDay06 = LogSizeMBDay05,
        LogSizeMBDay05 = LogSizeMBDay04, LogSizeMBDay04 = LogSizeMBDay03, LogSizeMBDay03 = LogSizeMBDay02, LogSizeMBDay02 = LogSizeMBDay01,
        DataSpaceUsedMBDay30 = DataSpaceUsedMBDay29, DataSpaceUsedMBDay29 = DataSpaceUsedMBDay28, DataSpaceUsedMBDay28 = DataSpaceUsedMBDay27, DataSpaceUsedMBDay27 = DataSpaceUsedMBDay26, DataSpaceUsedMBDay26 = DataSpaceUsedMBDay25,
        DataSpaceUsedMBDay25 = DataSpaceUsedMBDay24, DataSpaceUsedMBDay24 = DataSpaceUsedMBDay23, DataSpaceUsedMBDay23 = DataSpaceUsedMBDay22, DataSpaceUsedMBDay22 = DataSpaceUsedMBDay21, DataSpaceUsedMBDay21 = DataSpaceUsedMBDay20,
        DataSpaceUsedMBDay20 = DataSpaceUsedMBDay19, DataSpaceUsedMBDay19 = DataSpaceUsedMBDay18, DataSpaceUsedMBDay18 = DataSpaceUsedMBDay17, DataSpaceUsedMBDay17 = DataSpaceUsedMBDay16, DataSpaceUsedMBDay16 = DataSpaceUsedMBDay15,
        DataSpaceUsedMBDay15 = DataSpaceUsedMBDay14, DataSpaceUsedMBDay14 = DataSpaceUsedMBDay13, DataSpaceUsedMBDay13 = DataSpaceUsedMBDay12, DataSpaceUsedMBDay12 = DataSpaceUsedMBDay11, DataSpaceUsedMBDay11 = DataSpaceUsedMBDay10,
        DataSpaceUsedMBDay10 = DataSpaceUsedMBDay09, DataSpaceUsedMBDay09 = DataSpaceUsedMBDay08, DataSpaceUsedMBDay08 = DataSpaceUsedMBDay07, DataSpaceUsedMBDay07 = DataSpaceUsedMBDay06, DataSpaceUsedMBDay06 = DataSpaceUsedMBDay05,
        DataSpaceUsedMBDay05 = DataSpaceUsedMBDay04, DataSpaceUsedMBDay04 = DataSpaceUsedMBDay03, DataSpaceUsedMBDay03 = DataSpaceUsedMBDay02, DataSpaceUsedMBDay02 = DataSpaceUsedMBDay01
    WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName

UPDATE [Database] SET
    TotalSizeMB = @TotalSizeMB, DataSizeMB = @DataSizeMB, DataSpaceUsedMB = @DataSpaceUsedMB,
    DataSpaceAvailableMB = @DataSpaceAvailableMB, DataSpaceAvailablePct = @DataSpaceAvailablePct,
    LogSizeMB = @LogSizeMB, LogSpaceUsedMB = @LogSpaceUsedMB, LogSpaceAvailableMB = @LogSpaceAvailableMB,
    LogSpaceAvailablePct = @LogSpaceAvailablePct, IndexSpaceReservedMB = @IndexSpaceReservedMB,
    IndexSpaceUsedMB = @IndexSpaceUsedMB, LastBackupFULL = @LastBackupFULL, LastBackupDIFF = @LastBackupDIFF,
    LastBackupLOG = @LastBackupLOG, DatabaseStatus = @DatabaseStatus, IsReadOnly = @IsReadOnly,
    RecoveryModel = @RecoveryModel, AutoShrink = @AutoShrink, AutoUpdateStatistics = @AutoUpdateStatistics,
    AutoCreateStatistics = @AutoCreateStatistics, AutoClose = @AutoClose, Trustworthy = @Trustworthy,
    Collation = @Collation, CompatibilityLevel = @CompatibilityLevel, PageVerify = @PageVerify,
    CreateDate = @CreateDate,
    TotalSizeMBDay01 = @TotalSizeMB, DataSizeMBDay01 = @DataSizeMB, LogSizeMBDay01 = @LogSizeMB,
    DataSpaceUsedMBDay01 = @DataSpaceUsedMB,
    TotalSizeMBMonth01 = @TotalSizeMB, DataSizeMBMonth01 = @DataSizeMB, LogSizeMBMonth01 = @LogSizeMB,
    DataSpaceUsedMBMonth01 = @DataSpaceUsedMB,
    TotalSizeMBYear01 = @TotalSizeMB, DataSizeMBYear01 = @DataSizeMB, LogSizeMBYear01 = @LogSizeMB,
    DataSpaceUsedMBYear01 = @DataSpaceUsedMB,
    PrimaryContactEmail = CASE WHEN ISNULL(PrimaryContactEmail, '') = '' THEN @InstanceContact ELSE PrimaryContactEmail END,
    LoadDate = GETDATE()
WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName
GO

CREATE PROCEDURE iuDatabaseFile
    @InstanceName varchar(50),
    @DatabaseName varchar(100),
    @FileName varchar(500),
    @FileSize int,
    @FileMaxSize int,
    @FileGrowth int,
    @FileLogicalName varchar(500)
AS
IF EXISTS (SELECT FileLogicalName FROM DatabaseFile
           WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName AND FileLogicalName = @FileLogicalName)
    UPDATE DatabaseFile SET FileName = @FileName, FileSize = @FileSize, FileMaxSize = @FileMaxSize, FileGrowth = @FileGrowth
    WHERE InstanceName = @InstanceName AND DatabaseName = @DatabaseName AND FileLogicalName = @FileLogicalName
ELSE
    INSERT INTO DatabaseFile (InstanceName, DatabaseName, FileLogicalName, FileName, FileSize, FileMaxSize, FileGrowth)
    VALUES (@InstanceName, @DatabaseName, @FileLogicalName, @FileName, @FileSize, @FileMaxSize, @FileGrowth)
GO

CREATE MASTER KEY ENCRYPTION BY PASSWORD = 'Application_Data#MasterKey1'
GO

CREATE CERTIFICATE PrivateDataCertificate WITH SUBJECT = 'Application_Data private data'
GO

CREATE SYMMETRIC KEY PrivateDataKey WITH ALGORITHM = AES_256 ENCRYPTION BY CERTIFICATE PrivateDataCertificate
GO

-- Insert or update one stored login; the password is kept encrypted with PrivateDataKey.
CREATE PROCEDURE iuLoginPassword
    @Login varchar(128),
    @Description varchar(255),
    @Password nvarchar(500)
AS
OPEN SYMMETRIC KEY PrivateDataKey DECRYPTION BY CERTIFICATE PrivateDataCertificate
IF EXISTS (SELECT [Login] FROM LoginPassword WHERE [Login] = @Login)
    UPDATE LoginPassword SET [Description] = @Description,
        EncryptedPassword = ENCRYPTBYKEY(KEY_GUID('PrivateDataKey'), @Password)
    WHERE [Login] = @Login
ELSE
    INSERT INTO LoginPassword ([Login], [Description], EncryptedPassword)
    VALUES (@Login, @Description, ENCRYPTBYKEY(KEY_GUID('PrivateDataKey'), @Password))
CLOSE SYMMETRIC KEY PrivateDataKey
GO

INSERT INTO Config (ConfigName, ConfigValue) VALUES ('AppName', 'DBA Portal')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('FooterText', 'DBA Portal - SQL Server repository')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('EnableAlerts', 'True')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time1DisplayName', 'New York')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time2DisplayName', 'London')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time3DisplayName', 'Tokyo')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time4DisplayName', 'Sydney')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time1TimeZoneID', 'America/New_York')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time2TimeZoneID', 'Europe/London')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time3TimeZoneID', 'Asia/Tokyo')
INSERT INTO Config (ConfigName, ConfigValue) VALUES ('Time4TimeZoneID', 'Australia/Sydney')
GO

INSERT INTO InstanceBusinessCriticalLevel (BusinessCriticalLevel, BusinessCriticalResponse)
VALUES ('Level 1', 'Level 1 - respond within 15 minutes, 24x7')
INSERT INTO InstanceBusinessCriticalLevel (BusinessCriticalLevel, BusinessCriticalResponse)
VALUES ('Level 2', 'Level 2 - respond within 1 hour, 24x7')
INSERT INTO InstanceBusinessCriticalLevel (BusinessCriticalLevel, BusinessCriticalResponse)
VALUES ('Level 3', 'Level 3 - respond within 4 hours, business hours')
GO
