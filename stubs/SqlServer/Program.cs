// Stand-in for Microsoft SQL Server's network protocol (not the real product): command line and start of one instance.
// SqlServer --address 127.0.0.1 --port 1433 --name LOCALHOST --data <folder> [--script <file.sql>]...
using System.Net;
using SqlServerStandIn.Engine;
using SqlServerStandIn.Tds;

string address = "127.0.0.1", name = "LOCALHOST", data = "data";
int port = 1433;
var scripts = new List<string>();
for (int i = 0; i + 1 < args.Length; i += 2)
    switch (args[i])
    {
        case "--address": address = args[i + 1]; break;
        case "--port": port = int.Parse(args[i + 1]); break;
        case "--name": name = args[i + 1]; break;
        case "--data": data = args[i + 1]; break;
        case "--script": scripts.Add(Path.GetFullPath(args[i + 1])); break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
data = Path.GetFullPath(data);
Directory.CreateDirectory(data);
// The scripts install the instance's databases once: a marker in the data folder says they ran, so restarts keep the data.
string marker = Path.Combine(data, "scripts.installed");
var instance = new Instance(name, data, port);
if (!File.Exists(marker))
{
    foreach (var script in scripts)
    {
        Console.WriteLine("running " + script);
        instance.RunScript(script);
    }
    File.WriteAllLines(marker, scripts);
}
new TdsServer(instance, IPAddress.Parse(address), port).Run();
return 0;
