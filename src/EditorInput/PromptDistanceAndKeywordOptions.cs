/*
 * Two prompt option types hand their request to the host and pass the answer through EndInput.
 * Distance options can send a base point and format their default value in the current distance
 * units. Keyword options read a keyword back into a host string and report a picked keyword as OK.
 * Settings are read and written under a lock on the options object, and setters call
 * throwIfReadOnly before storing.
 */
namespace LanlaZa.EditorInput
{
	using System;
	using System.Runtime.InteropServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading;
	using LanlaZa.Runtime;
	using Teigha.Geometry;



	public class PromptDistanceOptions : PromptNumericalOptions
	{
		private Point3d m_basePoint;
		private bool m_useBasePoint;

		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "disposing")]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
				{
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily")]
		[SuppressMessage("Microsoft.Performance", "CA1825:AvoidZeroLengthArrayAllocations")]
		[SuppressMessage("Microsoft.Security", "CA2136:TransparencyAnnotationsShouldNotConflict")]
		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		protected internal override string GetDefaultValueString()
		{
			string defaultValueString = null;

			try
			{
				Monitor.Enter(this);

				// Unboxed as a double, so a default stored as another type throws
				// InvalidCastException; the DefaultValue setter stores a double.
				object value = DefaultValueWorker;

				if (value == null)
				{
					throw new NullReferenceException("DefaultValue is not set.");
				}

				double distance = (double)value;

				defaultValueString = Converter.DistanceToString(distance, DistanceUnitFormat.Current, -1);
			}
			finally
			{
				Monitor.Exit(this);
			}

			return defaultValueString;
		}

		/// <summary>
		/// Asks for a distance, typed in the current units or shown by a second point from the
		/// base point.
		/// </summary>
		protected internal override unsafe PromptResult DoIt()
		{
			Point3d basePoint = BasePoint;
			// The base point is copied to the stack so the host gets a plain pointer to three
			// doubles. It is sent only when UseBasePoint is true; otherwise the host gets null.
			double* from = stackalloc double[] { basePoint.X, basePoint.Y, basePoint.Z };
			// Starts at 0.0 and is passed by address for the host to fill.
			double value = 0.0;
			int status;
			fixed (char* prompt = BeginInput())
			{
				status = (int)Module1.icedGetDist(UseBasePoint ? (OdGePoint3d*)from : null, prompt, &value);
			}
			// The status, the keyword KeywordOf gives for it and the value go into one result,
			// which EndInput returns.
			return EndInput(new PromptDoubleResult(status, KeywordOf(status), value));
		}

		public PromptDistanceOptions(string messageAndKeywords, string globalKeywords)
			: base(messageAndKeywords, globalKeywords)
		{
		}

		public PromptDistanceOptions(string message)
			: base(message)
		{
		}

		public Point3d BasePoint
		{
			get
			{
				Point3d basePoint;

				try
				{
					Monitor.Enter(this);

					basePoint = m_basePoint;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return basePoint;
			}
			set
			{
				try
				{
					Monitor.Enter(this);

					// Checked before the store, so a throw leaves the earlier point in place.
					throwIfReadOnly();

					m_basePoint = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public double DefaultValue
		{
			[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
			get { return (double)DefaultValueWorker; }
			set { DefaultValueWorker = value; }
		}

		/// <summary>
		/// Redeclared with new so that both accessors forward to the base property.
		/// </summary>
		public new bool Only2d
		{
			[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "value")]
			get { return base.Only2d; }
			[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "value")]
			set { base.Only2d = value;}
		}

		public bool UseBasePoint
		{
			get
			{
				bool useBasePoint;

				try
				{
					Monitor.Enter(this);

					useBasePoint = m_useBasePoint;
				}
				finally
				{
					Monitor.Exit(this);
				}

				return useBasePoint;
			}
			set
			{
				try
				{
					Monitor.Enter(this);

					throwIfReadOnly();

					m_useBasePoint = value;

				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public new bool UseDashedLine
		{
			[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "value")]
			get { return base.UseDashedLine; }
			[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "value")]
			set { base.UseDashedLine = value;}
		}
	}



	public class PromptKeywordOptions : PromptEditorOptions
	{
		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "disposing")]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in base.Dispose with the same flag.
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Asks for one of the keywords; the result holds its global name.
		/// </summary>
		protected internal override unsafe PromptResult DoIt()
		{
			IntPtr promptStorage, resultStorage;
			IcString* prompt = Module1.IcStringCreate(&promptStorage, BeginInput());
			// The result string starts empty and is filled by icedGetKeyword.
			IcString* result = Module1.IcStringCreate(&resultStorage, "");
			int status = (int)Module1.icedGetKeyword(prompt, result);
			// The prompt string is released right after the call, while releasing the result
			// string also returns its text.
			Module1.IcStringRelease(prompt);
			string keyword = Module1.IcStringRelease(result);
			// The keyword text is kept only for RTNORM; any other status gives a null string
			// value.
			PromptResult answer = EndInput(new PromptResult(status, status == (int)Icad.PromptStatus.RTNORM ? keyword : null));
			// A keyword is the expected answer here, so a Keyword status is reported as OK; other
			// statuses pass through unchanged.
			if (answer.Status == PromptStatus.Keyword)
				answer.SetStatus(PromptStatus.OK);
			return answer;
		}

		public PromptKeywordOptions(string messageAndKeywords, string globalKeywords)
			: base(messageAndKeywords, globalKeywords)
		{
		}

		public PromptKeywordOptions(string message)
			: base(message)
		{
		}

		public bool AllowArbitraryInput
		{
			get { return base.AllowArbitraryInput; }
			set { base.AllowArbitraryInput = value; }
		}

		public bool AllowNone
		{
			get { return base.AllowNone; }
			set { base.AllowNone = value; }
		}
	}
}
