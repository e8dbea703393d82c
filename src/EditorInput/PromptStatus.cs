using System.Collections.Generic;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Indicates the status of a prompter result object.
	/// </summary>
	public enum PromptStatus
	{
		/// <summary>
		/// No input was received.
		/// </summary>
		None = 5000,
		/// <summary>
		/// The method completed successfully.
		/// </summary>
		OK = 5100,
		/// <summary>
		/// The user requested that the method be cancelled. ("ESC")
		/// </summary>
		Cancel = -5002,
		/// <summary>
		/// Keyword input was received.
		/// </summary>
		Keyword = -5005,
		/// <summary>
		/// The input methods can be displayed "deferred" in a modeless mode. 
		/// Example: GetPoint methods display rubber band or rubber box lines but the
		/// final input should be specified later. In order to display it in this mode,
		/// we return KwDisplayAsModeless for the status of the PromptResult structure.
		/// </summary>
		Modeless = 5027,
		/// <summary>
		/// The value returned for any other status.
		/// </summary>
		Other = 5028,
		/// <summary>
		/// The codes are sparse and do not follow meaning: Error is -5001 next to Cancel at -5002,
		/// while OK is 5100 above Modeless at 5027. Compare a status with a named member, never
		/// with a range or sign.
		/// </summary>
		Error = -5001
	}

	/// <summary>
	/// Codes are returned by the input validation function below, as return value,
	/// indicating whether the point sampling was successful or not.
	/// </summary>
	/// <seealso cref="LanlaZa.EditorInput.KeywordOptions.OnSampled"/>
	public enum SamplerStatus
	{
		/// <summary>
		/// The sampled point was accepted.
		/// </summary>
		OK,
		/// <summary>
		/// For external sources, this means that no point sample as retrieved. For internal sampling, this
		/// means that the sampled point is identical to the last one: it is up to the sampler to record the
		/// last sample and do the comparison and determination of "no change"
		/// </summary>
		NoChange,
		/// <summary>
		/// The sampled point was rejected.
		/// </summary>
		Cancel
	}

	/// <summary>
	/// Specifies the entity selection method
	/// </summary>
	public enum SelectionMethod
	{
        /// <summary>
        /// Unavailable is pinned at -1 and the members after it count up implicitly: NonGraphical
        /// 0, PickPoint 1, Window 2, Crossing 3, Fence 4, SubEntity 5. Inserting or reordering a
        /// member shifts every value after it, which changes any stored or exchanged number.
        /// </summary>
        Unavailable = -1,
        /// <summary>
        /// Entities were selected as a group.  This can be via SSGet (EntitySelection<Selecting,ICollection>) or
        /// any method that doesn't involve a pick point.  Several selectable entities may be returned by this method.
        /// </summary>
		NonGraphical,
        /// <summary>
        /// Just one optimal entity should be selected with each call to SSGet (EntitySelection<Selecting,Entity>)
        /// </summary>
        PickPoint,
        /// <summary>
        /// Entities were selected by choosing all entities that are contained within a rectangular region.
        /// </summary>
        Window,
        /// <summary>
        /// Entities were selected by choosing all entities that are crossing a specified region.
        /// </summary>
        Crossing,
        /// <summary>
        /// Fence takes 4 implicitly, following Crossing at 3.
        /// </summary>
        Fence,
        /// <summary>
        /// SubEntity takes 5 and is the highest value; adding a member after it gives 6.
        /// </summary>
        SubEntity
	}

    /// <summary>
    /// UserInput controls can be added together, but the resulting bitfield may have its own
    /// restrictions that are checked at runtime.
    /// Ex: "This service only supports Anything or Nothing"
    /// </summary>
	public enum UserInputControls
	{
		/// <summary>
		/// 1
		/// </summary>
		GovernedByOrthoMode						= 1,

		/// <summary>
		/// 2
		/// </summary>
		NullResponseAccepted					= 2,

		/// <summary>
		/// 4
		/// </summary>
		DoNotEchoCancelForCtrlC					= 4,

		/// <summary>
		/// 8
		/// </summary>
		DoNotUpdateLastPoint					= 8,

		/// <summary>
		/// 16
		/// </summary>
		NoDwgLimitsChecking						= 16,

		/// <summary>
		/// 32
		/// </summary>
		NoZeroResponseAccepted					= 32,

		/// <summary>
		/// 64
		/// </summary>
		NoNegativeResponseAccepted				= 64,

		/// <summary>
		/// 128
		/// </summary>
		Accept3dCoordinates						= 128, 

		/// <summary>
		/// 256
		/// </summary>
		AcceptMouseUpAsPoint					= 256,

		/// <summary>
		/// 512
		/// </summary>
		AnyBlankTerminatesInput					= 512,

		/// <summary>
		/// 1024
		/// </summary>
		InitialBlankTerminatesInput				= 1024,

		/// <summary>
		/// 2048
		/// </summary>
		AcceptOtherInputString					= 2048,

		/// <summary>
		/// 4096
		/// </summary>
		GovernedByUCSDetect						= 4096,
		
		/// <summary>
		/// 8192
		/// </summary>
		NoZDirectionOrtho						= 8192,		

		/// <summary>
		/// 32768
		/// </summary>
		UseBasePointElevation					= 32768
	}
}
