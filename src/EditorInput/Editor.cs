/*
 * Wraps one Document with prompt, selection and view calls into the host. Most prompt methods
 * build or take an options object and return its DoIt answer cast to the matching result type. The
 * GetSelection overloads go through PromptSelectionOptions.Select, while the Select* methods go
 * through SelectWithoutPrompt, which turns the points and the filter into unmanaged result buffer
 * chains for IcadSSGet and frees them afterwards. The document reference is the only state; it is
 * read and cleared under a lock on the Editor, and Dispose drops it so that Document then returns
 * null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Interop;
using System.Windows;

using Point = System.Windows.Point;
using LanlaZa.Runtime;
using Teigha.Geometry;
using LanlaZa.ApplicationServices;
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Instances come only from the internal Create methods, since the constructor is private.
	/// </summary>
	public class Editor : IDisposable
	{
		/// <summary>
		/// Type code given to every node that IcadNewResbuf makes for a point chain.
		/// </summary>
		private const int RT3DPOINT = 5009;

		private Document mobjDocument;

		[SuppressMessage("Microsoft.Design", "CA1825:AvoidZeroLengthArrayAllocations")]
		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily")]
		private Editor(Document objDocument)
		{
			try
			{
				Monitor.Enter(this);

				this.mobjDocument = objDocument;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1806:DoNotIgnoreMethodResults")]
		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily")]
		[DebuggerHidden()]
		[DebuggerNonUserCode()]
		[DebuggerStepThrough()]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void terminateEditorInstance()
		{
			try
			{
				Monitor.Enter(this);

				// Clearing the reference under the same lock as the Document getter means a reader
				// sees either the document or null; a second call changes nothing.
				if (mobjDocument != null)
				{
					mobjDocument = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Builds a linked chain of point result buffers, one node per point in collection order,
		/// and returns its head; the caller owns the chain and frees it with icutRelRb. Example:
		/// three points give head, then second, then third, with the head holding the first point.
		/// </summary>
		private unsafe sds_resbuf* Point3dCollectionToResBuf(Point3dCollection points)
		{
			sds_resbuf* head = Module1.IcadNewResbuf(RT3DPOINT);
			sds_resbuf* current = head;
			// The head exists before the loop, so the first point fills it and only the later
			// points need new nodes.
			bool first = true;

			foreach (Point3d point in points)
			{
				if (first)
				{
					first = false;
				}
				else
				{
					// Each new node is linked by writing its address into the pointer at the start
					// of the current node, and then becomes the node being filled.
					sds_resbuf* next = Module1.IcadNewResbuf(RT3DPOINT);
					*(sds_resbuf**)current = next;
					current = next;
				}

				double* coordinates = (double*)((byte*)current + 2 * sizeof(IntPtr));
				// Coordinates start two pointers into the node, after the link and the type code,
				// each aligned for a pointer; X, Y and Z take 8 bytes each.
				coordinates[0] = point.X;
				coordinates[1] = point.Y;
				coordinates[2] = point.Z;
			}

			return head;
		}

		/// <summary>
		/// Selects without prompting: mode W or C takes the first two points, WP, CP and F take
		/// them all as a result buffer chain, X takes none and selects everything. The filter
		/// goes to the host as a result buffer chain too.
		/// </summary>
		private unsafe PromptSelectionResult SelectWithoutPrompt(string mode, Point3dCollection points, SelectionFilter filter, bool forceSubEntitySelection)
		{
			// W and C read their two corners from the stack array. The other modes pass a chain
			// instead, and X passes no points at all, so its chain stays null.
			bool twoPoints = mode == "W" || mode == "C";
			// Room for two 3D points: the first corner goes in corners[0..2] and the second in
			// corners[3..5], which is passed as corners + 3.
			double* corners = stackalloc double[6];
			sds_resbuf* chain = points != null && !twoPoints ? this.Point3dCollectionToResBuf(points) : null;
			sds_resbuf* filterChain = filter != null ? filter.ToResBuf() : null;
			// IcadSSGet writes the new set into this variable through its address; it starts at
			// zero.
			IntPtr selectionSet = IntPtr.Zero;
			try
			{
				// Copies points[0] and points[1] only; SelectWindow and SelectCrossingWindow
				// always build a two-point collection. Example: pt1 (1, 2, 0) and pt2 (5, 6, 0)
				// give corners 1, 2, 0, 5, 6, 0.
				for (int i = 0; twoPoints && i < 2; i++)
				{
					corners[3 * i] = points[i].X;
					corners[3 * i + 1] = points[i].Y;
					corners[3 * i + 2] = points[i].Z;
				}
				int status;
				// Pins the mode string so the host can read its characters in place for the length
				// of the call.
				fixed (char* text = mode)
				{
					status = Module1.IcadSSGet(text, null, twoPoints ? corners : (void*)chain, corners + 3, (OdResBuf*)filterChain, (SelectionSetPtr*)&selectionSet,
						forceSubEntitySelection, false, false, false, null, false, false, false);
				}
				// Both sub-entity flags of the result take forceSubEntitySelection, while
				// duplicates and optional details are off.
				return new PromptSelectionResult(status, false, forceSubEntitySelection, forceSubEntitySelection, false,
					(IcEdSelectionSetResultInterface*)Module1.SelectionSetPtrGet((SelectionSetPtr*)&selectionSet));
			}
			finally
			{
				// Runs on success and on exceptions alike, so both chains built above are released
				// whatever IcadSSGet returns.
				Module1.icutRelRb(chain);
				Module1.icutRelRb(filterChain);
			}
		}

		/// <summary>
		/// Gives a new Editor bound to the document; no other state is set up.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining), EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static Editor Create(Document objDocument, IntPtr unmanagedPointer)
		{
			return new Editor(objDocument);
		}

		internal static Editor Create(Document objDocument)
		{
			return new Editor(objDocument);
		}

		#region API Methods **************************************************{

		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily")]
		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		public unsafe void SetCurrentView(ViewTableRecord value)
		{
			// Passes the record's unmanaged object to the host; a null value throws
			// NullReferenceException before any host call is made.
			Module1.icedSetCurrentView((OdDbViewTableRecord*)value.UnmanagedObject.ToPointer(),  null);
		}


		/// <summary>
		/// Drags the jig until its final answer; returns the result of its last acquire.
		/// </summary>
		public PromptResult Drag(Jig jig)
		{
			// Hands control to the jig; this Editor adds nothing to its answer.
			return jig.Drag();
		}

		public PromptResult DoPrompt(PromptOptions opt)
		{
			return opt.DoIt();
		}

		public PromptDoubleResult GetAngle(String message)
		{
			// Like the other message overloads, this builds default options around the message and
			// casts the DoIt answer, so an answer of another type throws InvalidCastException.
			return (PromptDoubleResult)new PromptAngleOptions(message).DoIt();
		}

		public PromptDoubleResult GetAngle(PromptAngleOptions options)
		{
			return (PromptDoubleResult)options.DoIt();
		}

		public PromptPointResult GetCorner(String message, Point3d basePoint)
		{
			return (PromptPointResult)new PromptCornerOptions(message, basePoint).DoIt();
		}

		public PromptPointResult GetCorner(PromptCornerOptions options)
		{
			return (PromptPointResult)options.DoIt();
		}

		public PromptDoubleResult GetDistance(String message)
		{
			return (PromptDoubleResult)new PromptDistanceOptions(message).DoIt();
		}

		public PromptDoubleResult GetDistance(PromptDistanceOptions options)
		{
			return (PromptDoubleResult)options.DoIt();
		}

		public PromptDoubleResult GetDouble(String message)
		{
			return (PromptDoubleResult)new PromptDoubleOptions(message).DoIt();
		}

		public PromptDoubleResult GetDouble(PromptDoubleOptions options)
		{
			return (PromptDoubleResult)options.DoIt();
		}

		public PromptEntityResult GetEntity(String message)
		{
			return (PromptEntityResult)new PromptEntityOptions(message).DoIt();
		}

		public PromptEntityResult GetEntity(PromptEntityOptions options)
		{
			return (PromptEntityResult)options.DoIt();
		}

		public PromptIntegerResult GetInteger(String message)
		{
			return (PromptIntegerResult)new PromptIntegerOptions(message).DoIt();
		}

		public PromptIntegerResult GetInteger(PromptIntegerOptions options)
		{
			return (PromptIntegerResult)options.DoIt();
		}

		public PromptResult GetKeywords(String message, params string[] globalKeywords)
		{
			PromptKeywordOptions options = new PromptKeywordOptions(message);
			// Each keyword is passed as all three arguments of Add; with no keywords the options
			// go out unchanged. A null array throws NullReferenceException at Length.
			if (0 < globalKeywords.Length)
			{
				for (int loop = 0; loop < globalKeywords.Length; loop++)
				{
					string keyword = globalKeywords[loop];
					options.Keywords.Add(keyword, keyword, keyword);
				}
			}
			return options.DoIt();
		}

		public PromptResult GetKeywords(PromptKeywordOptions options)
		{
			return options.DoIt();
		}

		public PromptNestedEntityResult GetNestedEntity(String message)
		{
			return (PromptNestedEntityResult)new PromptNestedEntityOptions(message).DoIt();
		}

		public PromptNestedEntityResult GetNestedEntity(PromptNestedEntityOptions options)
		{
			return (PromptNestedEntityResult)options.DoIt();
		}

		public PromptPointResult GetPoint(String message)
		{
			return (PromptPointResult)new PromptPointOptions(message).DoIt();
		}

		public PromptPointResult GetPoint(PromptPointOptions options)
		{
			return (PromptPointResult)options.DoIt();
		}

		public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
		{
			return options.Select(filter);
		}

		public PromptSelectionResult GetSelection(PromptSelectionOptions options)
		{
			// Passing null sends no filter chain to the host.
			return options.Select(null);
		}

		public PromptSelectionResult GetSelection()
		{
			// The cast picks the filter overload; a bare null would match both one-argument
			// GetSelection overloads and would not compile.
			return this.GetSelection((SelectionFilter)null);
		}

		public PromptResult GetString(String message)
		{
			return new PromptStringOptions(message).DoIt();
		}

		public PromptResult GetString(PromptStringOptions options)
		{
			return options.DoIt();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining), EditorBrowsable(EditorBrowsableState.Advanced), SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public int GetViewportNumber(Point point)
		{
			try
			{
				Monitor.Enter(this);
				int number = 0;

				try
				{
					// The casts truncate toward zero, so the point (12.7, 3.9) asks for window 12,
					// 3.
					number = Module1.icedGetWinNum((int)point.X, (int)point.Y);
				}
				finally
				{
				}

				return number;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily"), SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		public unsafe void Regen()
		{
			Module1.icedRegen(null);
		}

		public PromptSelectionResult GetSelection(SelectionFilter filter)
		{
			// Fresh options mean the default prompts, no keywords and every mode flag off.
			return new PromptSelectionOptions().Select(filter);
		}

		public PromptSelectionResult SelectAll(SelectionFilter filter)
		{
			// X with no points selects everything the filter lets through, without prompting the
			// user.
			return this.SelectWithoutPrompt("X", null, filter, false);
		}

		public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon, SelectionFilter filter)
		{
			return this.SelectWithoutPrompt("CP", polygon, filter, false);
		}

		public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2, SelectionFilter filter, bool forceSubEntitySelection)
		{
			// This is the only Select* path that can pass forceSubEntitySelection as true; every
			// other one passes false.
			return this.SelectWithoutPrompt("C", new Point3dCollection(new[] { pt1, pt2 }), filter, forceSubEntitySelection);
		}

		public PromptSelectionResult SelectFence(Point3dCollection fence, SelectionFilter filter)
		{
			return this.SelectWithoutPrompt("F", fence, filter, false);
		}

		public PromptSelectionResult SelectWindow(Point3d pt1, Point3d pt2, SelectionFilter filter)
		{
			return this.SelectWithoutPrompt("W", new Point3dCollection(new[] { pt1, pt2 }), filter, false);
		}

		public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon, SelectionFilter filter)
		{
			return this.SelectWithoutPrompt("WP", polygon, filter, false);
		}

		public PromptSelectionResult SelectAll()
		{
			return this.SelectAll(null);
		}

		public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon)
		{
			return this.SelectCrossingPolygon(polygon, null);
		}

		public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2, SelectionFilter filter)
		{
			return this.SelectCrossingWindow(pt1, pt2, filter, false);
		}

		public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2)
		{
			return this.SelectCrossingWindow(pt1, pt2, null, false);
		}


		public PromptSelectionResult SelectFence(Point3dCollection fence)
		{
			return this.SelectFence(fence, null);
		}

		public PromptSelectionResult SelectWindow(Point3d pt1, Point3d pt2)
		{
			return this.SelectWindow(pt1, pt2, null);
		}

		public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon)
		{
			return SelectWindowPolygon(polygon, null);
		}

		public EditorUserInteraction StartUserInteraction(Window window)
		{
			// The returned object hides the window until its End is called.
			return new EditorUserInteraction(this, window);
		}

		public EditorUserInteraction StartUserInteraction(IntPtr hwnd)
		{
			return new EditorUserInteraction(this, hwnd);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining), SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily"), SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands"), SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void SwitchToModelSpace()
		{
			try
			{
				Module1.icedMspace();
			}
			finally
			{
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily"), SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands"), SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void SwitchToPaperSpace()
		{
			try
			{
				Module1.icedPspace();
			}
			finally
			{
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands"), SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily"), MethodImplAttribute(MethodImplOptions.NoInlining), SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void UpdateScreen()
		{
			try
			{
				Module1.icedUpdateDisplay();
			}
			finally
			{
			}
		}



		#endregion API Methods ************************************************}


		#region Properties ***************************************************{

		[DebuggerHidden, SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily"), DebuggerNonUserCode]
		public Document Document
		{
			get
			{
				Document Document_Ret;

				try
				{
					Monitor.Enter(this);

					// Null once the Editor has been disposed.
					Document_Ret = mobjDocument;
				}
				finally
				{
					Monitor.Exit(this);

				}

				return Document_Ret;
			}
		}

		#endregion  ***********************************************************}

		#region IDisposable Support ******************************************{

		protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path clears the document; a false argument leaves it in place.
			if (disposing)
			{
				this.terminateEditorInstance();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion ************************************************************{
	}
}
