/*
 * Tests the jig loop of Editor.Drag. In the traces below, a queued answer starting with ~ acts as
 * a pointer move: it samples the jig without ending the drag, while an answer without it samples
 * once more and ends the drag. A move that repeats the previous one is sampled with status Other,
 * and no Update or draw follows it. Each jig records what Sampler, Update or WorldDraw saw in its
 * Log, and the tests compare that log, the drag result and the host entity's position with the
 * expected sequence.
 */
using System;
using System.Collections.Generic;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Xunit;

namespace LanlaZa.Tests
{
    /// <summary>A plug-in's wrapper of an entity of the host's drawing.</summary>
    public sealed class HostEntity : Entity
    {
        /// <summary>
        /// Wraps the pointer from hostEntityPointer so that MoveJig can pass Entity.UnmanagedObject
        /// back to hostMoveEntity.
        /// </summary>
        public HostEntity(IntPtr entity) : base(entity, false)
        {
        }
    }

    /// <summary>Moves its entity to the acquired point; a point past x = 100 cancels.</summary>
    public sealed class MoveJig : EntityJig
    {
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Last point the sampler accepted; Update moves the entity there.
        /// </summary>
        private Point3d m_to;

        public MoveJig(Entity entity) : base(entity)
        {
        }

        protected internal override SamplerStatus Sampler(JigPrompts prompts)
        {
            // "Back" is the keyword's global name, so typing "b" ends the drag with status Keyword
            // and StringResult "Back".
            PromptPointResult result = prompts.AcquirePoint(new JigPromptPointOptions("Move to [Back]", "Back"));
            Log.Add("sample " + prompts.FirstTime + " " + result.Status);
            // Other comes back for a move that repeats the previous one. NoChange then skips
            // Update, which is why "~1,1" twice logs one update.
            if (result.Status == PromptStatus.Other)
                return SamplerStatus.NoChange;
            // The X > 100 test lets the sampler itself cancel: "~200,0" ends the drag with Cancel,
            // and the queued "5,5" is never applied.
            if (result.Status == PromptStatus.Cancel || result.Value.X > 100)
                return SamplerStatus.Cancel;
            m_to = result.Value;
            return SamplerStatus.OK;
        }

        protected internal override bool Update()
        {
            // Moves the real host entity, so EntityPoint can check the effect after the drag.
            Host.hostMoveEntity(Entity.UnmanagedObject, m_to.X, m_to.Y, m_to.Z);
            Log.Add("update " + m_to);
            return true;
        }
    }

    /// <summary>Draws a circle of the acquired radius around the origin.</summary>
    public sealed class RadiusJig : DrawJig
    {
        public readonly List<string> Log = new List<string>();
        private double m_radius;

        protected internal override SamplerStatus Sampler(JigPrompts prompts)
        {
            // With the base point at the origin, the move "~3,4" gives distance 5 (a 3-4-5
            // triangle), logged as "draw 5". NullResponseAccepted lets an empty answer end the
            // drag with OK and the DefaultValue 2.5.
            var options = new JigPromptDistanceOptions("Radius") { BasePoint = new Point3d(0, 0, 0), UseBasePoint = true, DefaultValue = 2.5,
                UserInputControls = UserInputControls.NullResponseAccepted };
            PromptDoubleResult result = prompts.AcquireDistance(options);
            if (result.Status == PromptStatus.Other)
                return SamplerStatus.NoChange;
            m_radius = result.Value;
            return SamplerStatus.OK;
        }

        protected internal override bool WorldDraw(WorldDraw draw)
        {
            // The suffix appears only if WorldDraw is called with a draw object whose native
            // pointer is zero; the expected logs never contain it.
            Log.Add("draw " + m_radius + (draw.UnmanagedObject != IntPtr.Zero ? "" : " without a context"));
            return true;
        }
    }

    /// <summary>Draws nothing; records what each sample acquired.</summary>
    public sealed class AcquireJig : DrawJig
    {
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Chooses which Acquire method a sample calls, so one jig class can test angles and text
        /// alike.
        /// </summary>
        private readonly Func<JigPrompts, PromptResult> m_acquire;

        public AcquireJig(Func<JigPrompts, PromptResult> acquire)
        {
            m_acquire = acquire;
        }

        protected internal override SamplerStatus Sampler(JigPrompts prompts)
        {
            // Returning OK every time counts each sample as a change, so every answer, final or
            // not, adds one log entry.
            Log.Add(m_acquire(prompts).ToString());
            return SamplerStatus.OK;
        }

        protected internal override bool WorldDraw(WorldDraw draw)
        {
            return true;
        }
    }

    public class JigTests : DocumentTest
    {
        private readonly IntPtr m_entity;

        public JigTests()
        {
            // A top-level POINT at the origin on layer 0; its pointer feeds both HostEntity and
            // EntityPoint.
            m_entity = Host.hostEntityPointer(Host.hostAddEntity("POINT", "0", 0, 0, 0, 0, 0));
        }

        private Point3d EntityPoint()
        {
            var point = new double[3];
            Host.hostEntityPoint(m_entity, point);
            return new Point3d(point[0], point[1], point[2]);
        }

        [Fact]
        public void AnEntityJigIsSampledAndUpdatedForEachMoveUntilTheFinalAnswer()
        {
            var jig = new MoveJig(new HostEntity(m_entity));
            // Trace: the first move samples (FirstTime True, OK) and updates to 1,1; the repeated
            // move gives Other with no update; "5,5" samples, updates and ends the drag with OK.
            Host.Queue("~1,1", "~1,1", "5,5");
            PromptResult result = Editor.Drag(jig);

            Assert.Equal(PromptStatus.OK, result.Status);
            Assert.Equal(new Point3d(5, 5, 0), ((PromptPointResult)result).Value);
            Assert.Equal(new Point3d(5, 5, 0), EntityPoint());
            Assert.Equal(new[] { "sample True OK", "update (1,1,0)", "sample False Other", "sample False OK", "update (5,5,0)" }, jig.Log);
        }

        [Fact]
        public void ADrawJigIsDrawnForEachSampleThatChanged()
        {
            var jig = new RadiusJig();
            // The second "~3,4" repeats the first, so it gives NoChange and no draw; "10" draws
            // once more and ends the drag, giving the two log entries.
            Host.Queue("~3,4", "~3,4", "10");
            PromptResult result = Editor.Drag(jig);

            Assert.Equal(10.0, ((PromptDoubleResult)result).Value);
            Assert.Equal(new[] { "draw 5", "draw 10" }, jig.Log);
            // The host echoes each answer after the prompt text, with the default shown in
            // brackets.
            Assert.Contains("Radius <2.5000>: ~3,4", Host.TakeLog());
        }

        [Fact]
        public void AnglesAndTextAreAcquiredToo()
        {
            var angle = new AcquireJig(p => p.AcquireAngle(new JigPromptAngleOptions("Angle") { BasePoint = new Point3d(1, 1, 0), UseBasePoint = true }));
            // From base 1,1 the move to 1,2 points straight up, an angle of π/2. The typed "180"
            // is read in degrees and returned as π radians.
            Host.Queue("~1,2", "180");
            Assert.Equal(Math.PI, ((PromptDoubleResult)Editor.Drag(angle)).Value, 9);
            Assert.Equal(new[] { "((OK,)," + Math.PI / 2 + ")", "((OK,)," + Math.PI + ")" }, angle.Log);

            var text = new AcquireJig(p => p.AcquireString("Text: "));
            // "~ab" is sampled as text without ending the drag; "cd" is the final answer.
            Host.Queue("~ab", "cd");
            Assert.Equal("cd", Editor.Drag(text).StringResult);
            Assert.Equal(new[] { "(OK,ab)", "(OK,cd)" }, text.Log);
        }

        [Fact]
        public void AKeywordOrANullAnswerEndsTheDrag()
        {
            // "b" matches the Back keyword, so the drag ends with status Keyword instead of a
            // point.
            Host.Queue("~1,1", "b");
            PromptResult keyword = Editor.Drag(new MoveJig(new HostEntity(m_entity)));
            Assert.Equal(PromptStatus.Keyword, keyword.Status);
            Assert.Equal("Back", keyword.StringResult);

            // The empty final answer is accepted because RadiusJig allows a null response, and it
            // yields the default 2.5.
            Host.Queue("~1,0", "");
            var jig = new RadiusJig();
            PromptResult defaulted = Editor.Drag(jig);
            Assert.Equal(PromptStatus.OK, defaulted.Status);
            Assert.Equal(2.5, ((PromptDoubleResult)defaulted).Value);
        }

        [Fact]
        public void TheAnswerOrTheSamplerCancels()
        {
            // The move to 2,2 has already updated the entity before "*Cancel*", and the cancel
            // does not move it back, so it stays at 2,2,0.
            Host.Queue("~2,2", "*Cancel*");
            var jig = new MoveJig(new HostEntity(m_entity));
            Assert.Equal(PromptStatus.Cancel, Editor.Drag(jig).Status);
            Assert.Equal(new Point3d(2, 2, 0), EntityPoint());

            // The sampler cancels on x = 200, so the entity keeps its earlier position. The
            // leftover "5,5" is cleared by DocumentTest.Dispose.
            Host.Queue("~200,0", "5,5");
            Assert.Equal(PromptStatus.Cancel, Editor.Drag(new MoveJig(new HostEntity(m_entity))).Status);
            Assert.Equal(new Point3d(2, 2, 0), EntityPoint());
        }
    }
}
