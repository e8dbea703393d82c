using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Reflection;

using LanlaZa.ApplicationServices;

using WpfUICulture = System.Windows.Markup.XmlLanguage;

using LanlaZa.Runtime;

namespace LanlaZa.ApplicationServices.Core
{
	public unsafe partial class Application
	{
		/// <summary>
		/// Result-buffer type codes of the values GetSystemVariable reads.
		/// </summary>
		private const short RTREAL = 5001;
		private const short RTSHORT = 5003;
		private const short RTSTR = 5005;
		private const short RTLONG = 5010;

		/// <summary>
		/// Sequential layout keeps x then y as two 32-bit ints, matching the native POINT structure
		/// it is passed as.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct POINT
		{
			public int x;
			public int y;

			public POINT(int x_, int y_)
			{
				this.x = x_;
				this.y = y_;
			}
		}

		/// <summary>
		/// The DocumentCollection object that provides access to the currently
		/// loaded and under creation <see cref="Document"/> objects.
		/// </summary>

		private static DocumentCollection m_docman = null;

		/// <summary>
		/// Container for modeless WPF dialogs.
		/// </summary>
		private static List<WeakReference> m_modelessWindows = null;

		/// <summary>
		/// The user configuration manager giving access to user's profile.
		/// </summary>
		private static UserConfigurationManager m_userConfigMan = null;

		/// <summary>
		/// Check referenced windows and remove ones that are no longer needed.
		/// </summary>
		private static void RemoveDeadWindows()
		{
			// this function is needed since we can't call UpdateScreen, and
			// there's no callback on dialog close, so there's no other way to get rid
			// of dead modeless windows

			// first, check if modeless dialog container is initilized and if not - create one
			if (m_modelessWindows == null)
			{
				// Created lazily here, so every path that adds a window must call this method
				// first.
				m_modelessWindows = new List<WeakReference>();
			}

			// Walk backwards so RemoveAt does not shift entries that are still to be checked.
			for (int i = m_modelessWindows.Count - 1; i >= 0; --i)
			{
				// remove reference if window is not refered anywhere else
				if (!m_modelessWindows[i].IsAlive)
				{
					// A collected window leaves only its WeakReference behind; dropping it keeps
					// the list from growing with each modeless window shown.
					m_modelessWindows.RemoveAt(i);
				}
			}
		}

		private static void OnWpfFormLoad_IconWorkaround(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The host's main window, the owner of windows shown without one.
		/// </summary>
		[DllImport("LanlaZaHost", CallingConvention = CallingConvention.Cdecl)]
		private static extern HWND__* icedGetMainWindow();

		/// <summary>
		/// The section of the current profile that keeps a window's position and size, named by
		/// Window.Name, else by the window's type name.
		/// </summary>
		private static IConfigurationSection OpenWindowSection(Window window)
		{
			string name = "Dialogs\\" + (string.IsNullOrEmpty(window.Name) ? window.GetType().FullName : window.Name);
			using (IConfigurationSection profile = Application.UserConfigurationManager.OpenCurrentProfile())
			{
				return profile.ContainsSubsection(name) ? profile.OpenSubsection(name) : profile.CreateSubsection(name);
			}
		}

		/// <summary>
		/// Restores the saved position and size, if any, before the window is first shown.
		/// </summary>
		private static void OnWpfFormLoad_Persistence(object sender, EventArgs e)
		{
			Window window = (Window)sender;
			using (IConfigurationSection section = Application.OpenWindowSection(window))
			{
				window.Left = Convert.ToDouble(section.ReadProperty("Left", window.Left), CultureInfo.InvariantCulture);
				window.Top = Convert.ToDouble(section.ReadProperty("Top", window.Top), CultureInfo.InvariantCulture);
				window.Width = Convert.ToDouble(section.ReadProperty("Width", window.Width), CultureInfo.InvariantCulture);
				window.Height = Convert.ToDouble(section.ReadProperty("Height", window.Height), CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Saves the window's position and size as it closes.
		/// </summary>
		private static void OnWpfFormClosed_Persistence(object sender, EventArgs e)
		{
			Window window = (Window)sender;
			using (IConfigurationSection section = Application.OpenWindowSection(window))
			{
				section.WriteProperty("Left", window.Left.ToString(CultureInfo.InvariantCulture));
				section.WriteProperty("Top", window.Top.ToString(CultureInfo.InvariantCulture));
				section.WriteProperty("Width", window.Width.ToString(CultureInfo.InvariantCulture));
				section.WriteProperty("Height", window.Height.ToString(CultureInfo.InvariantCulture));
			}
		}


		/// <summary>
		/// A zero owner means the caller gave none, so the main application window is used; shown
		/// windows are therefore always owned by the main window unless another owner is passed.
		/// </summary>
		protected unsafe static IntPtr GetSafeOwner(IntPtr owner)
		{
			if (owner != IntPtr.Zero)
			{
				// No change needed.
				return owner;
			}

			return (IntPtr)Application.icedGetMainWindow();
		}


		[HandleProcessCorruptedStateExceptions]
		protected unsafe static void AddModelessWindow(WeakReference form)
		{
			// Must come before the lock, because the list may not exist until this call creates
			// it.
			Application.RemoveDeadWindows();
			lock (m_modelessWindows)
			{
				// then save handle of WPF form dialog as weak reference
				m_modelessWindows.Add(form);
			}
		}


		public static unsafe bool? ShowModalWindow(Window owner, Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
		{
			// A null WPF owner becomes IntPtr.Zero, which GetSafeOwner then replaces with the main
			// window.
			return Application.ShowModalWindow(owner != null ? new WindowInteropHelper(owner).Handle : IntPtr.Zero, formToShow, persistSizeAndPosition);
		}

		/// <summary>
		/// Show a modal window.
		/// </summary>
		public static unsafe bool? ShowModalWindow(Window owner, Window formToShow)
		{
			return Application.ShowModalWindow(owner != null ? new WindowInteropHelper(owner).Handle : IntPtr.Zero, formToShow, true);
		}

		/// <summary>
		/// Show a modal window with default (top-level) parent window.
		/// </summary>
		public static unsafe bool? ShowModalWindow(Window formToShow)
		{
			return Application.ShowModalWindow(IntPtr.Zero, formToShow, true);
		}

		/// <summary>
		/// Show a modal WPF window.
		/// </summary>
		/// <param name="owner">Window to use as parent for the one being shown.</param>
		/// <param name="formToShow">Window object to show.</param>
		/// <param name="persistSizeAndPosition">
		/// Set to true to persist window position and size to registry.
		/// In this case each window can have unique name, set via Window.Name property.
		/// If not set in XAML, type name of the Window object will be used.</param>
		/// <returns>MessageBox result from WPF modal window dialog</returns>
		public static unsafe bool? ShowModalWindow(IntPtr owner, Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
		{
			WpfShowModalWindow sessionObj = null;
			IntPtr dlgOwner = IntPtr.Zero;
			bool? dlgResult = null;
			try
			{
				// attach persistence hooks
				if (persistSizeAndPosition)
				{
					// Hooks are attached before the window gets its native handle, so the saved
					// size and position can apply on first display.
					formToShow.SourceInitialized += Application.OnWpfFormLoad_Persistence;
					formToShow.Closed += Application.OnWpfFormClosed_Persistence;
				}

				formToShow.SourceInitialized += Application.OnWpfFormLoad_IconWorkaround;

				owner = Application.GetSafeOwner(owner);

				// set owner window for Wpf form.
				dlgOwner = owner;
				// WPF owner set through the native handle, because the owner may be a non-WPF
				// window.
				new WindowInteropHelper(formToShow).Owner = dlgOwner;

				// set window properties, specific to modal windows
				formToShow.ShowInTaskbar = false;
				// Kept above the main window while modal and off the taskbar, so it behaves as a
				// dialog of the application.
				formToShow.Topmost = true;

				sessionObj = new WpfShowModalWindow(dlgOwner, formToShow);
				dlgResult = sessionObj.ShowModalWindow();
				if (sessionObj != null)
				{
					sessionObj.Dispose();
				}
			}
			finally
			{
				// remove incon workaround hook
				formToShow.SourceInitialized -= Application.OnWpfFormLoad_IconWorkaround;

				// remove persistence hooks
				if (persistSizeAndPosition)
				{
					formToShow.SourceInitialized -= Application.OnWpfFormLoad_Persistence;
					formToShow.Closed -= Application.OnWpfFormClosed_Persistence;
				}

				// Runs even if showing fails, so focus goes back to the owner after the dialog;
				// dlgOwner is still zero if an exception came before the owner was resolved.
				Module1.SetForegroundWindow((HWND__*)dlgOwner.ToPointer());
			}

			// return result
			return dlgResult;
		}

		/// <summary>
		/// Show a modal window, overload for default <see cref="persistSizeAndPosition"/> argument.
		/// </summary>
		public static unsafe bool? ShowModalWindow(IntPtr owner, Window formToShow)
		{
			return Application.ShowModalWindow(owner, formToShow, true);
		}

		public static unsafe void ShowModelessWindow(Window owner, Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
		{
			Application.ShowModelessWindow(owner != null ? new WindowInteropHelper(owner).Handle : IntPtr.Zero, formToShow, persistSizeAndPosition);
		}

		/// <summary>
		/// Show a modeless window.
		/// </summary>
		public static unsafe void ShowModelessWindow(Window owner, Window formToShow)
		{
			Application.ShowModelessWindow(owner != null ? new WindowInteropHelper(owner).Handle : IntPtr.Zero, formToShow, true);
		}

		/// <summary>
		/// Show a modeless window with default (top-level) parent window.
		/// </summary>
		public static unsafe void ShowModelessWindow(Window formToShow)
		{
			Application.ShowModelessWindow(IntPtr.Zero, formToShow, true);
		}

		/// <summary>
		/// Show a modeless WPF window.
		/// </summary>
		/// <param name="owner">Window to use as parent for the one being shown.</param>
		/// <param name="formToShow">Window object to show.</param>
		/// <param name="persistSizeAndPosition">
		/// Set to true to persist window position and size to registry.
		/// In this case each window can have unique name, set via Window.Name property.
		/// If not set in XAML, type name of the Window object will be used.</param>
		[HandleProcessCorruptedStateExceptions]
		public static unsafe void ShowModelessWindow(IntPtr owner, Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
		{
			// attach load event for icon correction hook
			formToShow.SourceInitialized += Application.OnWpfFormLoad_IconWorkaround;

			if (persistSizeAndPosition)
			{
				// also hook up persistence events if requested
				formToShow.SourceInitialized += Application.OnWpfFormLoad_Persistence;
				formToShow.Closed += Application.OnWpfFormClosed_Persistence;
			}

			owner = Application.GetSafeOwner(owner);

			// Owner must be set before Show; assigning it afterwards does not re-parent an already
			// shown window the same way.
			new WindowInteropHelper(formToShow).Owner = owner;

			formToShow.Show();

			// Only a weak reference is kept, so the list never keeps a closed window alive;
			// without a strong reference elsewhere the window may be collected.
			WeakReference formReference = new WeakReference(formToShow);
			// Runs after Show, so a window whose Show throws is never tracked.
			Application.AddModelessWindow(formReference);
		}

		/// <summary>
		/// Show a modeless window, overload for default <see cref="persistSizeAndPosition"/> argument.
		/// </summary>
		public static unsafe void ShowModelessWindow(IntPtr owner, Window formToShow)
		{
			Application.ShowModelessWindow(owner, formToShow, true);
		}

		/// <summary>
		/// Update screen display.
		/// 
		/// To update other aspects of the drawing, use Document.TransactionManager.QueueForGraphicsFlush().
		/// </summary>
		public static unsafe void UpdateScreen()
		{
			Module1.icedUpdateDisplay();
		}

		/// <summary>
		/// The value of a host system variable: a string, short, int, double or point.
		/// </summary>
		public static unsafe object GetSystemVariable(string name)
		{
			sds_resbuf* value = Module1.IcadNewResbuf((int)Icad.PromptStatus.RTNONE);
			try
			{
				fixed (char* text = name)
				{
					if (Module1.icedGetVar(text, value) != (int)Icad.PromptStatus.RTNORM)
					{
						throw new Teigha.Runtime.Exception("No such system variable: " + name);
					}
				}
				void* data = Module1.ResbufValue(value);
				switch (Module1.ResbufType(value))
				{
					case RTSTR:
						return new string(*(char**)data);
					case RTSHORT:
						return *(short*)data;
					case RTLONG:
						return *(int*)data;
					case RTREAL:
						return *(double*)data;
					default:
						return new Teigha.Geometry.Point3d(((double*)data)[0], ((double*)data)[1], ((double*)data)[2]);
				}
			}
			finally
			{
				Module1.icutRelRb(value);
			}
		}

		/// <summary>
		/// Access to the documents in LanlaZa.
		/// </summary>

		public static DocumentCollection DocumentManager
		{
			get
			{
				if (m_docman == null)
				{
					// Created on first use and cached for the lifetime of the process; the check
					// is not locked, so it assumes calls from one thread.
					m_docman = new DocumentCollection();
				}
				return m_docman;
			}
		}

		/// <summary>
		/// Returns managed object giving access to user profile management methods.
		/// </summary>

		public static UserConfigurationManager UserConfigurationManager
		{
			get
			{
				if (m_userConfigMan == null)
				{
					// Same lazy, unlocked caching as DocumentManager.
					m_userConfigMan = ApplicationServices.UserConfigurationManager.Create();
				}
				return m_userConfigMan;
			}
		}

		/// <summary>
		/// Returns AssemblyVersion attribute value of the executing assembly (IcCoreMgd.dll).
		/// </summary>

		public static Version Version
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version;
			}
		}
	}
}
