// Full semantic check of the Game assembly's sources (every file under Game/ and the stubs that
// compile into Game, less the pinned lines of left-out.txt), all at once: every error by file, the missing
// names and members included. Usage: dotnet run --project build/fullcheck -- REPO OUTFILE (build the stubs first).
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System.Collections.Concurrent;
string repo = args[0]; string outFile = args[1];
var files = new List<string>();
foreach (var part in new[] { "Game", "stubs/XLua", "stubs/NGUI", "stubs/ThirdParty" })
{
    var d = Path.Combine(repo, part);
    // Skips build output under obj/ and bin/; the test assumes '/' separators.
    if (Directory.Exists(d)) files.AddRange(Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories).Where(f => !f.Contains("/obj/") && !f.Contains("/bin/")));
}
var pinned = new HashSet<string>();
foreach (var line in File.ReadAllLines(Path.Combine(repo, "build/left-out.txt")))
{
    // A left-out.txt line has the form path # reason; a line with no '#' is ignored.
    var i = line.IndexOf('#'); if (i < 0) continue;
    // Paths whose reason starts with "does not compile" stay in the check so that their errors are
    // listed; any other reason drops the file.
    if (!line.Substring(i + 1).Trim().StartsWith("does not compile")) pinned.Add(Path.Combine(repo, line.Substring(0, i).Trim()));
}
files = files.Where(f => !pinned.Contains(f)).ToList();
var opts = new CSharpParseOptions(LanguageVersion.Latest);
// Each tree carries its file path, which later groups the errors by file.
var trees = files.AsParallel().Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), opts, f)).ToList();
var refs = new List<MetadataReference>();
// The host's trusted assembly list, split on ':' as on Unix, supplies the framework references;
// only System*, netstandard and mscorlib are kept.
var tpa = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(':');
foreach (var r in tpa) if (Path.GetFileName(r).StartsWith("System") || Path.GetFileName(r) == "netstandard.dll" || Path.GetFileName(r) == "mscorlib.dll") refs.Add(MetadataReference.CreateFromFile(r));
foreach (var dll in new[] { "stubs/UnityEngine/bin/Debug/net10.0/UnityEngine.dll", "stubs/PlayMaker/bin/Debug/net10.0/PlayMaker.dll" })
    refs.Add(MetadataReference.CreateFromFile(Path.Combine(repo, dll)));
// Packages come from the NuGet cache under HOME; a package that is not found is reported on stderr
// and skipped, so the names it defines then show up as errors.
var nuget = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".nuget/packages");
foreach (var p in new[] { "sharpziplib/1.4.2/lib/net6.0/ICSharpCode.SharpZipLib.dll", "litjson/0.19.0/lib/net8.0/LitJSON.dll", "protobuf-net/3.4.40/lib/net8.0/protobuf-net.dll", "protobuf-net.core/3.4.40/lib/net8.0/protobuf-net.Core.dll", "keralua/1.4.11/lib/net8.0/KeraLua.dll" })
{
    var full = Path.Combine(nuget, p);
    if (File.Exists(full)) refs.Add(MetadataReference.CreateFromFile(full));
    else Console.Error.WriteLine("missing reference " + full);
}
var comp = CSharpCompilation.Create("Assembly-CSharp", trees, refs, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true));
var diags = new ConcurrentBag<Diagnostic>();
// Gathers each tree's semantic diagnostics in parallel and keeps errors only; the bag has no
// order, so the output below sorts the errors by file and line.
trees.AsParallel().ForAll(t => { foreach (var d in comp.GetSemanticModel(t).GetDiagnostics()) if (d.Severity == DiagnosticSeverity.Error) diags.Add(d); });
using var w = new StreamWriter(outFile);
foreach (var g in diags.GroupBy(d => d.Location.SourceTree?.FilePath ?? "").OrderBy(g => g.Key))
    foreach (var d in g.OrderBy(d => d.Location.GetLineSpan().StartLinePosition.Line))
        w.WriteLine($"{Path.GetRelativePath(repo, g.Key)}({d.Location.GetLineSpan().StartLinePosition.Line + 1}): {d.Id}: {d.GetMessage()}");
// Prints the total error count, the number of distinct files with errors and the number of files
// checked.
Console.WriteLine($"{diags.Count} errors in {diags.Select(d => d.Location.SourceTree?.FilePath).Distinct().Count()} files of {trees.Count}");
