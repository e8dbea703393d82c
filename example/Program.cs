// The host's part: opens a document in the stand-in host, prints the document events as they
// arrive, and runs one host action or public call per input line; the lines after a call answer
// its prompts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using LanlaZa.ApplicationServices;
using LanlaZa.ApplicationServices.Core;
using LanlaZa.EditorInput;
using LanlaZa.Runtime;
using Teigha.DatabaseServices;

static class Program
{
    /// <summary>
    /// Each import binds one export of the LanlaZaHost library, with string arguments marshaled as
    /// UTF-16 by CharSet.Unicode; the calls below always pass 0 as cancel, and they discard the
    /// IntPtr from hostOpenDocument and the int results.
    /// </summary>
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern IntPtr hostOpenDocument(string name, int cancel);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostActivateDocument(string name);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostCloseDocument(string name);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostLockDocument(string name, int mode, string command, int veto);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostCommand(string name, int outcome);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostLisp(string expression, int cancel);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostSwitchLayout(string oldName, string newName);
    [DllImport("LanlaZaHost")] static extern void hostChangeView();
    [DllImport("LanlaZaHost")] static extern void hostChangeImpliedSelection();
    /// <summary>
    /// Returns a pointer to a UTF-16 line that Main converts with Marshal.PtrToStringUni; a zero
    /// pointer becomes null and ends the input loop.
    /// </summary>
    [DllImport("LanlaZaHost")] static extern IntPtr hostReadLine();
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern long hostAddEntity(string type, string layer, double x1, double y1, double x2, double y2, long container);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostLockLayer(string layer, int locked);
    /// <summary>
    /// Turns a handle printed by the entity call into the native pointer that HostEntity wraps for
    /// dragentity.
    /// </summary>
    [DllImport("LanlaZaHost")] static extern IntPtr hostEntityPointer(long handle);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostSetVar(string name, string value);
    [DllImport("LanlaZaHost")] static extern void hostMoveEntity(IntPtr entity, double x, double y, double z);

    /// <summary>
    /// Each access searches the documents again, so after activate or close the next editor call
    /// reaches whichever document is active at that moment.
    /// </summary>
    static Editor Editor => ActiveDocument().Editor;

    /// <summary>
    /// Returns the first document whose IsActive is set, or null when none is.
    /// </summary>
    static Document ActiveDocument()
    {
        foreach (Document document in Application.DocumentManager)
            if (document.IsActive)
                return document;
        return null;
    }

    /// <summary>
    /// Keyed by the first word of a line; each action receives all the words, so a[0] is the key
    /// itself and arguments start at a[1]. Optional trailing words act by count: "lock NAME MODE
    /// MYCMD x" parses MODE by its exact enum name, passes command "MYCMD" and passes veto 1
    /// because a fifth word exists, whatever it says; "command LINE failed" passes outcome 2, an
    /// unlisted outcome word passes -1 and a missing one 0; "entity" passes container 0 unless an
    /// eighth word supplies one.
    /// </summary>
    static readonly Dictionary<string, Action<string[]>> Calls = new Dictionary<string, Action<string[]>>
    {
        ["open"] = a => hostOpenDocument(a[1], 0),
        ["activate"] = a => hostActivateDocument(a[1]),
        ["close"] = a => hostCloseDocument(a[1]),
        ["lock"] = a => hostLockDocument(a[1], (int)Enum.Parse(typeof(DocumentLockMode), a[2]), a.Length > 3 ? a[3] : "", a.Length > 4 ? 1 : 0),
        ["command"] = a => hostCommand(a[1], a.Length > 2 ? Array.IndexOf(new[] { "ended", "cancelled", "failed", "unknown" }, a[2]) : 0),
        ["lisp"] = a => hostLisp(string.Join(" ", a, 1, a.Length - 1), 0),
        ["layout"] = a => hostSwitchLayout(a[1], a[2]),
        ["view"] = a => hostChangeView(),
        ["implied"] = a => hostChangeImpliedSelection(),
        ["documents"] = a => { int n = 0; foreach (Document d in Application.DocumentManager) Console.WriteLine("document " + ++n + " " + d.LockMode() + (d.IsActive ? " active" : "")); },
        ["updatescreen"] = a => Application.UpdateScreen(),
        ["regen"] = a => Editor.Regen(),
        ["modelspace"] = a => Editor.SwitchToModelSpace(),
        ["paperspace"] = a => Editor.SwitchToPaperSpace(),
        ["setview"] = a => Editor.SetCurrentView(new ViewTableRecord()),
        ["viewport"] = a => Console.WriteLine(Editor.GetViewportNumber(new System.Windows.Point(double.Parse(a[1]), double.Parse(a[2])))),
        ["entity"] = a => Console.WriteLine("handle " + hostAddEntity(a[1], a[2], D(a[3]), D(a[4]), D(a[5]), D(a[6]), a.Length > 7 ? long.Parse(a[7]) : 0)),
        ["locklayer"] = a => hostLockLayer(a[1], 1),
        ["getpoint"] = a =>
        {
            // UseBasePoint is on whenever any second word exists, but P gives a real base only
            // from three coordinate words: "getpoint 5" turns the base point on at (0,0,0), while
            // "getpoint 1 2 3" uses (1,2,3).
            var options = new PromptPointOptions("Point") { UseBasePoint = a.Length > 1, BasePoint = P(a, 1) };
            // The global, local and display names are all "Undo", so the keyword list handed to
            // the host reads "Undo _Undo".
            options.Keywords.Add("Undo", "Undo", "Undo");
            // Prints the prompt result object, whose text comes from its own ToString.
            Console.WriteLine(Editor.GetPoint(options));
        },
        ["getcorner"] = a => Console.WriteLine(Editor.GetCorner("Other corner: ", P(a, 1))),
        ["getdouble"] = a => Console.WriteLine(Editor.GetDouble(new PromptDoubleOptions("Scale") { DefaultValue = 1 })),
        ["getdistance"] = a => Console.WriteLine(Editor.GetDistance(new PromptDistanceOptions("Length") { UseBasePoint = a.Length > 1, BasePoint = P(a, 1) })),
        ["getangle"] = a => Console.WriteLine(Editor.GetAngle(new PromptAngleOptions("Angle") { UseBasePoint = a.Length > 1, BasePoint = P(a, 1) })),
        ["getinteger"] = a => Console.WriteLine(Editor.GetInteger(new PromptIntegerOptions("Count") { LowerLimit = 1, UpperLimit = 10 })),
        ["getstring"] = a => Console.WriteLine(Editor.GetString(new PromptStringOptions("Name") { AllowSpaces = true })),
        ["getkeywords"] = a => Console.WriteLine(Editor.GetKeywords("Choose", a.Skip(1).ToArray())),
        ["getentity"] = a => Console.WriteLine(Editor.GetEntity("Select an object: ")),
        ["getnestedentity"] = a => Console.WriteLine(Editor.GetNestedEntity("Select a nested object: ")),
        ["getselection"] = a => Print(Editor.GetSelection(new PromptSelectionOptions { AllowDuplicates = a.Contains("duplicates") })),
        ["selectall"] = a => Print(a.Length > 1 ? Editor.SelectAll(new SelectionFilter(new[] { new TypedValue(0, a[1]) })) : Editor.SelectAll()),
        ["selectwindow"] = a => Print(Editor.SelectWindow(P(a, 1), P(a, 4))),
        ["selectcrossingwindow"] = a => Print(Editor.SelectCrossingWindow(P(a, 1), P(a, 4))),
        ["selectwindowpolygon"] = a => Print(Editor.SelectWindowPolygon(Points(a))),
        ["selectcrossingpolygon"] = a => Print(Editor.SelectCrossingPolygon(Points(a))),
        ["selectfence"] = a => Print(Editor.SelectFence(Points(a))),
        ["dragentity"] = a => Console.WriteLine(Editor.Drag(new MoveJig(new HostEntity(hostEntityPointer(long.Parse(a[1])))))),
        ["dragcircle"] = a => Console.WriteLine(Editor.Drag(new RadiusJig())),
        ["distancetostring"] = a => Console.WriteLine(Converter.DistanceToString(D(a[2]), Parse<DistanceUnitFormat>(a[1]), a.Length > 3 ? int.Parse(a[3]) : -1)),
        ["stringtodistance"] = a => Console.WriteLine(Converter.StringToDistance(Rest(a, 2), Parse<DistanceUnitFormat>(a[1]))),
        ["angletostring"] = a => Console.WriteLine(Converter.AngleToString(D(a[2]), Parse<AngularUnitFormat>(a[1]), a.Length > 3 ? int.Parse(a[3]) : -1)),
        ["stringtoangle"] = a => Console.WriteLine(Converter.StringToAngle(Rest(a, 2), Parse<AngularUnitFormat>(a[1]))),
        ["stringtorawangle"] = a => Console.WriteLine(Converter.StringToRawAngle(Rest(a, 2), Parse<AngularUnitFormat>(a[1]))),
        ["setvar"] = a => hostSetVar(a[1], Rest(a, 2)),
        ["getsysvar"] = a => Console.WriteLine(Application.GetSystemVariable(a[1])),
        ["config"] = a => Config(a),
        ["colorplotstyles"] = a => { foreach (string style in LanlaZa.PlottingServices.PlotConfigManager.ColorDependentPlotStyles) Console.WriteLine(style); },
        ["namedplotstyles"] = a => { foreach (string style in LanlaZa.PlottingServices.PlotConfigManager.NamedPlotStyles) Console.WriteLine(style); },
    };

    /// <summary>
    /// Parses an enum member name in any casing; Enum.Parse also accepts a numeric string here.
    /// </summary>
    static T Parse<T>(string name) => (T)Enum.Parse(typeof(T), name, true);

    /// <summary>
    /// Rebuilds the text from word i onward with single spaces: the words setvar, NAME, a, b with i
    /// = 2 give "a b", and i equal to the word count gives "".
    /// </summary>
    static string Rest(string[] a, int i) => string.Join(" ", a, i, a.Length - i);

    /// <summary>config profile|global|dialog write NAME VALUE, read NAME or subsection NAME.</summary>
    static void Config(string[] a)
    {
        // Each call opens one section, uses it for a single action and disposes it at the end of
        // the using block.
        UserConfigurationManager manager = Application.UserConfigurationManager;
        // "profile" and "global" pick those sections; any other first argument, "dialog" included,
        // opens the dialog section, which takes the manager as its argument.
        using (IConfigurationSection section = a[1] == "profile" ? manager.OpenCurrentProfile() : a[1] == "global" ? manager.OpenGlobalSection() : manager.OpenDialogSection(manager))
        {
            // The third word chooses the action. A write with no value words stores "" rather than
            // null, so it never deletes the property. Any word other than write or read makes sure
            // the named subsection exists, by opening or creating it and closing it at once.
            if (a[2] == "write")
                section.WriteProperty(a[3], Rest(a, 4));
            else if (a[2] == "read")
                Console.WriteLine(section.ReadProperty(a[3], "(none)"));
            else if (section.ContainsSubsection(a[3]))
                section.OpenSubsection(a[3]).Close();
            else
                section.CreateSubsection(a[3]).Close();
        }
    }

    /// <summary>A plug-in's wrapper of an entity of the host's drawing.</summary>
    sealed class HostEntity : Entity
    {
        /// <summary>
        /// Holds the native pointer from hostEntityPointer; MoveJig later reads it back through
        /// UnmanagedObject to move the entity.
        /// </summary>
        public HostEntity(IntPtr entity) : base(entity, false) { }
    }

    /// <summary>Moves its entity to the acquired point.</summary>
    sealed class MoveJig : EntityJig
    {
        /// <summary>
        /// The last point acquired with status OK; any other status leaves it as it was, so Update
        /// then repeats the previous target.
        /// </summary>
        Teigha.Geometry.Point3d m_to;
        public MoveJig(Entity entity) : base(entity) { }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            PromptPointResult result = prompts.AcquirePoint("Move to: ");
            if (result.Status == PromptStatus.OK)
                m_to = result.Value;
            // OK and Cancel map across directly; every other prompt status, a keyword or an error
            // for example, becomes NoChange and leaves m_to unchanged.
            return result.Status == PromptStatus.OK ? SamplerStatus.OK : result.Status == PromptStatus.Cancel ? SamplerStatus.Cancel : SamplerStatus.NoChange;
        }

        protected override bool Update()
        {
            // Moves the host's entity to m_to through its native pointer and prints the target; it
            // returns true in every case.
            hostMoveEntity(Entity.UnmanagedObject, m_to.X, m_to.Y, m_to.Z);
            Console.WriteLine("Update: entity moved to " + m_to);
            return true;
        }
    }

    /// <summary>Draws a circle of the acquired radius around the origin.</summary>
    sealed class RadiusJig : DrawJig
    {
        /// <summary>
        /// The radius from the last OK sample; it stays 0 until one arrives.
        /// </summary>
        double m_radius;

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            // UseBasePoint is turned on without setting BasePoint, so the distance is measured
            // from the options' default base point.
            var options = new JigPromptDistanceOptions("Radius: ") { UseBasePoint = true };
            PromptDoubleResult result = prompts.AcquireDistance(options);
            if (result.Status == PromptStatus.OK)
                m_radius = result.Value;
            // Uses the same mapping as MoveJig.Sampler, and only OK stores the value.
            return result.Status == PromptStatus.OK ? SamplerStatus.OK : result.Status == PromptStatus.Cancel ? SamplerStatus.Cancel : SamplerStatus.NoChange;
        }

        protected override bool WorldDraw(Teigha.GraphicsInterface.WorldDraw draw)
        {
            // Draws nothing through draw; it only prints the current radius and returns true.
            Console.WriteLine("WorldDraw: circle of radius " + m_radius);
            return true;
        }
    }

    /// <summary>
    /// Prints the status, then one indented line per selected object when the result carries a set.
    /// </summary>
    static void Print(PromptSelectionResult result)
    {
        Console.WriteLine(result.Status);
        if (result.Value != null)
            foreach (SelectedObject selected in result.Value)
                Console.WriteLine("  " + selected);
    }

    /// <summary>
    /// Reads coordinate pairs from a[1] onward, each with z = 0. For example, "selectfence 0 0 10 0
    /// 10 5" yields (0,0,0), (10,0,0) and (10,5,0), and a trailing unpaired word is ignored.
    /// </summary>
    static Teigha.Geometry.Point3dCollection Points(string[] a)
    {
        var points = new Teigha.Geometry.Point3dCollection();
        for (int i = 1; i + 1 < a.Length; i += 2)
            points.Add(new Teigha.Geometry.Point3d(D(a[i]), D(a[i + 1]), 0));
        return points;
    }

    /// <summary>
    /// Invariant culture, so the decimal separator is always "." whatever the machine's locale.
    /// </summary>
    static double D(string text) => double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Reads x, y and z from a[i] through a[i+2] and falls back to the origin when those three
    /// words are not all present. "selectwindow 0 0 10 10" gives (0,0,10) for P(a,1) and the origin
    /// for P(a,4), since five words cannot reach index 6.
    /// </summary>
    static Teigha.Geometry.Point3d P(string[] a, int i) => a.Length > i + 2 ? new Teigha.Geometry.Point3d(D(a[i]), D(a[i + 1]), D(a[i + 2])) : new Teigha.Geometry.Point3d(0, 0, 0);

    static void Main()
    {
        DocumentCollection documents = Application.DocumentManager;
        // Subscribed before the printing handler of the same event, so Watch attaches a new
        // document's handlers first. It is also subscribed before the first open, so even that
        // document's later events are printed.
        documents.DocumentCreated += (s, e) => Watch(e.Document);
        documents.DocumentCreateStarted += (s, e) => Console.WriteLine("event DocumentCreateStarted");
        documents.DocumentCreated += (s, e) => Console.WriteLine("event DocumentCreated");
        documents.DocumentCreationCanceled += (s, e) => Console.WriteLine("event DocumentCreationCanceled");
        documents.DocumentToBeActivated += (s, e) => Console.WriteLine("event DocumentToBeActivated");
        documents.DocumentActivated += (s, e) => Console.WriteLine("event DocumentActivated");
        documents.DocumentToBeDeactivated += (s, e) => Console.WriteLine("event DocumentToBeDeactivated");
        documents.DocumentBecameCurrent += (s, e) => Console.WriteLine("event DocumentBecameCurrent");
        documents.DocumentActivationChanged += (s, e) => Console.WriteLine("event DocumentActivationChanged " + e.NewValue);
        documents.DocumentLockModeWillChange += (s, e) => Console.WriteLine("event DocumentLockModeWillChange " + e.MyCurrentMode + " -> " + e.MyNewMode + " by " + e.GlobalCommandName);
        documents.DocumentLockModeChanged += (s, e) => Console.WriteLine("event DocumentLockModeChanged " + e.MyPreviousMode + " -> " + e.MyCurrentMode + " by " + e.GlobalCommandName);
        documents.DocumentLockModeChangeVetoed += (s, e) => Console.WriteLine("event DocumentLockModeChangeVetoed by " + e.GlobalCommandName);
        documents.DocumentToBeDestroyed += (s, e) => Console.WriteLine("event DocumentToBeDestroyed");
        documents.DocumentDestroyed += (s, e) => Console.WriteLine("event DocumentDestroyed " + e.FileName);
        // Opens the first document only after every handler is in place, so its creation and
        // activation events are printed too.
        hostOpenDocument("Drawing1.dwg", 0);
        // Runs until hostReadLine returns a zero pointer, which PtrToStringUni turns into null.
        for (string line; (line = Marshal.PtrToStringUni(hostReadLine())) != null;)
        {
            // Splitting on spaces with RemoveEmptyEntries collapses runs of spaces, so a blank
            // line gives no words and is skipped.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // The lookup is case-sensitive, so "Open" is reported as an unknown line.
            if (Calls.TryGetValue(words[0], out Action<string[]> call))
            {
                try
                {
                    call(words);
                }
                catch (Teigha.Runtime.Exception e)
                {
                    // Only Teigha.Runtime.Exception is caught here; its message is printed and the
                    // loop goes on to the next line.
                    Console.WriteLine("error: " + e.Message);
                }
            }
            else
                Console.WriteLine("unknown line: " + line);
        }
    }

    /// <summary>
    /// Runs once per created document through DocumentCreated, so every document opened by the loop
    /// gets its own command, Lisp, layout, view and implied-selection handlers.
    /// </summary>
    static void Watch(Document document)
    {
        document.CommandWillStart += (s, e) => Console.WriteLine("event CommandWillStart " + e.GlobalCommandName);
        document.CommandEnded += (s, e) => Console.WriteLine("event CommandEnded " + e.GlobalCommandName);
        document.CommandCancelled += (s, e) => Console.WriteLine("event CommandCancelled " + e.GlobalCommandName);
        document.CommandFailed += (s, e) => Console.WriteLine("event CommandFailed " + e.GlobalCommandName);
        document.UnknownCommand += (s, e) => Console.WriteLine("event UnknownCommand " + e.GlobalCommandName);
        document.LispWillStart += (s, e) => Console.WriteLine("event LispWillStart " + e.FirstLine);
        document.LispEnded += (s, e) => Console.WriteLine("event LispEnded");
        document.LispCancelled += (s, e) => Console.WriteLine("event LispCancelled");
        document.LayoutSwitching += (s, e) => Console.WriteLine("event LayoutSwitching " + e.OldLayout + " -> " + e.NewLayout);
        document.LayoutSwitched += (s, e) => Console.WriteLine("event LayoutSwitched " + e.NewLayout);
        document.ViewChanged += (s, e) => Console.WriteLine("event ViewChanged");
        document.ImpliedSelectionChanged += (s, e) => Console.WriteLine("event ImpliedSelectionChanged");
    }
}
