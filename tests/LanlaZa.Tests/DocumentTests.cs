/*
 * Drives the host through its Host calls and checks what the managed wrappers raise: collection
 * events for opening, activating, locking and closing documents, and per-document events for
 * commands, Lisp, layouts, view and selection. It also checks how many reactors the wrappers
 * register with the host, the display calls the host logs, and the wrapping of the document's
 * database. Document and Name are inherited from DocumentTest. Each event test subscribes, acts,
 * asserts and then unsubscribes in finally, because the handlers sit on shared objects and would
 * otherwise fire during later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanlaZa.ApplicationServices;
using LanlaZa.ApplicationServices.Core;
using Teigha.DatabaseServices;
using Xunit;

namespace LanlaZa.Tests
{
    public class DocumentTests : DocumentTest
    {
        /// <summary>
        /// This is the application-wide collection, shared by every test, so handlers added to it
        /// must always be removed.
        /// </summary>
        private readonly DocumentCollection m_documents = Application.DocumentManager;
        [Fact]
        public void OpeningADocumentFiresCreateAndActivateEventsInOrderAndListsIt()
        {
            var events = new List<string>();
            // One list records every handler in firing order; ToBeDeactivated also records whether
            // the document being left is the fixture's Document.
            DocumentCollectionEventHandler started = (s, e) => events.Add("CreateStarted"), created = (s, e) => events.Add("Created"),
                canceled = (s, e) => events.Add("CreationCanceled"), toBeActivated = (s, e) => events.Add("ToBeActivated"),
                activated = (s, e) => events.Add("Activated"), current = (s, e) => events.Add("BecameCurrent"),
                toBeDeactivated = (s, e) => events.Add("ToBeDeactivated " + (e.Document == Document));
            DocumentActivationChangedEventHandler activation = (s, e) => events.Add("ActivationChanged " + e.NewValue);
            m_documents.DocumentCreateStarted += started;
            m_documents.DocumentCreated += created;
            m_documents.DocumentCreationCanceled += canceled;
            m_documents.DocumentToBeActivated += toBeActivated;
            m_documents.DocumentActivated += activated;
            m_documents.DocumentBecameCurrent += current;
            m_documents.DocumentToBeDeactivated += toBeDeactivated;
            m_documents.DocumentActivationChanged += activation;
            try
            {
                // The second argument of hostOpenDocument picks the outcome: 0 completes the open,
                // while 1 cancels it after CreateStarted. Document.Create returns the same wrapper
                // the collection lists, as the Assert.Same below shows.
                Document second = Document.Create(Host.hostOpenDocument("Second.dwg", 0));
                Host.hostOpenDocument("Canceled.dwg", 1);
                // Turning activation off raises ActivationChanged with NewValue False.
                Host.hostSetActivationEnabled(0);

                // For a completed open, Created comes before the old document is deactivated and
                // the new one activated. The canceled open adds only CreateStarted and
                // CreationCanceled and is not listed, which leaves the count at 2.
                Assert.Equal(new[] { "CreateStarted", "Created", "ToBeDeactivated True", "ToBeActivated", "Activated", "BecameCurrent",
                    "CreateStarted", "CreationCanceled", "ActivationChanged False" }, events);
                Assert.True(second.IsActive);
                Assert.False(Document.IsActive);
                Assert.Equal(2, m_documents.Count);
                var all = new Document[3];
                // Copying at index 1 leaves slot 0 null and puts the documents after it in opening
                // order.
                m_documents.CopyTo(all, 1);
                Assert.Equal(new[] { null, Document, second }, all);
                Assert.Same(second, m_documents.Cast<Document>().Last());
            }
            finally
            {
                m_documents.DocumentCreateStarted -= started;
                m_documents.DocumentCreated -= created;
                m_documents.DocumentCreationCanceled -= canceled;
                m_documents.DocumentToBeActivated -= toBeActivated;
                m_documents.DocumentActivated -= activated;
                m_documents.DocumentBecameCurrent -= current;
                m_documents.DocumentToBeDeactivated -= toBeDeactivated;
                m_documents.DocumentActivationChanged -= activation;
                // Second.dwg is closed so later tests do not find an extra document.
                Host.hostCloseDocument("Second.dwg");
            }
        }

        [Fact]
        public void LockModeChangesCarryTheModesAndAVetoKeepsTheMode()
        {
            DocumentLockModeWillChangeEventArgs will = null;
            DocumentLockModeChangedEventArgs changed = null;
            DocumentLockModeChangeVetoedEventArgs vetoed = null;
            DocumentLockModeWillChangeEventHandler onWill = (s, e) => will = e;
            DocumentLockModeChangedEventHandler onChanged = (s, e) => changed = e;
            DocumentLockModeChangeVetoedEventHandler onVetoed = (s, e) => vetoed = e;
            m_documents.DocumentLockModeWillChange += onWill;
            m_documents.DocumentLockModeChanged += onChanged;
            m_documents.DocumentLockModeChangeVetoed += onVetoed;
            try
            {
                // The last argument of hostLockDocument is a veto flag; 0 lets the change through,
                // from NotLocked to Write, with the command name carried in the changed event.
                Host.hostLockDocument(Name, (int)DocumentLockMode.Write, "LINE", 0);
                Assert.Same(Document, will.Document);
                Assert.Equal(DocumentLockMode.NotLocked, will.MyCurrentMode);
                Assert.Equal(DocumentLockMode.Write, will.MyNewMode);
                Assert.Equal(DocumentLockMode.NotLocked, changed.MyPreviousMode);
                Assert.Equal(DocumentLockMode.Write, changed.MyCurrentMode);
                Assert.Equal(DocumentLockMode.Write, changed.CurrentMode);
                Assert.Equal("LINE", changed.GlobalCommandName);
                Assert.Equal(DocumentLockMode.Write, Document.LockMode());
                Assert.Null(vetoed);

                // With the veto flag set, the ExclusiveWrite request raises only the vetoed event,
                // and the document keeps its Write mode.
                Host.hostLockDocument(Name, (int)DocumentLockMode.ExclusiveWrite, "ERASE", 1);
                Assert.Equal("ERASE", vetoed.GlobalCommandName);
                Assert.Equal(DocumentLockMode.Write, Document.LockMode(false));
            }
            finally
            {
                m_documents.DocumentLockModeWillChange -= onWill;
                m_documents.DocumentLockModeChanged -= onChanged;
                m_documents.DocumentLockModeChangeVetoed -= onVetoed;
            }
        }

        [Fact]
        public void ClosingADocumentFiresToBeDestroyedAndDestroyedWithItsName()
        {
            var events = new List<string>();
            DocumentCollectionEventHandler toBeDestroyed = (s, e) => events.Add("ToBeDestroyed " + (e.Document == Document));
            DocumentDestroyedEventHandler destroyed = (s, e) => events.Add("Destroyed " + e.FileName);
            m_documents.DocumentToBeDestroyed += toBeDestroyed;
            m_documents.DocumentDestroyed += destroyed;
            try
            {
                // Closing raises ToBeDestroyed with the document first, then Destroyed with its
                // file name; afterwards the collection is empty.
                Host.hostCloseDocument(Name);
                Assert.Equal(new[] { "ToBeDestroyed True", "Destroyed " + Name }, events);
                Assert.Empty(m_documents);
            }
            finally
            {
                m_documents.DocumentToBeDestroyed -= toBeDestroyed;
                m_documents.DocumentDestroyed -= destroyed;
            }
        }

        [Fact]
        public void EditorNotificationsReachTheActiveDocumentsEvents()
        {
            var events = new List<string>();
            CommandEventHandler willStart = (s, e) => events.Add("WillStart " + e.GlobalCommandName);
            CommandEventHandler ended = (s, e) => events.Add("Ended " + e.GlobalCommandName);
            CommandEventHandler cancelled = (s, e) => events.Add("Cancelled " + e.GlobalCommandName);
            CommandEventHandler failed = (s, e) => events.Add("Failed " + e.GlobalCommandName);
            UnknownCommandEventHandler unknown = (s, e) => events.Add("Unknown " + e.GlobalCommandName);
            LispWillStartEventHandler lisp = (s, e) => events.Add("Lisp " + e.FirstLine);
            EventHandler lispEnded = (s, e) => events.Add("LispEnded");
            EventHandler lispCancelled = (s, e) => events.Add("LispCancelled");
            LayoutSwitchingEventHandler switching = (s, e) => events.Add("Switching " + e.OldLayout + ">" + e.NewLayout);
            LayoutSwitchedEventHandler switched = (s, e) => events.Add("Switched " + e.NewLayout);
            EventHandler view = (s, e) => events.Add("View");
            EventHandler implied = (s, e) => events.Add("Implied " + (s == Document));
            Document.CommandWillStart += willStart;
            Document.CommandEnded += ended;
            Document.CommandCancelled += cancelled;
            Document.CommandFailed += failed;
            Document.UnknownCommand += unknown;
            Document.LispWillStart += lisp;
            Document.LispEnded += lispEnded;
            Document.LispCancelled += lispCancelled;
            Document.LayoutSwitching += switching;
            Document.LayoutSwitched += switched;
            Document.ViewChanged += view;
            Document.ImpliedSelectionChanged += implied;
            try
            {
                // The second argument of hostCommand picks the ending: 0 ended, 1 cancelled and 2
                // failed, each after WillStart. With 3 only UnknownCommand fires, with no
                // WillStart.
                Host.hostCommand("LINE", 0);
                Host.hostCommand("MOVE", 1);
                Host.hostCommand("COPY", 2);
                Host.hostCommand("FOO", 3);
                // For Lisp, 0 ends and 1 cancels. FirstLine holds only the text before the first
                // newline, so "(setq a 1)\n(princ)" is reported as "(setq a 1)".
                Host.hostLisp("(setq a 1)\n(princ)", 0);
                Host.hostLisp("(exit)", 1);
                Host.hostSwitchLayout("Model", "Layout1");
                Host.hostChangeView();
                // The sender of ImpliedSelectionChanged is the Document itself.
                Host.hostChangeImpliedSelection();
                Assert.Equal(new[] { "WillStart LINE", "Ended LINE", "WillStart MOVE", "Cancelled MOVE", "WillStart COPY", "Failed COPY",
                    "Unknown FOO", "Lisp (setq a 1)", "LispEnded", "Lisp (exit)", "LispCancelled", "Switching Model>Layout1",
                    "Switched Layout1", "View", "Implied True" }, events);

                events.Clear();
                // Opening Other.dwg makes it active, so a command there must not reach the fixture
                // document's handlers. Once the fixture document is active again, its events fire
                // again.
                Host.hostOpenDocument("Other.dwg", 0);
                Host.hostCommand("LINE", 0);
                Assert.Empty(events);
                Host.hostActivateDocument(Name);
                Host.hostCommand("ERASE", 0);
                Assert.Equal(new[] { "WillStart ERASE", "Ended ERASE" }, events);
            }
            finally
            {
                Document.CommandWillStart -= willStart;
                Document.CommandEnded -= ended;
                Document.CommandCancelled -= cancelled;
                Document.CommandFailed -= failed;
                Document.UnknownCommand -= unknown;
                Document.LispWillStart -= lisp;
                Document.LispEnded -= lispEnded;
                Document.LispCancelled -= lispCancelled;
                Document.LayoutSwitching -= switching;
                Document.LayoutSwitched -= switched;
                Document.ViewChanged -= view;
                Document.ImpliedSelectionChanged -= implied;
                Host.hostCloseDocument("Other.dwg");
            }
        }

        [Fact]
        public void UnsubscribingTheLastHandlerRemovesTheReactorsAndStopsTheEvents()
        {
            // hostReactorCount takes a kind and an optional document name: kind 1 counts editor
            // reactors, kind 2 counts reactors on the named document and kind 0 counts collection
            // reactors. The editor baseline is recorded because other wrappers may already have
            // registered.
            int editorReactors = Host.hostReactorCount(1, null);
            int count = 0;
            CommandEventHandler first = (s, e) => count++, second = (s, e) => count += 10;
            Document.CommandWillStart += first;
            Document.CommandWillStart += second;
            Document.CommandEnded += first;
            // Three subscriptions across two events add just one editor reactor and one document
            // reactor, so all command events of a document share them.
            Assert.Equal(editorReactors + 1, Host.hostReactorCount(1, null));
            Assert.Equal(1, Host.hostReactorCount(2, Name));

            // After both WillStart handlers are removed, CommandEnded still holds first, so the
            // reactors stay. The LINE command adds only first's 1 through Ended, giving 0 + 1 = 1.
            Document.CommandWillStart -= first;
            Document.CommandWillStart -= second;
            Host.hostCommand("LINE", 0);
            Assert.Equal(1, count);
            Assert.Equal(editorReactors + 1, Host.hostReactorCount(1, null));

            // Removing the last handler drops both reactors, and a further command leaves the
            // count at 1.
            Document.CommandEnded -= first;
            Assert.Equal(editorReactors, Host.hostReactorCount(1, null));
            Assert.Equal(0, Host.hostReactorCount(2, Name));
            Host.hostCommand("LINE", 0);
            Assert.Equal(1, count);
        }

        [Fact]
        public void ADocumentCollectionRegistersItsReactorsUntilDisposed()
        {
            int registered = Host.hostReactorCount(0, null);
            // A new collection registers a reactor of its own. Dispose removes it, after which its
            // handlers stay silent even when a document is opened and closed.
            var documents = new DocumentCollection();
            var created = new List<Document>();
            documents.DocumentCreated += (s, e) => created.Add(e.Document);
            Assert.Equal(registered + 1, Host.hostReactorCount(0, null));

            documents.Dispose();
            Assert.Equal(registered, Host.hostReactorCount(0, null));
            Host.hostOpenDocument("Unwatched.dwg", 0);
            Host.hostCloseDocument("Unwatched.dwg");
            Assert.Empty(created);
        }

        [Fact]
        public void DisplayCallsReachTheHost()
        {
            Application.UpdateScreen();
            Document.Editor.UpdateScreen();
            Document.Editor.Regen();
            Document.Editor.SwitchToPaperSpace();
            Document.Editor.SwitchToModelSpace();
            // Application.UpdateScreen and Editor.UpdateScreen write the same log entry, so the
            // log holds it twice in call order.
            Assert.Equal("[display updated]\n[display updated]\n[regenerated]\n[paper space]\n[model space]\n", Host.TakeLog());
            using (var view = new ViewTableRecord())
            {
                Document.Editor.SetCurrentView(view);
                // Removing "0x" from the log lets the record's address be matched against its bare
                // hexadecimal form.
                Assert.Contains("[view set from record " + view.UnmanagedObject.ToString("x"), Host.TakeLog().Replace("0x", ""));
            }
            // The host maps the screen point (250.7, 10) to viewport 3.
            Assert.Equal(3, Document.Editor.GetViewportNumber(new System.Windows.Point(250.7, 10)));
        }

        [Fact]
        public void TheDocumentWrapsTheHostsDatabaseOnce()
        {
            // Document.Database wraps the pointer the host gives for this document.
            // TransactionManager returns that same instance rather than a second wrapper.
            Assert.Equal(Host.icApDocDatabase(Document.UnmanagedObject), Document.Database.UnmanagedObject);
            Assert.Same(Document.Database, Document.TransactionManager.Database);
        }
    }
}
