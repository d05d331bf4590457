// Stand-in for Microsoft SQL Server's network protocol (not the real product): the TDS listener and its connections.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn.Engine;

namespace SqlServerStandIn.Tds
{
    public sealed class TdsServer
    {
        readonly IInstance instance;
        readonly IPAddress address;
        readonly int port;

        public TdsServer(IInstance instance, IPAddress address, int port) { this.instance = instance; this.address = address; this.port = port; }

        public void Run()
        {
            var listener = new TcpListener(address, port);
            listener.Start();
            Console.WriteLine($"ready: {instance.ServerName} listening on {address}:{port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Connection(instance, client).Run()) { IsBackground = true }.Start();
            }
        }
    }

    sealed class Connection
    {
        const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Login = 0x10, PreLogin = 0x12;
        const int SelectCmd = 0xC1, DmlCmd = 0xC3;
        readonly IInstance instance;
        readonly TcpClient client;
        readonly Stream net, output;
        readonly BlockingCollection<(byte Type, byte Status, byte[] Data)> requests = new();
        volatile ISession? session;
        Login7? login;
        int packetSize = 4096;

        public Connection(IInstance instance, TcpClient client)
        {
            this.instance = instance; this.client = client;
            client.NoDelay = true;
            net = client.GetStream();
            output = new BufferedStream(net, 32768);
        }

        public void Run()
        {
            try
            {
                new Thread(ReadRequests) { IsBackground = true }.Start();
                foreach (var (type, status, data) in requests.GetConsumingEnumerable())
                {
                    var w = new TdsWriter();
                    switch (type)
                    {
                        case PreLogin: PreLoginReply(w); break;
                        case Login: if (!LogIn(w, new Login7(data))) { Send(w); return; } break;
                        case SqlBatch: case Rpc:
                            if (session == null) return;
                            // Status 0x10 asks SQL Server to reset the connection but keep its
                            // open transaction. This stub treats it like 0x08 and replaces the
                            // whole session, so a running transaction is not carried over.
                            if ((status & 0x18) != 0) Reset(w);
                            if (type == SqlBatch) Batch(w, data); else Procedures(w, data);
                            break;
                        case Attention: w.DoneToken(TdsWriter.Done, TdsWriter.DoneAttn, 0, 0); break;
                        default: return;
                    }
                    Send(w);
                }
            }
            catch (Exception e) when (e is not (IOException or SocketException or ObjectDisposedException)) { Console.Error.WriteLine(e); }
            catch (Exception) { }
            finally { session?.Dispose(); client.Close(); }
        }

        /// <summary>Reads whole messages; an attention cancels the running request at once.</summary>
        void ReadRequests()
        {
            try
            {
                var message = new MemoryStream();
                var header = new byte[8];
                byte status = 0;
                while (true)
                {
                    net.ReadExactly(header);
                    if (message.Length == 0) status = header[1];
                    var body = new byte[((header[2] << 8) | header[3]) - 8];
                    net.ReadExactly(body);
                    message.Write(body);
                    if ((header[1] & 1) == 0) continue;
                    if (header[0] == Attention) session?.Cancel();
                    requests.Add((header[0], status, message.ToArray()));
                    message.SetLength(0);
                }
            }
            catch (Exception) { }
            finally { requests.CompleteAdding(); }
        }

        void Send(TdsWriter w)
        {
            var data = w.Buffer.GetBuffer();
            int length = (int)w.Buffer.Length, spid = session?.Spid ?? 0, id = 1, at = 0;
            do
            {
                int n = Math.Min(packetSize - 8, length - at);
                bool last = at + n == length;
                output.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, (byte)id++, 0 });
                output.Write(data, at, n);
                at += n;
            } while (at < length);
            output.Flush();
        }

        void PreLoginReply(TdsWriter w)
        {
            // options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data
            byte[] options = { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF };
            w.Bytes(options);
            // The MARS byte is always answered off here, whatever the client asks, where SQL
            // Server would grant multiple active result sets on request.
            w.Bytes(new byte[] { 11, 0, 0x08, 0x34, 0, 0, 2, 0, 0 });
        }

        bool LogIn(TdsWriter w, Login7 l)
        {
            try
            {
                // An integrated login gets no SSPI exchange in this stub: the session opens on the
                // flag alone, while SQL Server authenticates the Windows account through SSPI
                // tokens first.
                session = instance.Login(l.User, l.Integrated ? null : l.Password, l.Integrated, l.Database, l.Host, l.App, l.ClientPid);
            }
            catch (Exception e)
            {
                Error(w, e as SqlError ?? new SqlError(18456, 14, 1, e.Message), TdsWriter.Done, 0);
                return false;
            }
            login = l;
            w.EnvChange(1, session.Database, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{session.Database}'.", instance.ServerName, "", 1);
            w.CollationChange();
            w.LoginAck("SQL Server stand-in", 11, 0, 2100);
            packetSize = Math.Clamp(l.PacketSize, 512, 32767);
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.DoneToken(TdsWriter.Done, 0, 0, 0);
            return true;
        }

        /// <summary>A pooled connection taken again: a fresh session with the same login, as SQL Server resets one.</summary>
        void Reset(TdsWriter w)
        {
            session?.Dispose();
            session = instance.Login(login!.User, login.Integrated ? null : login.Password, login.Integrated, login.Database, login.Host, login.App, login.ClientPid);
            w.U8(0xE3); w.U16(3); w.U8(18); w.U8(0); w.U8(0);
        }

        void Batch(TdsWriter w, byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipHeaders();
            string sql = r.BatchText();
            Run(w, TdsWriter.Done, false, new(), results => { session!.ExecuteBatch(sql, null, results); return (0, new()); });
        }

        void Procedures(TdsWriter w, byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipHeaders();
            List<RpcCall> calls;
            try { calls = r.Rpc(); }
            catch (SqlError e) { Error(w, e, TdsWriter.Done, 0); return; }
            for (int i = 0; i < calls.Count; i++)
            {
                var call = calls[i];
                var ps = call.Parameters;
                bool more = i < calls.Count - 1;
                Run(w, TdsWriter.DoneProc, more, ps, results =>
                {
                    if (call.Name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && ps.Count > 0)
                    {
                        session!.ExecuteBatch(Convert.ToString(ps[0].Value) ?? "", ps.Skip(ps.Count > 1 ? 2 : 1).ToList(), results);
                        return (0, ps.Where(p => p.IsOutput).ToList());
                    }
                    var outcome = new ProcedureOutcome { Results = results };
                    session!.ExecuteProcedure(call.Name, ps, outcome);
                    return (outcome.ReturnValue, outcome.OutputParameters);
                });
            }
        }

        /// <summary>Runs one batch or procedure call and writes its results, errors and final DONE.</summary>
        void Run(TdsWriter w, byte done, bool more, List<Parameter> request, Func<List<Result>, (int ReturnValue, List<Parameter> Outputs)> execute)
        {
            var results = new List<Result>();
            string database = session!.Database;
            (int ReturnValue, List<Parameter> Outputs) outcome = (0, new());
            SqlError? error = null;
            try { outcome = execute(results); }
            catch (SqlError e) { error = e; }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                error = new SqlError(50000, 16, 1, e.Message);
            }
            byte inner = done == TdsWriter.Done ? TdsWriter.Done : TdsWriter.DoneInProc;
            foreach (var result in results)
                switch (result)
                {
                    case ResultSet rs:
                        w.ColMetadata(rs.Columns);
                        foreach (var row in rs.Rows) w.Row(rs.Columns, row);
                        w.DoneToken(inner, TdsWriter.DoneMore | TdsWriter.DoneCount, SelectCmd, rs.Rows.Count);
                        break;
                    case RowCount rc: w.DoneToken(inner, TdsWriter.DoneMore | TdsWriter.DoneCount, DmlCmd, rc.Count); break;
                    case InfoMessage m: w.Message(false, m.Number, 1, 0, m.Message, instance.ServerName, "", 1); break;
                }
            if (session.Database != database) w.EnvChange(1, session.Database, database);
            int status = more ? TdsWriter.DoneMore : 0;
            if (error != null) { Error(w, error, done, status); return; }
            if (done == TdsWriter.DoneProc)
            {
                w.ReturnStatus(outcome.ReturnValue);
                foreach (var p in outcome.Outputs)
                    w.ReturnValue(Math.Max(0, request.FindIndex(q => q.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase))), p);
            }
            w.DoneToken(done, status, 0, 0);
        }

        void Error(TdsWriter w, SqlError e, byte done, int status)
        {
            w.Message(true, e.Number, e.State, e.Class, e.Message, instance.ServerName, "", 1);
            w.DoneToken(done, status | TdsWriter.DoneError, 0, 0);
        }
    }
}
