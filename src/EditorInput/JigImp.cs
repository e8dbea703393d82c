using System;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using LanlaZa.ApplicationServices.Core;

using LanlaZa.Runtime;
using LanlaZa.EditorInput;

using OdGiViewportDraw = Teigha.GraphicsInterface.ViewportDraw;
using OdGiWorldDraw = Teigha.GraphicsInterface.WorldDraw;
using OdEdJig = Teigha.EditorInput.Jig;
using Point3d = Teigha.Geometry.Point3d;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Encapsulates a command handler.
	/// To implement a command that interacts with the user to obtain geometric information
	/// as it's selected dynamically, override the Sampler() and WorldDraw() functions below.
	/// </summary>


	public abstract unsafe class Jig : IDisposable
	{
		/// <summary>
		/// The object implementing the jig.
		/// </summary>
		unsafe IcEdJig* m_pImp;
		/// <summary>
		/// Created on first use of Prompts and reused for every later sample of this jig.
		/// </summary>
		JigPrompts m_prompt;

		/// <summary>
		/// The constructor for this object.
		/// </summary>

		protected unsafe Jig()
		{

			this.m_pImp = null;
			this.m_prompt = null;
		}

		/// <summary>
		/// LanlaZa calls this method to create the underlying
		/// non-managed object if needed.
		/// This method must be implemented by derived classes.
		/// </summary>

		protected abstract unsafe IcEdJig* CreateImpJig();

		/// <summary>
		/// LanlaZa calls this method to obtain input from the user.
		/// You must override this method with a version that obtains
		/// the required input from the Editor property of the Document.
		/// It's strongly recommended that you call on this object.Prompts.
		/// </summary>

		protected internal abstract SamplerStatus Sampler(JigPrompts prompts);

		/// <summary>
		/// The default has no dynamic dimensions to show; derived jigs override this to supply them
		/// for the given scale.
		/// </summary>
		protected virtual Teigha.DatabaseServices.DynamicDimensionDataCollection GetDynamicDimensionData(double dimScale)
		{
			return null;
		}
		/// <summary>
		/// Only explicit disposal runs OnDisposing; a call with false does nothing here.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				OnDisposing();
		}
		/// <summary>
		/// Access to the non-managed* implementation object.
		/// </summary>

		internal unsafe IcEdJig* GetImpObj()
		{
			return m_pImp;
		}

		/// <summary>
		/// Drags the jig: builds its native jig, which the host samples once an answer until the
		/// final one, then deletes it. The result is the last acquire's, cancelled when the
		/// sampler cancelled the drag.
		/// </summary>
		internal unsafe PromptResult Drag()
		{
			m_pImp = CreateImpJig();
			try
			{
				IcEdJig.DragStatus status = Module1.icEdJigDrag(m_pImp, this is DrawJig);
				PromptResult result = Prompts.Result ?? new PromptResult(PromptStatus.None, null);
				if (status == IcEdJig.DragStatus.kCancel)
				{
					result.SetStatus(PromptStatus.Cancel);
				}
				return result;
			}
			finally
			{
				if (this is DrawJig)
				{
					Module1.DeleteDrawJig((IcMgDrawJig*)m_pImp);
				}
				else
				{
					Module1.DeleteEntityJig((IcMgEntityJig*)m_pImp);
				}
				m_pImp = null;
			}
		}

		/// <summary>
		/// This returns a JigPrompts object used to control the UI during
		/// the sampler and draw.
		/// </summary>

		internal JigPrompts Prompts
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				try
				{
					// Locking on the jig itself keeps two threads from each creating a JigPrompts
					// and losing one.
					Monitor.Enter(this);
					if (m_prompt == null)
					{
						m_prompt = new JigPrompts(this);
					}
					return m_prompt;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		//**********************************************************************

		/// <summary>
		/// This function implements IDisposable.
		/// </summary>

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleanup performed when the jig is disposed explicitly.
		/// </summary>

		private void OnDisposing()
		{

		}
	};

	/// <summary>
	/// DrawJig is a sub class for Jig. This class allows us to add drawables to thr jig.
	/// Drawables will be drawn during the drag
	/// </summary>
	public abstract unsafe class DrawJig : Jig
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected internal DrawJig()
		{
		}

		/// <summary>
		/// Any drawable which need special treatment in the display (as might happen
		/// with a wire that extends beyond the computed extent in a 3D environment)
		/// should override this virtual function
		/// </summary>
		protected internal virtual void ViewportDraw(Teigha.GraphicsInterface.ViewportDraw draw)
		{
		}

		/// <summary>
		/// LanlaZa calls this method to define the transients that have
		/// to be drawn to the user.
		/// </summary>
		/// Note: if the first draw call for the jig should return true or false 
		/// is up for LanlaZa's decision. The second and 
		/// following draw calls should reflect what geometry what LanlaZa can expect
		/// to read from this object.
		/// Note: any implementation of this method should call on 
		/// WorldDraw.Transients.Add to register what drawables to draw.
		[return: MarshalAs(UnmanagedType.U1)]
		protected internal abstract bool WorldDraw(Teigha.GraphicsInterface.WorldDraw draw);
		/// <summary>
		/// LanlaZa calls this method to create the underlying
		/// non-managed jig object. Don't override this method.
		/// </summary>
		protected override unsafe IcEdJig* CreateImpJig()
		{
			// The native jig gets this managed object, so it can call back into Sampler and
			// WorldDraw.
			return UnmanagedMethods.CreateEdJig(this);
		}
	}

	/// <summary>
	/// Encapsulates the options for global keywords, message, cursor, and user input controls.
	/// </summary>

	public abstract unsafe class JigPromptOptions : PromptOptions
	{
		private CursorType m_cursorType;
		private UserInputControls m_uic;
		private void Dispose()
		{
		}
		/// <summary>
		/// If CommonInit throws, the base is disposed before the exception leaves, so a half-built
		/// object holds no base resources.
		/// </summary>
		protected internal JigPromptOptions(string messageAndKeywords, string globalKeywords)
			: base(messageAndKeywords, globalKeywords)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		protected internal JigPromptOptions(string message) : base(message)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// An empty message; the prompt text is expected to be set later.
		/// </summary>
		protected internal JigPromptOptions() : base("")
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected internal void CalculateResult(IcEdJig.DragStatus status, PromptResult result)
		{
			try
			{
				Monitor.Enter(this);
				// Values above kNormal encode keywords: status 1 picks Keywords[0], status 2 picks
				// Keywords[1], and so on.
				if (status > IcEdJig.DragStatus.kNormal)
				{
					result.SetStatus(PromptStatus.Keyword);
					int keywordNumber = (int)status;
					result.SetStringResult(Keywords[keywordNumber - 1].GlobalName);
				}
				else
				{
					switch (status)
					{
						case IcEdJig.DragStatus.kModeless:
							result.SetStatus(PromptStatus.Modeless);
							break;
						case IcEdJig.DragStatus.kCancel:
							result.SetStatus(PromptStatus.Cancel);
							break;
						case IcEdJig.DragStatus.kNull:
							SetNullResult(result);
							break;
						case IcEdJig.DragStatus.kNormal:
							result.SetStatus(PromptStatus.OK);
							break;
						// Any other status outside the cases above is reported as Other, not as an
						// error.
						default:
							result.SetStatus(PromptStatus.Other);
							break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected internal void CommonInit()
		{
			try
			{
				Monitor.Enter(this);
				// Defaults are a crosshair cursor and no input controls set (zero flags).
				this.m_cursorType = CursorType.Crosshair;
				this.m_uic = 0;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public CursorType Cursor
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				CursorType result;
				try
				{
					Monitor.Enter(this);
					result = this.m_cursorType;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_cursorType = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public UserInputControls UserInputControls
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				UserInputControls result;
				try
				{
					Monitor.Enter(this);
					result = this.m_uic;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_uic = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				try
				{
					// Calls the private parameterless Dispose of this class, not
					// IDisposable.Dispose, so there is no recursion.
					Dispose();
				}
				finally
				{
					// The base is always disposed, even if local cleanup throws.
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}


	/// <summary>
	/// The JigPromptGeometryOptions class encapsulates the options you can
	/// use with JigPromptDistanceOptions, JigPromptAngleOptions, and
	/// JigPromptPointOptions.
	/// </summary>

	public abstract unsafe class JigPromptGeometryOptions : JigPromptOptions
	{
		private Teigha.Geometry.Point3d m_basePoint;
		private bool m_useBasePoint;
		private bool m_useRubberBand;
		private int m_RubberBandColorIndex;
		private void Dispose()
		{
		}
		private void Initialize()
		{
			this.m_useRubberBand = true;
			// The rubber band is on by default with color index 255.
			this.m_RubberBandColorIndex = 255;
		}
		protected internal JigPromptGeometryOptions(string messageAndKeywords, string globalKeywords)
			: base(messageAndKeywords, globalKeywords)
		{
			bool bNoException = false;
			try
			{
				// Same defaults as Initialize, set inline in every constructor.
				this.m_useRubberBand = true;
				this.m_RubberBandColorIndex = 255;
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		protected internal JigPromptGeometryOptions(string message)
			: base(message)
		{
			bool bNoException = false;
			try
			{
				this.m_useRubberBand = true;
				this.m_RubberBandColorIndex = 255;
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The base parameterless constructor runs implicitly, giving an empty message and the
		/// common initialization.
		/// </summary>
		protected internal JigPromptGeometryOptions()
		{
			bool bNoException = false;
			try
			{
				this.m_useRubberBand = true;
				this.m_RubberBandColorIndex = 255;
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}



		public Teigha.Geometry.Point3d BasePoint
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				Teigha.Geometry.Point3d result;
				try
				{
					Monitor.Enter(this);
					result = this.m_basePoint;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_basePoint = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public bool UseBasePoint
		{
			[HandleProcessCorruptedStateExceptions]
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				try
				{
					Monitor.Enter(this);
					result = this.m_useBasePoint;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_useBasePoint = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public bool UseRubberBand
		{
			[HandleProcessCorruptedStateExceptions]
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				try
				{
					Monitor.Enter(this);
					result = this.m_useRubberBand;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_useRubberBand = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public int RubberBandColorIndex
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				int result;
				try
				{
					Monitor.Enter(this);
					result = this.m_RubberBandColorIndex;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					this.m_RubberBandColorIndex = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				try
				{
					Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}

	/// <summary>
	/// The JigPromptAngleOptions class encapsulates the options you can
	/// use with JigPromptPointOptions.
	/// </summary>

	public sealed unsafe class JigPromptAngleOptions : JigPromptGeometryOptions
	{
		public JigPromptAngleOptions() : base("")
		{
			bool bNoException = false;
			try
			{
				// CommonInit already ran in the base constructor; calling it again resets the
				// cursor and input controls to the same defaults.
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptAngleOptions(string message) : base(message)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptAngleOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected internal sealed override string GetDefaultValueString()
		{
			string result;
			try
			{
				Monitor.Enter(this);
				object value = DefaultValueWorker;
				if (value == null)
				{
					// Thrown on purpose so a missing default gives a clear message instead of a
					// failing cast.
					throw new NullReferenceException("Default value is not set.");
				}
				double angle = (double)value;
				// Formatted with the current angular units; -1 is passed as the precision
				// argument.
				result = Converter.AngleToString(angle, AngularUnitFormat.Current, -1);
			}
			finally
			{
				Monitor.Exit(this);
			}
			return result;
		}

		public double DefaultValue
		{
			get
			{
				// Throws if no default is set or the stored default is not a double.
				return (double)DefaultValueWorker;
			}

			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					DefaultValueWorker = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
	}
	/// <summary>
	/// The JigPromptPointOptions class encapsulates the options you can
	/// use with JigPromptPointOptions.
	/// </summary>

	public sealed unsafe class JigPromptPointOptions : JigPromptGeometryOptions
	{
		private void Dispose()
		{

		}
		public JigPromptPointOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
		{
		}

		public JigPromptPointOptions(string message) : base(message)
		{
		}

		public JigPromptPointOptions()
		{
		}

		public Teigha.Geometry.Point3d DefaultValue
		{
			get
			{
				// Throws if no default is set or the stored default is not a Point3d.
				return (Teigha.Geometry.Point3d)DefaultValueWorker;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					DefaultValueWorker = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				try
				{
					Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}
	/// <summary>
	/// The JigPromptDistanceOptions class encapsulates the options you can
	/// use with JigPromptPointOptions.
	/// </summary>

	public sealed unsafe class JigPromptDistanceOptions : JigPromptGeometryOptions
	{
		public JigPromptDistanceOptions() : base("")
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptDistanceOptions(string message) : base(message)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptDistanceOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected internal sealed override string GetDefaultValueString()
		{
			string result;
			try
			{
				Monitor.Enter(this);
				object value = DefaultValueWorker;
				if (value == null)
				{
					throw new NullReferenceException("Default value is not set.");
				}
				double distance = (double)value;
				// Formatted with the current distance units; -1 is passed as the precision
				// argument.
				result = Converter.DistanceToString(distance, DistanceUnitFormat.Current, -1);
			}
			finally
			{
				Monitor.Exit(this);
			}
			return result;
		}

		public double DefaultValue
		{
			get
			{
				return (double)DefaultValueWorker;
			}

			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					DefaultValueWorker = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
	}

	/// <summary>
	/// The JigPromptStringOptions class encapsulates the options you can
	/// use with JigPromptStringOptions.
	/// </summary>

	public sealed unsafe class JigPromptStringOptions : JigPromptOptions
	{
		public JigPromptStringOptions() : base("")
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptStringOptions(string message) : base(message)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public JigPromptStringOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
		{
			bool bNoException = false;
			try
			{
				CommonInit();
				bNoException = true;
			}
			finally
			{
				if (bNoException == false)
				{
					base.Dispose(true);
				}
			}
		}

		public string DefaultValue
		{
			[HandleProcessCorruptedStateExceptions]
			get
			{
				string result;
				try
				{
					Monitor.Enter(this);
					// A cast, not an unboxing, so this returns null when no default is set.
					result = (string)DefaultValueWorker;
				}
				finally
				{
					Monitor.Exit(this);
				}
				return result;
			}
			[HandleProcessCorruptedStateExceptions]
			set
			{
				try
				{
					Monitor.Enter(this);
					DefaultValueWorker = value;
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
	}
}
