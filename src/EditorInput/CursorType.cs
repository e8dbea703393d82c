using System;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// The possible cursor types for a point acquisition.
	/// </summary>
	/// <seealso cref="LanlaZa.EditorInput.KeywordOptions.CursorType"/>
	public enum CursorType
	{
		/// <summary>
		/// A crosshair with an axis parallel to the X and Y axes.
		/// </summary>
		Crosshair = 0,

		/// <summary>
		/// A crosshair with an axis not parallel to the X and Y axes. 
		/// </summary>
		RotatedCrosshair = 5,

		/// <summary>
		/// A rectangular cursor the same size as the viewport's pick box.
		/// </summary>
		RectangularCursor = 1,

		/// <summary>
		/// A rectangular cursor of user-selectable size that the user enlarges by moving the mouse.
		/// </summary>
		RubberBand = 2,

		/// <summary>
		/// An object selection box of user-selectable size.
		/// </summary>
		TargetBox = 4,

		/// <summary>
		/// A crosshair similar to kCrosshair but with its axes parallel to the UCS axes.
		/// </summary>
		NotRotated = 3,

		/// <summary>
		/// Obsolete. Same as kCrosshair.
		/// </summary>
		CrosshairNoRotate = 6,

		/// <summary>
		/// Invisible cursor.
		/// </summary>
		Invisible = 7,

		/// <summary>
		/// The normal selection cursor used by the AutoCAD command line (a square together with an image of the primary input for the current command).
		/// </summary>
		EntitySelect = 8,

		/// <summary>
		/// Window/box selection when current perspective setting (i.e. 3dLook) is off.
		/// </summary>
		EntitySelectNoPerspective = 10,

		/// <summary>
		/// Window/box selection when current perspective setting (i.e. 3dLook) is on (two boxes instead of four corners).
		/// </summary>
		Parallelogram = 9,

		/// <summary>
		/// The combination of Cursors::Type_EntitySelect and Cursors::Type_Invisible that is appropriate when a PICKAUTO Argument is used with GetSelectionSet IUserInput.
		/// </summary>
		PickfirstOrGrips = 11,

		/// <summary>
		/// No special cursor shape at all; one appropriate to the context will be used.
		/// </summary>
		NoSpecialCursor = -1	

	}
}
