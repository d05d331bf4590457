// Stand-in for Microsoft SQL Server (not the real product): the contract between the TDS front end (Tds/)
// and the T-SQL engine (Engine/) that runs the project's T-SQL on SQLite files.
using System;
using System.Collections.Generic;

namespace SqlServerStandIn.Engine
{
    /// <summary>The column and parameter types the stand-in exchanges with clients.</summary>
    public enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Real, Money, DateTime, NVarChar, VarChar, NText, VarBinary, UniqueIdentifier }

    public sealed class Column
    {
        public string Name = "";
        public SqlType Type = SqlType.NVarChar;
        public int Length = 4000;      // characters for NVarChar/VarChar, bytes for VarBinary; -1 = (max)
        public byte Precision = 18;    // Decimal
        public byte Scale = 0;         // Decimal
        public bool Nullable = true;
    }

    public sealed class Parameter
    {
        public string Name = "";       // with '@'
        public SqlType Type = SqlType.NVarChar;
        public object? Value;          // null or DBNull for NULL; .NET values: int, long, short, byte, bool, decimal, double, float, DateTime, string, byte[], Guid
        public bool IsOutput;
        public int Length = 4000;
        public byte Precision = 18;
        public byte Scale = 0;
    }

    public abstract class Result { }

    /// <summary>One result set; row values are .NET values matching the column types, or null for NULL.</summary>
    public sealed class ResultSet : Result
    {
        public List<Column> Columns = new();
        public List<object?[]> Rows = new();
    }

    /// <summary>"(n rows affected)" of an INSERT/UPDATE/DELETE/SELECT INTO.</summary>
    public sealed class RowCount : Result
    {
        public int Count;
        public RowCount(int count) { Count = count; }
    }

    /// <summary>An informational message (PRINT, RAISERROR with severity &lt;= 10).</summary>
    public sealed class InfoMessage : Result
    {
        public int Number; public string Message = "";
        public InfoMessage(int number, string message) { Number = number; Message = message; }
    }

    /// <summary>An error as SQL Server sends it. Thrown by the engine; the batch ends there.</summary>
    public sealed class SqlError : Exception
    {
        public int Number; public byte State; public byte Class;
        public SqlError(int number, byte @class, byte state, string message) : base(message)
        { Number = number; Class = @class; State = state; }
    }

    /// <summary>What a procedure call (RPC) returns besides its result list.</summary>
    public sealed class ProcedureOutcome
    {
        public List<Result> Results = new();
        public int ReturnValue;
        public List<Parameter> OutputParameters = new();   // the OUTPUT parameters with their final values
    }

    /// <summary>One instance = one process. Implemented by Engine.Instance.</summary>
    public interface IInstance
    {
        string ServerName { get; }
        /// <summary>Runs a T-SQL file split on lines holding only GO (used for db/Application_Data.sql and seeds).</summary>
        void RunScript(string path);
        /// <summary>LOGIN7: SQL login (checked against the instance's logins) or integrated (password null,
        /// accepted as the instance's configured Windows login). Throws SqlError 18456 / 4060.</summary>
        ISession Login(string login, string? password, bool integrated, string database, string hostName, string appName, int clientPid);
    }

    /// <summary>One connection (spid). Not used from two threads at once.</summary>
    public interface ISession : IDisposable
    {
        int Spid { get; }
        string Database { get; }   // current database; the front end sends ENVCHANGE when it changes
        /// <summary>SQL batch, or sp_executesql (parameters given; OUTPUT parameters get their Value updated in place).
        /// Results are appended in order; on error throws SqlError after appending what came before.</summary>
        void ExecuteBatch(string sql, IReadOnlyList<Parameter>? parameters, List<Result> results);
        /// <summary>RPC by procedure name (CommandType.StoredProcedure).</summary>
        void ExecuteProcedure(string name, IReadOnlyList<Parameter> parameters, ProcedureOutcome outcome);
        /// <summary>Attention (cancel) from the client.</summary>
        void Cancel();
    }
}
