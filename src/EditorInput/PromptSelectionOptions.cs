/*
 * Holds the settings of one interactive selection and runs it. Every property reads and writes its
 * field under a lock on the options object, and Select holds that same lock for the whole request,
 * so the settings cannot change midway. Select registers the keywords with icedInitGet, builds the
 * adding and removal prompts, attaches the filter chain and turns the flags into mode values on a
 * request object. It then runs the request and wraps the outcome in a PromptSelectionResult,
 * freeing the chain in every case. SetKeywords replaces the keyword collection with one parsed
 * from text.
 */
namespace LanlaZa.EditorInput
{
    using System;
    using LanlaZa.Runtime;

    public sealed class PromptSelectionOptions
    {
	private bool m_allowDuplicates;
	private bool m_allowSubSelections;
	private bool m_everythingInAperture;
	private bool m_forceSubSelections;
	private KeywordCollection m_keywords;
	private string m_msgAdding;
	private string m_msgRemoval;
	/// <summary>
	/// Only passed on to PromptSelectionResult; it sets no request mode.
	/// </summary>
	private bool m_prepareOptionalDetails;
	private bool m_rejectObjectInNonCurrentSpace;
	private bool m_rejectObjectsOnLockedLayers;
	private bool m_rejectPaperspaceViewport;
	private bool m_singleOnly;
	private bool m_singlePickInSpace;

	public PromptSelectionOptions()
	{
	}

	/// <summary>
	/// Null stays null so that callers can fall back to a default with ??; any other text goes
	/// through TrimTrailingCharacters.
	/// </summary>
	static internal string NormalizeMessage(string message)
	{
	    if (message == null)
		return null;
	    return PromptOptions.TrimTrailingCharacters(message);
	}

	/// <summary>
	/// Runs the host's selection request with these options and the filter. The filter goes to
	/// the host as a result buffer chain, which its selection reads the same way whichever of its
	/// result buffer types the chain is given as.
	/// </summary>
	internal unsafe PromptSelectionResult Select(SelectionFilter filter)
	{
	    try
	    {
		System.Threading.Monitor.Enter(this);

		IntPtr requestStorage, addingStorage, removalStorage;
		// The request lives in stack storage, and gbz is called on it in the finally below
		// whatever happens.
		IcEdSelectionSetRequest* request = Module1.gca((IcEdSelectionSetRequest*)&requestStorage);
		sds_resbuf* chain = filter != null ? filter.ToResBuf() : null;
		try
		{
		    // Registers the keyword string before the request runs; the fixed block pins it only
		    // for this call.
		    fixed (char* keywords = Keywords.GetInitGetString())
		    {
			Module1.icedInitGet(0, keywords);
		    }
		    string display = Keywords.GetDisplayString(false);
		    // Example: a null MessageForAdding with display string D gives "Select objects D",
		    // while a null display gives just "Select objects".
		    string adding = NormalizeMessage(m_msgAdding) ?? "Select objects";
		    IcString* message = Module1.IcStringCreate(&addingStorage, display != null ? adding + " " + display : adding);
		    Module1.gbp(request, message);
		    // Each prompt string is released right after the request call that takes it.
		    Module1.IcStringRelease(message);
		    message = Module1.IcStringCreate(&removalStorage, NormalizeMessage(m_msgRemoval) ?? "Remove objects");
		    Module1.gbq(request, message);
		    Module1.IcStringRelease(message);
		    // Copied to a local so its address can be passed; a null filter sends a null chain.
		    IntPtr filterPtr = (IntPtr)chain;
		    Module1.gbo(request, (ResBufPtr*)&filterPtr);
		    // Starts with no flags and ORs in one flag for each option that is set; SingleOnly
		    // together with AllowDuplicates gives kSingleOnly | kAllowDuplicates.
		    IcEdSelectionSetRequest.RequestMode mode = 0;
		    if (m_singleOnly)
			mode |= IcEdSelectionSetRequest.RequestMode.kSingleOnly;
		    if (m_singlePickInSpace)
			mode |= IcEdSelectionSetRequest.RequestMode.kSinglePickInSpace;
		    if (m_allowDuplicates)
			mode |= IcEdSelectionSetRequest.RequestMode.kAllowDuplicates;
		    if (m_rejectObjectInNonCurrentSpace)
			mode |= IcEdSelectionSetRequest.RequestMode.kRejectNonCurrentSpace;
		    if (m_rejectPaperspaceViewport)
			mode |= IcEdSelectionSetRequest.RequestMode.kRejectPaperspaceViewport;
		    if (m_everythingInAperture)
			mode |= IcEdSelectionSetRequest.RequestMode.kSelectEverythingInAperture;
		    Module1.gbt(request, mode);
		    // Locked layers are rejected only when RejectObjectsOnLockedLayers is set; otherwise
		    // the request allows them.
		    Module1.gbu(request, m_rejectObjectsOnLockedLayers ? IcEdSelectionSetRequest.LockedLayersMode.kRejectLockedLayers : IcEdSelectionSetRequest.LockedLayersMode.kAllowLockedLayers);
		    // ForceSubSelections wins over AllowSubSelections; with neither set, the request gets
		    // kNoSubentities.
		    Module1.gby(request, m_forceSubSelections ? IcEdSelectionSetRequest.KPointSubentitySelectionMode.kForceSubentities
			: m_allowSubSelections ? IcEdSelectionSetRequest.KPointSubentitySelectionMode.kAllowSubentities : IcEdSelectionSetRequest.KPointSubentitySelectionMode.kNoSubentities);
		    int status = Module1.gbs(request, null);
		    // The result takes the option flags as they stand under the lock, together with the
		    // set that gbr returns.
		    return new PromptSelectionResult(status, m_allowDuplicates, m_allowSubSelections, m_forceSubSelections, m_prepareOptionalDetails, Module1.gbr(request));
		}
		finally
		{
		    // Runs after the return value is built and also on exceptions, freeing the filter
		    // chain and passing the request to gbz.
		    Module1.icutRelRb(chain);
		    Module1.gbz(request);
		}
	    }
	    finally
	    {
		System.Threading.Monitor.Exit(this);
	    }
	}

	public void SetKeywords(string keywords, string globalKeywords)
	{
	    try
	    {
		System.Threading.Monitor.Enter(this);

		PromptParser parser = new PromptParser();
		parser.Parse(keywords, globalKeywords);
		// Any prompt text in the parsed string is rejected before the store, so after a throw the
		// old keywords remain.
		if (0 < parser.Prompt.Length)
		    throw new ArgumentException("Cannot set a prompt in PromptSelectionOptions");
		// Replaces the whole collection rather than adding to it.
		m_keywords = parser.Keywords;
	    }
	    finally
	    {
		System.Threading.Monitor.Exit(this);
	    }
	}


	public bool AllowDuplicates
	{
	    get
	    {
		bool allowDuplicates;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    allowDuplicates = this.m_allowDuplicates;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return allowDuplicates;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);

		    this.m_allowDuplicates = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool AllowSubSelections
	{
	    get
	    {
		bool allowSubSelections;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    allowSubSelections = this.m_allowSubSelections;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return allowSubSelections;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);

		    this.m_allowSubSelections = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool ForceSubSelections
	{
	    get
	    {
		bool forceSubSelections;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    forceSubSelections = m_forceSubSelections;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return forceSubSelections;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);
		    m_forceSubSelections = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public KeywordCollection Keywords
	{
	    get
	    {
		KeywordCollection keywords;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    // Created on first read, so neither Keywords nor Select ever sees null.
		    if (this.m_keywords == null)
		    {
			this.m_keywords = new KeywordCollection();
		    }

		    keywords = this.m_keywords;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return keywords;
	    }
	}

	public string MessageForAdding
	{
	    get
	    {
		string messageForAdding;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    messageForAdding = m_msgAdding;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return messageForAdding;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);
		    this.m_msgAdding = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public string MessageForRemoval
	{
	    get
	    {
		string messageForRemoval;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    messageForRemoval = m_msgRemoval;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return messageForRemoval;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);

		    m_msgRemoval = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool PrepareOptionalDetails
	{
	    get
	    {
		bool prepareOptionalDetails;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    prepareOptionalDetails = m_prepareOptionalDetails;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return prepareOptionalDetails;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);

		    m_prepareOptionalDetails = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool RejectObjectsFromNonCurrentSpace
	{
	    get
	    {
		System.Threading.Monitor.Enter(this);
		bool rejectObjectsFromNonCurrentSpace = m_rejectObjectInNonCurrentSpace;
		System.Threading.Monitor.Exit(this);
		return rejectObjectsFromNonCurrentSpace;
	    }
	    set
	    {
		System.Threading.Monitor.Enter(this);
		m_rejectObjectInNonCurrentSpace = value;
		System.Threading.Monitor.Exit(this);
	    }
	}

	public bool RejectObjectsOnLockedLayers
	{
	    get
	    {
		System.Threading.Monitor.Enter(this);
		bool rejectObjectsOnLockedLayers = m_rejectObjectsOnLockedLayers;
		System.Threading.Monitor.Exit(this);
		return rejectObjectsOnLockedLayers;
	    }
	    set
	    {
		System.Threading.Monitor.Enter(this);
		m_rejectObjectsOnLockedLayers = value;
		System.Threading.Monitor.Exit(this);
	    }
	}

	public bool RejectPaperspaceViewport
	{
	    get
	    {
		System.Threading.Monitor.Enter(this);
		bool rejectPaperspaceViewport = m_rejectPaperspaceViewport;
		System.Threading.Monitor.Exit(this);
		return rejectPaperspaceViewport;
	    }
	    set
	    {
		System.Threading.Monitor.Enter(this);
		m_rejectPaperspaceViewport = value;
		System.Threading.Monitor.Exit(this);
	    }
	}

	public bool SelectEverythingInAperture
	{
	    get
	    {
		bool selectEverythingInAperture;

		try
		{
		    System.Threading.Monitor.Enter(this);

		    selectEverythingInAperture = m_everythingInAperture;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}

		return selectEverythingInAperture;
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);
		    m_everythingInAperture = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool SingleOnly
	{
	    get
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);

		    // The field is read before the finally releases the lock.
		    return m_singleOnly;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	    set
	    {
		try
		{
		    System.Threading.Monitor.Enter(this);
		    m_singleOnly = value;
		}
		finally
		{
		    System.Threading.Monitor.Exit(this);
		}
	    }
	}

	public bool SinglePickInSpace
	{
		get
		{
		    try
		    {
			System.Threading.Monitor.Enter(this);

			return m_singlePickInSpace;
		    }
		    finally
		    {
			System.Threading.Monitor.Exit(this);
		    }
		}
		set
		{
		    try
		    {
			System.Threading.Monitor.Enter(this);
			m_singlePickInSpace = value;
		    }
		    finally
		    {
			System.Threading.Monitor.Exit(this);
		    }
		}
	}
    }
}
