/*
 * Gives tests direct control of the native host library through P/Invoke, plus a base class that
 * gives each test its own open document. A test opens its document through hostOpenDocument and
 * wraps the returned pointer in a Document. It then queues typed answers with Queue, which the
 * Editor's prompts consume in order, and reads back what the host printed with TakeLog. Host
 * variables and layer locks changed through these calls are set back by the tests that change
 * them, in finally blocks or Dispose, so later tests see the same starting state.
 */
using System;
using System.Runtime.InteropServices;
using LanlaZa.ApplicationServices;
using LanlaZa.ApplicationServices.Core;
using LanlaZa.EditorInput;

namespace LanlaZa.Tests
{
    /// <summary>The stand-in host's control calls, through which a test plays the host's part.</summary>
    internal static class Host
    {
        /// <summary>
        /// Every import below binds to this one native library; those declared with CharSet.Unicode
        /// marshal their string arguments as UTF-16.
        /// </summary>
        private const string Library = "LanlaZaHost";

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern IntPtr hostOpenDocument(string name, int cancel);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern int hostActivateDocument(string name);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern int hostCloseDocument(string name);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern int hostLockDocument(string name, int mode, string command, int veto);

        [DllImport(Library)]
        public static extern void hostSetActivationEnabled(int enabled);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern int hostReactorCount(int kind, string document);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostCommand(string name, int outcome);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostLisp(string expression, int cancel);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostSwitchLayout(string oldName, string newName);

        [DllImport(Library)]
        public static extern void hostChangeView();

        [DllImport(Library)]
        public static extern void hostChangeImpliedSelection();

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostQueueInput(string line);

        [DllImport(Library)]
        public static extern void hostClearInput();

        [DllImport(Library)]
        public static extern void hostCloseStdin(int closed);

        /// <summary>
        /// The returned handle serves both as an ObjectId value (new ObjectId(new IntPtr(handle)))
        /// and as input to hostEntityPointer. Passing another entity's handle as container nests
        /// the new entity inside it, as the nested-entity test does with an INSERT; 0 adds it at
        /// top level.
        /// </summary>
        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern long hostAddEntity(string type, string layer, double x1, double y1, double x2, double y2, long container);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostLockLayer(string layer, int locked);

        [DllImport(Library, CharSet = CharSet.Unicode)]
        public static extern void hostSetVar(string name, string value);

        [DllImport(Library)]
        public static extern int hostSelectionSetCount();

        [DllImport(Library)]
        public static extern IntPtr hostEntityPointer(long handle);

        [DllImport(Library)]
        public static extern void hostMoveEntity(IntPtr entity, double x, double y, double z);

        /// <summary>
        /// The caller supplies the array; JigTests passes three doubles and reads them back as x, y
        /// and z.
        /// </summary>
        [DllImport(Library)]
        public static extern void hostEntityPoint(IntPtr entity, double[] point);

        [DllImport(Library)]
        public static extern IntPtr icApDocDatabase(IntPtr document);

        /// <summary>
        /// Returns a pointer to UTF-16 text, so it stays private behind TakeLog, which turns it
        /// into a managed string.
        /// </summary>
        [DllImport(Library)]
        private static extern IntPtr hostTakeLog();

        /// <summary>What the host printed since the last call.</summary>
        public static string TakeLog()
        {
            return Marshal.PtrToStringUni(hostTakeLog());
        }

        /// <summary>
        /// Each answer becomes one queued input line, consumed front to back by later prompts. A
        /// test therefore queues every answer it needs before the prompt call, including empty
        /// lines and "*Cancel*".
        /// </summary>
        public static void Queue(params string[] answers)
        {
            foreach (string answer in answers)
                hostQueueInput(answer);
        }
    }

    /// <summary>
    /// Opens a document of its own in the host for a test, current, and closes it afterwards; the
    /// document manager is touched first so that its reactors are registered.
    /// </summary>
    public abstract class DocumentTest : IDisposable
    {
        /// <summary>
        /// Shared by every DocumentTest subclass, so each test instance gets a distinct document
        /// name: Test1.dwg, Test2.dwg and so on.
        /// </summary>
        private static int s_count;
        protected readonly string Name;
        protected readonly Document Document;

        /// <summary>
        /// Each access reads the editor of this test's own document, not of whatever document the
        /// host has current.
        /// </summary>
        protected Editor Editor
        {
            get { return Document.Editor; }
        }

        protected DocumentTest()
        {
            // Only the property read matters here; GC.KeepAlive merely gives the value a use.
            GC.KeepAlive(Application.DocumentManager);
            Name = "Test" + (++s_count) + ".dwg";
            Document = Document.Create(Host.hostOpenDocument(Name, 0));
            Host.hostCloseStdin(1);
            // Input and log are reset after the open, so nothing queued or printed while opening
            // reaches the test's prompts or its TakeLog checks.
            Host.hostClearInput();
            Host.TakeLog();
        }

        public virtual void Dispose()
        {
            // Unconsumed answers are dropped before closing, so a test that leaves answers queued
            // (a SingleOnly selection or a cancelled drag, for example) cannot feed the next test.
            // Virtual so a subclass can add its own cleanup.
            Host.hostClearInput();
            Host.hostCloseDocument(Name);
        }
    }
}
