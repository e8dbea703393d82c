// The host's part: opens a document in the stand-in host, prints the document events as they
// arrive, and runs one host action or public call per input line; the lines after a call answer
// its prompts.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LanlaZa.ApplicationServices;
using LanlaZa.ApplicationServices.Core;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;

static class Program
{
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern IntPtr hostOpenDocument(string name, int cancel);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostActivateDocument(string name);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostCloseDocument(string name);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern int hostLockDocument(string name, int mode, string command, int veto);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostCommand(string name, int outcome);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostLisp(string expression, int cancel);
    [DllImport("LanlaZaHost", CharSet = CharSet.Unicode)] static extern void hostSwitchLayout(string oldName, string newName);
    [DllImport("LanlaZaHost")] static extern void hostChangeView();
    [DllImport("LanlaZaHost")] static extern void hostChangeImpliedSelection();
    [DllImport("LanlaZaHost")] static extern IntPtr hostReadLine();

    static Editor Editor => ActiveDocument().Editor;

    static Document ActiveDocument()
    {
        foreach (Document document in Application.DocumentManager)
            if (document.IsActive)
                return document;
        return null;
    }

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
    };

    static void Main()
    {
        DocumentCollection documents = Application.DocumentManager;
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
        hostOpenDocument("Drawing1.dwg", 0);
        for (string line; (line = Marshal.PtrToStringUni(hostReadLine())) != null;)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (Calls.TryGetValue(words[0], out Action<string[]> call))
                call(words);
            else
                Console.WriteLine("unknown line: " + line);
        }
    }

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
