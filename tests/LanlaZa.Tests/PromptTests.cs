/*
 * Tests the Editor's Get prompts against the host. Each test queues typed answers, calls one or
 * more prompts that consume them in order, and checks the returned status, value or keyword plus
 * the text the host printed. A prompt that refuses an answer prints a message and asks again, so
 * those tests queue one extra answer and look for the message in TakeLog. When the queue runs out
 * during a prompt, as in the entity test, the prompt ends with Cancel. Layer locks and ANGBASE
 * changes are undone in finally blocks.
 */
using System;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace LanlaZa.Tests
{
    /// <summary>A plug-in's entity class; its runtime class is named like the host's LINE type.</summary>
    public sealed class Line : Entity
    {
        /// <summary>
        /// Has no native object; the entity test uses it only as a class passed to AddAllowedClass.
        /// </summary>
        public Line() : base(IntPtr.Zero, false)
        {
        }
    }

    public class PromptTests : DocumentTest
    {
        [Fact]
        public void GetPointAndGetCornerReturnThePointTyped()
        {
            // "4.5,-6" has only two coordinates, and the corner comes back with z = 0.
            Host.Queue("1,2,3", "4.5,-6");
            var options = new PromptPointOptions("Point: ") { UseBasePoint = true, BasePoint = new Point3d(1, 1, 0), UseDashedLine = true };
            PromptPointResult point = Editor.GetPoint(options);
            PromptPointResult corner = Editor.GetCorner("Other corner: ", new Point3d(0, 0, 0));

            Assert.Equal(PromptStatus.OK, point.Status);
            Assert.Equal(new Point3d(1, 2, 3), point.Value);
            Assert.Equal(new Point3d(4.5, -6, 0), corner.Value);
            // Because of the UseDashedLine option, the log shows a dashed-line note from the base
            // point before the echoed answer.
            Assert.Contains("(dashed line from 1,1,0)\nPoint: 1,2,3", Host.TakeLog());
        }

        [Fact]
        public void GetDoubleGetDistanceAndGetAngleReadTheirUnitsAndPoints()
        {
            // Answers in order: scale 2.5; point 4,3, which from base 1,-1 is offset 3,4 and so
            // distance 5; typed distance 12.75; "90" read as degrees, giving π/2; and point 1,1
            // for the last angle.
            Host.Queue("2.5", "4,3", "12.75", "90", "1,1");
            Assert.Equal(2.5, Editor.GetDouble("Scale: ").Value);
            var distance = new PromptDistanceOptions("Length: ") { UseBasePoint = true, BasePoint = new Point3d(1, -1, 0) };
            Assert.Equal(5.0, Editor.GetDistance(distance).Value, 9);
            Assert.Equal(12.75, Editor.GetDistance("Length: ").Value);
            Assert.Equal(Math.PI / 2, Editor.GetAngle("Angle: ").Value, 9);
            var angle = new PromptAngleOptions("Angle: ") { UseBasePoint = true, BasePoint = new Point3d(0, 0, 0) };
            // Even with ANGBASE set to 1, the angle picked from the origin to 1,1 comes back as
            // π/4, so the base does not shift an angle given by points.
            Host.hostSetVar("ANGBASE", "1");
            try
            {
                Assert.Equal(Math.PI / 4, Editor.GetAngle(angle).Value, 9);
            }
            finally
            {
                Host.hostSetVar("ANGBASE", "0");
            }
        }

        [Fact]
        public void GetIntegerRefusesAValueOutsideTheLimitsAndAsksAgain()
        {
            // 12 is above UpperLimit 10, so the host prints the range message and reads the next
            // answer, 7.
            Host.Queue("12", "7");
            var options = new PromptIntegerOptions("Count: ") { LowerLimit = 1, UpperLimit = 10 };
            PromptIntegerResult result = Editor.GetInteger(options);
            Assert.Equal(7, result.Value);
            Assert.Contains("Value must be between 1 and 10.", Host.TakeLog());
        }

        [Fact]
        public void GetStringTakesTheFirstWordUnlessSpacesAreAllowed()
        {
            // The first call returns only "two", and the second reads the whole next line, so the
            // rest of the first line is dropped, not kept for later.
            Host.Queue("two words", "two words");
            Assert.Equal("two", Editor.GetString("Name: ").StringResult);
            Assert.Equal("two words", Editor.GetString(new PromptStringOptions("Name: ") { AllowSpaces = true }).StringResult);
        }

        [Fact]
        public void KeywordsAnswerByLocalNameOrAbbreviationWithTheGlobalName()
        {
            // Consumed in order: "no" matches local No and returns global Non; "Y" abbreviates
            // Yes; "" takes the <Yes> default; "maybe" is refused; "eXit" matches the local
            // keyword.
            Host.Queue("no", "Y", "", "maybe", "eXit");
            PromptResult byName = Editor.GetKeywords(new PromptKeywordOptions("Continue [Yes/No]", "Oui Non"));
            Assert.Equal(PromptStatus.OK, byName.Status);
            Assert.Equal("Non", byName.StringResult);
            Assert.Equal("Yes", Editor.GetKeywords("Continue", "Yes", "No").StringResult);
            PromptResult byDefault = Editor.GetKeywords(new PromptKeywordOptions("Go [Yes/No] <Yes>", "Yes No"));
            Assert.Equal((PromptStatus.OK, "Yes"), (byDefault.Status, byDefault.StringResult));

            // The local name eXit comes from the bracket text and the global name Exit from the
            // second argument, so StringResult carries the global form.
            var options = new PromptDoubleOptions("Scale [eXit]", "Exit");
            PromptDoubleResult scale = Editor.GetDouble(options);
            Assert.Equal(PromptStatus.Keyword, scale.Status);
            Assert.Equal("Exit", scale.StringResult);
            Assert.Contains("Invalid input or keyword.", Host.TakeLog());
        }

        [Fact]
        public void ArbitraryInputComesBackAsTyped()
        {
            Host.Queue("red", "blue");
            // With AllowArbitraryInput, text that is not a point comes back as status Keyword with
            // the text unchanged.
            PromptPointResult point = Editor.GetPoint(new PromptPointOptions("Point or color: ") { AllowArbitraryInput = true });
            Assert.Equal(PromptStatus.Keyword, point.Status);
            Assert.Equal("red", point.StringResult);
            var keyword = new PromptKeywordOptions("Color [Red/Green]") { AllowArbitraryInput = true };
            Assert.Equal("blue", Editor.GetKeywords(keyword).StringResult);
        }

        [Fact]
        public void ANullAnswerGivesTheDefaultValueThenTheDefaultKeywordElseNone()
        {
            // Five answers for four prompts: the first empty answer takes DefaultValue 2.5 even
            // though <Fit> names a default keyword; the second, with no default value, takes Fit;
            // the third gives None because AllowNone is set; the fourth is refused with "Requires
            // a value." and the prompt reads "4".
            Host.Queue("", "", "", "", "4");
            PromptDoubleResult value = Editor.GetDouble(new PromptDoubleOptions("Scale [Fit] <Fit>", "Fit") { DefaultValue = 2.5 });
            Assert.Equal(PromptStatus.OK, value.Status);
            Assert.Equal(2.5, value.Value);
            PromptDoubleResult keyword = Editor.GetDouble(new PromptDoubleOptions("Scale [Fit] <Fit>", "Fit"));
            Assert.Equal(PromptStatus.Keyword, keyword.Status);
            Assert.Equal("Fit", keyword.StringResult);
            Assert.Equal(PromptStatus.None, Editor.GetDouble(new PromptDoubleOptions("Scale: ") { AllowNone = true }).Status);
            Assert.Equal(4.0, Editor.GetDouble("Scale: ").Value);
            Assert.Contains("Requires a value.", Host.TakeLog());
        }

        [Fact]
        public void ACancelAnswerCancels()
        {
            Host.Queue("*Cancel*");
            Assert.Equal(PromptStatus.Cancel, Editor.GetInteger("Count: ").Status);
        }

        [Fact]
        public void GetEntityRefusesAClassThatIsNotAllowedOrALockedLayerAndAsksAgain()
        {
            // The POINT sits at 5,5 and the LINE runs along y = 0 on layer Walls, which is locked
            // for the whole test.
            long point = Host.hostAddEntity("POINT", "0", 5, 5, 5, 5, 0);
            long line = Host.hostAddEntity("LINE", "Walls", 0, 0, 10, 0, 0);
            Host.hostLockLayer("Walls", 1);
            try
            {
                // First round: the pick at 5.1,5 lands on the point and 5,0.2 on the locked line.
                // Both are refused, so "Not a line." appears twice (three pieces after Split).
                // With no answers left, the prompt ends with Cancel.
                Host.Queue("5.1,5", "5,0.2");
                var options = new PromptEntityOptions("Select a line: ");
                options.SetRejectMessage("Not a line.");
                options.AddAllowedClass(typeof(Entity), false);
                options.AddAllowedClass(typeof(Entity), true);
                options.AddAllowedClass(typeof(Line), true);
                Assert.Equal(PromptStatus.Cancel, Editor.GetEntity(options).Status);
                string log = Host.TakeLog();
                Assert.True(log.Split(new[] { "Not a line." }, StringSplitOptions.None).Length == 3, log);

                Host.Queue("5,5", "5,0.2", "5,5");
                // Only the Line class remains allowed and locked layers are accepted. "5,5" still
                // hits the refused point, "5,0.2" returns the line with the exact pick point, and
                // the last "5,5" serves the unfiltered GetEntity call.
                options.RemoveAllowedClass(typeof(Entity));
                options.AllowObjectOnLockedLayer = true;
                PromptEntityResult picked = Editor.GetEntity(options);
                Assert.Equal(new ObjectId(new IntPtr(line)), picked.ObjectId);
                Assert.Equal(new Point3d(5, 0.2, 0), picked.PickedPoint);
                Assert.Equal(point, Editor.GetEntity("Select: ").ObjectId.OldIdPtr.ToInt64());
            }
            finally
            {
                Host.hostLockLayer("Walls", 0);
            }
        }

        [Fact]
        public void GetNestedEntityReportsTheContainersAndTheirTransform()
        {
            // The INSERT at 100,50 holds a line from 0,0 to 10,0 in its own coordinates, so the
            // pick at 105,50 lands on it at 5,0. The reported transform is the translation by
            // 100,50.
            long insert = Host.hostAddEntity("INSERT", "0", 100, 50, 100, 50, 0);
            long inner = Host.hostAddEntity("LINE", "0", 0, 0, 10, 0, insert);
            long single = Host.hostAddEntity("CIRCLE", "0", 0, 0, 0, 2, 0);
            Host.Queue("105,50");
            PromptNestedEntityResult nested = Editor.GetNestedEntity("Select nested: ");
            Assert.Equal(inner, nested.ObjectId.OldIdPtr.ToInt64());
            Assert.Equal(new[] { new ObjectId(new IntPtr(insert)) }, nested.GetContainers());
            Assert.Equal("((1,0,0,100),(0,1,0,50),(0,0,1,0),(0,0,0,1))", nested.Transform.ToString());

            // The pick point comes from the options, so no queued answer is consumed; it finds the
            // top-level CIRCLE, which has no containers and an identity transform.
            var options = new PromptNestedEntityOptions("Select nested: ") { UseNonInteractivePickPoint = true, NonInteractivePickPoint = new Point3d(0, 1, 0) };
            PromptNestedEntityResult direct = (PromptNestedEntityResult)Editor.DoPrompt(options);
            Assert.Equal(single, direct.ObjectId.OldIdPtr.ToInt64());
            Assert.Empty(direct.GetContainers());
            Assert.Equal(Matrix3d.Identity.ToString(), direct.Transform.ToString());
        }
    }
}
