/*
 * Tests selection through the Editor against three host entities added for each test: a LINE from
 * 0,0 to 10,0 on layer 0, a LINE from 5,-5 to 5,5 on locked-able layer Walls that crosses it at
 * 5,0, and a POINT at 20,20. Interactive GetSelection reads one mode per queued line (a pick
 * point, or "W", "C", "F", "P" or "ALL") and ends on an empty line, while the Select methods take
 * their geometry directly. Results are compared as ObjectId arrays built from the host handles.
 */
using System;
using System.Linq;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace LanlaZa.Tests
{
    public class SelectionTests : DocumentTest
    {
        private readonly ObjectId m_line, m_wall, m_point;

        public SelectionTests()
        {
            m_line = Id(Host.hostAddEntity("LINE", "0", 0, 0, 10, 0, 0));
            m_wall = Id(Host.hostAddEntity("LINE", "Walls", 5, -5, 5, 5, 0));
            m_point = Id(Host.hostAddEntity("POINT", "0", 20, 20, 20, 20, 0));
        }

        private static ObjectId Id(long handle)
        {
            return new ObjectId(new IntPtr(handle));
        }

        private static ObjectId[] Ids(PromptSelectionResult result)
        {
            return result.Value.GetObjectIds();
        }

        /// <summary>
        /// Takes x,y pairs, so the number of arguments must be even; each point gets z = 0.
        /// </summary>
        private static Point3dCollection Points(params double[] xy)
        {
            var points = new Point3dCollection();
            for (int i = 0; i < xy.Length; i += 2)
                points.Add(new Point3d(xy[i], xy[i + 1], 0));
            return points;
        }

        [Fact]
        public void InteractiveSelectionTakesOneModeALineUntilAnEmptyLine()
        {
            // First call: "1,0" picks the line, and the window from -1,-6 to 11,6 encloses both
            // lines. The repeated line is dropped, and the order is sorted because it is not
            // checked. Second call: "5,4" picks the wall, and the crossing adds line and wall
            // again; AllowDuplicates keeps the repeat.
            Host.Queue("1,0", "W -1,-6 11,6", "", "5,4", "C -1,-1 11,1", "");
            PromptSelectionResult dropped = Editor.GetSelection();
            Assert.Equal(PromptStatus.OK, dropped.Status);
            Assert.Equal(new[] { m_line, m_wall }, Ids(dropped).OrderBy(id => id.OldIdPtr.ToInt64()));

            PromptSelectionResult kept = Editor.GetSelection(new PromptSelectionOptions { AllowDuplicates = true, MessageForAdding = "Pick walls" });
            Assert.Equal(new[] { m_wall, m_line, m_wall }, Ids(kept));
            Assert.Contains("Pick walls: 5,4\n1 found, 1 total", Host.TakeLog());
        }

        [Fact]
        public void EachSelectedObjectIsOfTheKindItsMethodGives()
        {
            // All three modes select the horizontal line: a pick near it, a fence crossing it at
            // 2,0, and a window around it. The four pick points of the window entry are its
            // corners.
            Host.Queue("1,0.1", "F 2,-2 2,2", "W -1,-1 11,1", "");
            SelectionSet set = Editor.GetSelection(new PromptSelectionOptions { AllowDuplicates = true, PrepareOptionalDetails = true }).Value;

            var picked = Assert.IsType<PickPointSelectedObject>(set[0]);
            Assert.Equal(SelectionMethod.PickPoint, picked.SelectionMethod);
            Assert.Equal(new Point3d(1, 0.1, 0), ((PickPointDescriptor)picked.PickPoint).PointOnLine);
            var fenced = Assert.IsType<FenceSelectedObject>(set[1]);
            Assert.Equal(new Point3d(2, 0, 0), ((PickPointDescriptor)fenced.GetIntersectionPoints().Single()).PointOnLine);
            var windowed = Assert.IsType<CrossingOrWindowSelectedObject>(set[2]);
            Assert.Equal(SelectionMethod.Window, windowed.SelectionMethod);
            Assert.Equal(4, windowed.GetPickPoints().Length);
            Assert.Empty(windowed.OptionalDetails.GetContainers());
        }

        [Fact]
        public void WindowKeepsWhatIsInsideAndCrossingWhatTouches()
        {
            // The window -1,-1 to 11,1 holds the whole horizontal line but only a part of the
            // wall, so Window keeps one entity and Crossing both. The fence from 2,-2 through 2,2
            // to 3,3 crosses only the horizontal line.
            Assert.Equal(new[] { m_line }, Ids(Editor.SelectWindow(new Point3d(-1, -1, 0), new Point3d(11, 1, 0))));
            PromptSelectionResult crossing = Editor.SelectCrossingWindow(new Point3d(-1, -1, 0), new Point3d(11, 1, 0));
            Assert.Equal(new[] { m_line, m_wall }, Ids(crossing));
            Assert.Equal(new[] { m_line }, Ids(Editor.SelectWindowPolygon(Points(-1, -1, 11, -1, 11, 1, -1, 1))));
            PromptSelectionResult crossingPolygon = Editor.SelectCrossingPolygon(Points(-1, -1, 11, -1, 11, 1, -1, 1));
            Assert.Equal(new[] { m_line, m_wall }, Ids(crossingPolygon));
            Assert.Equal(new[] { m_line }, Ids(Editor.SelectFence(Points(2, -2, 2, 2, 3, 3))));
            Assert.Equal(new[] { SelectionMethod.Crossing, SelectionMethod.Crossing }, new[] { crossing.Value[0].SelectionMethod, crossingPolygon.Value[0].SelectionMethod });
        }

        [Fact]
        public void AFilterKeepsTheTypeAndTheLayer()
        {
            Assert.Equal(new[] { m_line, m_wall, m_point }, Ids(Editor.SelectAll()));
            // DXF group code 0 filters by entity type and 8 by layer; the lowercase "line" below
            // still matches, so type matching ignores case.
            Assert.Equal(new[] { m_line, m_wall }, Ids(Editor.SelectAll(new SelectionFilter(new[] { new TypedValue(0, "LINE") }))));
            var walls = new SelectionFilter(new[] { new TypedValue(0, "line"), new TypedValue(8, "Walls") });
            Assert.Equal(new[] { m_wall }, Ids(Editor.SelectCrossingWindow(new Point3d(-1, -1, 0), new Point3d(11, 1, 0), walls)));
            Host.Queue("ALL", "");
            Assert.Equal(new[] { m_wall }, Ids(Editor.GetSelection(walls)));
        }

        [Fact]
        public void NothingSelectedGivesNoneAndCancelGivesCancel()
        {
            // A window that holds nothing gives status None with a null Value, not an empty set.
            PromptSelectionResult none = Editor.SelectWindow(new Point3d(100, 100, 0), new Point3d(200, 200, 0));
            Assert.Equal(PromptStatus.None, none.Status);
            Assert.Null(none.Value);
            // The pick before "*Cancel*" is discarded; the whole selection reports Cancel.
            Host.Queue("1,0", "*Cancel*");
            Assert.Equal(PromptStatus.Cancel, Editor.GetSelection().Status);
        }

        [Fact]
        public void ALockedLayerIsRefusedWhenAsked()
        {
            Host.hostLockLayer("Walls", 1);
            try
            {
                // The same crossing twice: with the option set the wall on locked Walls is left
                // out, and without it both lines come back.
                Host.Queue("C -1,-6 11,6", "", "C -1,-6 11,6", "");
                Assert.Equal(new[] { m_line }, Ids(Editor.GetSelection(new PromptSelectionOptions { RejectObjectsOnLockedLayers = true })));
                Assert.Equal(2, Editor.GetSelection().Value.Count);
            }
            finally
            {
                Host.hostLockLayer("Walls", 0);
            }
        }

        [Fact]
        public void PreviousAndSingleOnly()
        {
            // This window makes the horizontal line the previous selection. "P" reuses it, and
            // SingleOnly ends after that one mode, so "20,20" is never read and the point is not
            // added.
            Editor.SelectWindow(new Point3d(-1, -1, 0), new Point3d(11, 1, 0));
            Host.Queue("P", "20,20");
            Assert.Equal(new[] { m_line }, Ids(Editor.GetSelection(new PromptSelectionOptions { SingleOnly = true })));
        }

        [Fact]
        public void DisposingASelectionSetFreesItInTheHost()
        {
            // The host's live set count is read before disposing, so the check holds whatever
            // other sets exist; disposing the wrapper must free exactly one.
            var set = (SelectionSetDelayMarshalled)Editor.SelectAll().Value;
            int live = Host.hostSelectionSetCount();
            using (new DisposableSelectionSet(set))
            {
            }
            Assert.Equal(live - 1, Host.hostSelectionSetCount());
        }
    }
}
