using System;
using System.IO;
using System.Linq;
using AcSelectByViewState;
using AcSelectByViewState.CODOnlineServiceClient;
using AcSelectByViewState.ToolMain;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlugInTests
{
    /// <summary>
    /// This one editor is shared by every test, and ImpliedSelection keeps the last selection,
    /// which is why some tests reset it to an empty array.
    /// </summary>
    private static readonly Editor Ed = Application.DocumentManager.MdiActiveDocument.Editor;

    /// <summary>Runs the action with these answers on standard input; gives what it wrote.</summary>
    private static string Run(string input, Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Standard input is replaced and left that way, because each run sets its own; only
        // standard output is restored, even when the action throws.
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    private static ObjectId Insert(Transaction tr, ObjectId space, ObjectId block, string state = null)
    {
        BlockReference reference = new BlockReference(new Point3d(0, 0, 0), block);
        ObjectId id = ((BlockTableRecord)tr.GetObject(space, OpenMode.ForWrite)).AppendEntity(reference);
        if (state != null) reference.DynamicBlockReferencePropertyCollection[0].Value = state;
        return id;
    }

    [Fact]
    public void SelectsTheReferencesInTheCurrentSpaceThatShowTheChosenState()
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        ObjectId model = db.CurrentSpaceId, openDoor, closedDoor, closedDoorThroughAnotherAnonymousBlock, plain;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            BlockTable table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
            ObjectId paper = table["*Paper_Space"];
            BlockTableRecord door = new BlockTableRecord { Name = "Tür" };
            ObjectId doorId = table.Add(door);
            door.AddVisibilityParameter("Offen", "Zu", "Halb");
            plain = Insert(tr, model, table.Add(new BlockTableRecord { Name = "Fenster" }));
            openDoor = Insert(tr, model, doorId);
            closedDoor = Insert(tr, model, doorId, "Zu");
            // This second Zu reference gets an anonymous block of its own, yet it is expected in
            // the same selection as the first.
            closedDoorThroughAnotherAnonymousBlock = Insert(tr, model, doorId, "Zu");
            // These paper space references are expected to stay out of every selection made below.
            Insert(tr, paper, doorId, "Zu");
            Insert(tr, paper, doorId, "Halb");
            Insert(tr, paper, doorId);
        }

        // a block without visibility states is asked again; the anonymous block stands for its dynamic block
        string output = Run(plain + "\n" + closedDoor + "\nzu\n", () => Tool.RunTool(false, false));
        // Splitting on the prompt text and subtracting one counts how often the prompt appeared,
        // here twice.
        Assert.Equal(2, output.Split(new[] { "Wählen Sie eine Blockreferenz" }, StringSplitOptions.None).Length - 1);
        Assert.Equal(new[] { closedDoor, closedDoorThroughAnotherAnonymousBlock }, Ed.ImpliedSelection.OrderBy(id => id.ToString()));

        Run(closedDoor + "\nOffen\n", () => Tool.RunTool(false, false));
        Assert.Equal(new[] { openDoor }, Ed.ImpliedSelection);

        Ed.SetImpliedSelection(new ObjectId[0]);
        output = Run(openDoor + "\nHalb\n", () => Tool.RunTool(false, false));
        // The message is expected to show the state in upper case, although the answer given was
        // Halb.
        Assert.Contains("Keine Blockreferenzen mit Sichtbarkeit: \"HALB\" gefunden.", output);
        Assert.Empty(Ed.ImpliedSelection);

        // With empty input, the entity prompt ends with Cancel, so the state prompt must not
        // follow.
        output = Run("", () => Tool.RunTool(false, false));
        Assert.DoesNotContain("Wählen Sie den Status", output);
    }

    [Fact]
    public void LoadsWithoutLicenceRegistersItsCommandsAndUnregisters()
    {
        string plugIn = typeof(mInitialize).Assembly.Location;
        string output;
        using (CODServiceStandIn.CODService.Start())
        {
            Ed.SetImpliedSelection(new ObjectId[0]);
            // Each input line runs one command after Initialize; AcSelectByViewState is expected
            // to report the missing licence rather than prompt.
            output = Run("LizenzInfo-AcTemplate\nAcSelectByViewState\n", () => Autodesk.AutoCAD.Host.Program.Main(new[] { plugIn }));
        }
        Assert.False(mInitialize._IsLizensiert);
        foreach (CommandInfo command in mInitialize._Commands) Assert.Contains(command.LoadMessage, output);
        Assert.Contains("Für AcSelectByViewState ist auf diesem Rechner keine Lizenz vorhanden.", output);
        Assert.Contains("AcSelectByViewState hat auf diesem Rechner keine gültige Lizenz.", output);
        Assert.DoesNotContain("Wählen Sie eine Blockreferenz", output);
        Assert.Empty(Ed.ImpliedSelection);
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryUpdate.KeyName))
        {
            Assert.Equal(plugIn, key.GetValue("LOADER"));
            Assert.Equal(new[] { "AcSelectByViewState", "LizenzInfo-AcTemplate", "Unregister-AcSelectByViewState" },
                key.OpenSubKey("Commands").GetValueNames().OrderBy(n => n, StringComparer.Ordinal));
        }

        // This load registers the tool again before the unregister command runs, so the key's
        // absence shows that the command removed it.
        Run("Unregister-AcSelectByViewState\n", () => Autodesk.AutoCAD.Host.Program.Main(new[] { plugIn }));
        Assert.Null(Registry.CurrentUser.OpenSubKey(RegistryUpdate.KeyName));
    }

    [Fact]
    public void LoadsAnUpdateIntoTheToolsFolder()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "COD", "AcSelectByViewState_R19.000");
        Directory.CreateDirectory(folder);
        string update = Path.GetTempFileName();
        File.WriteAllText(update, "update");
        // Deleting any earlier copy first ensures the content check below reflects a fresh
        // download.
        File.Delete(Path.Combine(folder, "codupdate.exe"));

        Assert.True(Update.loadUpdate(new Uri(update).AbsoluteUri, "AcSelectByViewState", "R19.000"));
        Assert.Equal("update", File.ReadAllText(Path.Combine(folder, "codupdate.exe")));
        // A blank location is expected to give false rather than throw.
        Assert.False(Update.loadUpdate(" ", "AcSelectByViewState", "R19.000"));
    }
}
